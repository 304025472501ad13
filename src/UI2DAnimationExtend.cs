/*
 * Replays the sibling sprite animation from its start while enabled, with interval seconds of
 * pause between runs.
 */
using UnityEngine;

[RequireComponent(typeof(UI2DSpriteAnimation))]
public class UI2DAnimationExtend : MonoBehaviour
{

	UI2DSpriteAnimation mAnimation;
	public float interval = 2f;

	void OnEnable ()
	{
		if(!mAnimation)
		{
			mAnimation = GetComponent<UI2DSpriteAnimation>();
		}
		// The animation's duration is added to the period, so interval 2 and duration 1.5 give one
		// replay every 3.5 seconds.
		InvokeRepeating("PlayAnimation", 0, interval + mAnimation.duration);
	}

	void OnDisable ()
	{
		CancelInvoke("PlayAnimation");
	}

	void PlayAnimation ()
	{
		if(mAnimation)
		{
			mAnimation.ResetToBeginning();
			mAnimation.Play();
		}
	}
}
