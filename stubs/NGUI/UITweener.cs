// Stand-in for NGUI's UITweener: the base of the Tween* components. Each frame after its delay it
// moves its factor from 0 to 1 over duration (once, looping or back and forth), shapes it by
// method and applies it; when a Once tween ends it disables itself and sends callWhenFinished to
// eventReceiver.
using System;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method
	{
		Linear,
		EaseIn,
		EaseOut,
		EaseInOut,
		BounceIn,
		BounceOut,
	}

	public enum Style
	{
		Once,
		Loop,
		PingPong,
	}

	public Method method = Method.Linear;
	public Style style = Style.Once;
	public float delay;
	public float duration = 1f;
	public GameObject eventReceiver;
	public string callWhenFinished;

	private bool mStarted;
	private float mStartTime;
	private float mFactor;
	private float mDirection = 1f;

	private void Update()
	{
		// This stub always uses scaled game time; NGUI's tweens can run on real time when
		// ignoreTimeScale is set.
		float delta = Time.deltaTime;
		float time = Time.time;
		if (!mStarted)
		{
			delta = 0f;
			mStarted = true;
			mStartTime = time + delay;
		}
		if (time < mStartTime)
		{
			return;
		}
		float amountPerDelta = duration > 0f ? 1f / duration : 1000f;
		mFactor += amountPerDelta * delta * mDirection;
		if (style == Style.Loop)
		{
			if (mFactor > 1f)
			{
				mFactor -= Mathf.Floor(mFactor);
			}
		}
		else if (style == Style.PingPong)
		{
			if (mFactor > 1f)
			{
				mFactor = 1f - (mFactor - Mathf.Floor(mFactor));
				mDirection = -mDirection;
			}
			else if (mFactor < 0f)
			{
				mFactor = -mFactor;
				mFactor -= Mathf.Floor(mFactor);
				mDirection = -mDirection;
			}
		}
		if (style == Style.Once && (duration == 0f || mFactor > 1f || mFactor < 0f))
		{
			mFactor = Mathf.Clamp01(mFactor);
			Sample(mFactor, true);
			enabled = false;
			if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
			{
				eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
			}
		}
		else
		{
			Sample(mFactor, false);
		}
	}

	public void Sample(float factor, bool isFinished)
	{
		float val = Mathf.Clamp01(factor);
		switch (method)
		{
			// EaseIn, EaseOut and EaseInOut use quadratic and smoothstep curves in this stub,
			// where NGUI uses sine-based ones.
			case Method.EaseIn:
				val = val * val;
				break;
			case Method.EaseOut:
				val = 1f - (1f - val) * (1f - val);
				break;
			case Method.EaseInOut:
				val = val * val * (3f - 2f * val);
				break;
			case Method.BounceIn:
				val = 1f - BounceOut(1f - val);
				break;
			case Method.BounceOut:
				val = BounceOut(val);
				break;
		}
		// The shaped value goes straight to OnUpdate here; NGUI first passes it through the
		// tweener's animationCurve.
		OnUpdate(val, isFinished);
	}

	private static float BounceOut(float val)
	{
		if (val < 1f / 2.75f)
		{
			return 7.5625f * val * val;
		}
		if (val < 2f / 2.75f)
		{
			val -= 1.5f / 2.75f;
			return 7.5625f * val * val + 0.75f;
		}
		if (val < 2.5f / 2.75f)
		{
			val -= 2.25f / 2.75f;
			return 7.5625f * val * val + 0.9375f;
		}
		val -= 2.625f / 2.75f;
		return 7.5625f * val * val + 0.984375f;
	}

	public void PlayForward()
	{
		mDirection = 1f;
		enabled = true;
	}

	public void ResetToBeginning()
	{
		mStarted = false;
		mFactor = mDirection < 0f ? 1f : 0f;
		Sample(mFactor, false);
	}

	protected abstract void OnUpdate(float factor, bool isFinished);

	// Adds (or reuses) a T on go and starts it from its current value.
	public static T Begin<T>(GameObject go, float duration, float delay = 0f) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (comp == null)
		{
			comp = go.AddComponent<T>();
		}
		comp.mStarted = false;
		comp.mFactor = 0f;
		comp.mDirection = 1f;
		comp.duration = duration;
		comp.delay = delay;
		comp.style = Style.Once;
		comp.eventReceiver = null;
		comp.callWhenFinished = null;
		comp.enabled = true;
		return comp;
	}
}
