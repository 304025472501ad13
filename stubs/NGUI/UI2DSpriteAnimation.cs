// Stands in for NGUI's UI2DSpriteAnimation: shows its frames one after another on the object's UI2DSprite in the frame loop.
using UnityEngine;

public class UI2DSpriteAnimation : MonoBehaviour
{
	public int framerate = 20;
	public bool loop = true;
	public Sprite[] frames;

	bool mPlaying;
	int mIndex;
	float mTime;

	/// <summary>Seconds one run through the frames takes.</summary>
	public float duration { get { return frames == null || framerate == 0 ? 0f : (float)frames.Length / Mathf.Abs(framerate); } }

	public void Play() { mPlaying = true; }

	/// <summary>Back to the first frame, shown now.</summary>
	public void ResetToBeginning()
	{
		mIndex = 0;
		mTime = 0f;
		Show();
	}

	void Update()
	{
		if (!mPlaying || frames == null || frames.Length == 0 || framerate == 0) return;
		mTime += Time.deltaTime;
		float step = 1f / Mathf.Abs(framerate);
		while (mTime >= step && mPlaying)
		{
			mTime -= step;
			if (mIndex + 1 < frames.Length) mIndex++;
			else if (loop) mIndex = 0;
			else mPlaying = false;
		}
		Show();
	}

	void Show()
	{
		UI2DSprite sprite = GetComponent<UI2DSprite>();
		if (sprite != null && frames != null && mIndex < frames.Length) sprite.sprite2D = frames[mIndex];
	}
}
