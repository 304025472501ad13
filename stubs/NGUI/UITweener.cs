// Stands in for NGUI's tweens: UITweener (timing: delay, duration, once/loop/ping-pong, direction) and
// TweenPosition, TweenScale, TweenRotation, which interpolate from -> to in the frame loop while enabled.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Style { Once, Loop, PingPong }

	public Style style = Style.Once;
	public float duration = 1f;
	public float delay;

	float mFactor;
	float mDirection = 1f;
	float mDelayLeft = -1f;

	/// <summary>Back to the start of the current direction's run, value applied, delay counted again.</summary>
	public void ResetToBeginning()
	{
		mFactor = mDirection < 0f ? 1f : 0f;
		mDelayLeft = delay;
		OnUpdate(mFactor);
	}

	public void PlayForward() { Play(true); }
	public void PlayReverse() { Play(false); }

	public void Play(bool forward)
	{
		mDirection = forward ? 1f : -1f;
		enabled = true;
	}

	protected virtual void Update()
	{
		if (mDelayLeft < 0f) mDelayLeft = delay;
		if (mDelayLeft > 0f)
		{
			mDelayLeft -= Time.deltaTime;
			if (mDelayLeft > 0f) return;
			mDelayLeft = 0f;
		}
		mFactor += duration > 0f ? mDirection * Time.deltaTime / duration : mDirection;
		bool finished = false;
		if (style == Style.Loop)
		{
			if (mFactor > 1f) mFactor -= Mathf.Floor(mFactor);
			else if (mFactor < 0f) mFactor += Mathf.Ceil(-mFactor);
		}
		else if (style == Style.PingPong)
		{
			if (mFactor > 1f) { mFactor = 2f - mFactor; mDirection = -mDirection; }
			else if (mFactor < 0f) { mFactor = -mFactor; mDirection = -mDirection; }
			mFactor = Mathf.Clamp01(mFactor);
		}
		else if (mFactor > 1f || mFactor < 0f)
		{
			mFactor = Mathf.Clamp01(mFactor);
			finished = true;
		}
		OnUpdate(mFactor);
		if (finished)
		{
			mDelayLeft = -1f;
			enabled = false;
		}
	}

	protected abstract void OnUpdate(float factor);
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor) { transform.localPosition = Vector3.Lerp(from, to, factor); }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate(float factor) { transform.localScale = Vector3.Lerp(from, to, factor); }
}

/// <summary>Rotates through the Euler angles between from and to (so 0 -> -360 is one full turn).</summary>
public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor) { transform.localRotation = Quaternion.Euler(Vector3.Lerp(from, to, factor)); }
}
