// Stand-in for NGUI's UISpriteAnimation: plays the sprites of its UISprite's atlas whose names
// start with namePrefix, in name order, at framesPerSecond, once or looping.
using System.Collections.Generic;
using UnityEngine;

public class UISpriteAnimation : MonoBehaviour
{
	[SerializeField] private int mFPS = 30;
	[SerializeField] private string mPrefix = "";
	[SerializeField] private bool mLoop = true;

	private UISprite mSprite;
	private float mDelta;
	private int mIndex;
	private bool mActive = true;
	private List<string> mSpriteNames = new List<string>();

	public int framesPerSecond
	{
		get { return mFPS; }
		set { mFPS = value; }
	}

	public string namePrefix
	{
		get { return mPrefix; }
		set
		{
			if (mPrefix != value)
			{
				mPrefix = value;
				RebuildSpriteList();
			}
		}
	}

	public bool loop
	{
		get { return mLoop; }
		set { mLoop = value; }
	}

	public bool isPlaying
	{
		get { return mActive; }
	}

	private void Start()
	{
		RebuildSpriteList();
	}

	private void Update()
	{
		if (!mActive || mSpriteNames.Count < 2 || mFPS <= 0)
		{
			return;
		}
		mDelta += Time.deltaTime;
		float rate = 1f / mFPS;
		// This catches up several frames in one Update; NGUI advances at most one frame per
		// Update.
		while (rate < mDelta)
		{
			mDelta -= rate;
			if (++mIndex >= mSpriteNames.Count)
			{
				mIndex = 0;
				mActive = mLoop;
			}
			if (mActive)
			{
				mSprite.spriteName = mSpriteNames[mIndex];
			}
			else
			{
				break;
			}
		}
	}

	private void RebuildSpriteList()
	{
		if (mSprite == null)
		{
			mSprite = GetComponent<UISprite>();
		}
		mSpriteNames.Clear();
		mIndex = 0;
		mActive = true;
		if (mSprite == null || mSprite.atlas == null)
		{
			return;
		}
		foreach (UISpriteData sd in mSprite.atlas.spriteList)
		{
			if (string.IsNullOrEmpty(mPrefix) || sd.name.StartsWith(mPrefix))
			{
				mSpriteNames.Add(sd.name);
			}
		}
		mSpriteNames.Sort();
		if (mSpriteNames.Count > 0)
		{
			mSprite.spriteName = mSpriteNames[0];
		}
	}
}
