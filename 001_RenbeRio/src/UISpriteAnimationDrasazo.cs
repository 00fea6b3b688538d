using System.Collections.Generic;
using UnityEngine; 

/// <summary>
/// Convenient way to play sprite animations, using sprite names i.e. "Idle0001, Idle0002, Idle0003".
/// </summary>

[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Sprite Animation Drasazo")]
public class UISpriteAnimationDrasazo : MonoBehaviour
{
	[HideInInspector][SerializeField] int mFPS = 5;
	[HideInInspector][SerializeField] string mPrefix = string.Empty;
	[HideInInspector][SerializeField] bool mLoop;

    [HideInInspector]
	[SerializeField]
	private bool mDoneHide = true;         // 播放完毕是否隐藏
	[HideInInspector]
	[SerializeField]
	private bool mDoneRemove = false;         // 播放完毕是否删除
	[HideInInspector]
	[SerializeField]
	private int mTimesToStop = 1;          // 播放多少次后停止

	public UISprite mSprite;

	float mDelta = 0f;
	int mIndex = 0;
	bool mActive = true;
	List<string> mSpriteNames = new List<string>();
    int mTimes = 0;
	public AnimStopOnPlayTimes StopOnPlayTimes;

	public int TimesToStop
	{
		get { return mTimesToStop; }
		set { mTimesToStop = value; }
	}

	public bool DoneHide
	{
		get { return mDoneHide; }
		set { mDoneHide = value; }
	}

	public bool DoneRemove
	{
		get { return mDoneRemove; }
		set { mDoneRemove = value; }
	}

	public List<string> SpriteNames { get { return mSpriteNames; } }
	
	/// <summary>
	/// Number of frames in the animation.
	/// </summary>

	public int frames { get { return mSpriteNames.Count; } }
	
	/// <summary>
	/// Animation framerate.
	/// </summary>

	public int framesPerSecond { get { return mFPS; } set { mFPS = value; } }

	/// <summary>
	/// Set the animation frame by name.
	/// </summary>

	public string namePrefix { get { return mPrefix; } set { if (mPrefix != value) { mPrefix = value; RebuildSpriteList(); } } }

	/// <summary>
	/// Set the animation to be looping or not
	/// </summary>

	public bool loop { get { return mLoop; } set { mLoop = value; } }

	/// <summary>
	/// Is the animation still playing?
	/// </summary>

	public bool isPlaying { get { return mActive; } }

	/// <summary>
	/// Rebuild the sprite list first thing.
	/// </summary>

	void Start()
	{ 
			RebuildSpriteList(); 
	}

	/// <summary>
	/// Advance the animation.
	/// </summary>

	void Update()
	{
		// A single-frame list never advances. The animation only steps in play mode, even though
		// ExecuteInEditMode also runs Update in the editor.
		if (mActive && mSpriteNames.Count > 1 && Application.isPlaying && mFPS > 0f)
		{
			mDelta += Time.deltaTime;
			float rate = 1f / mFPS;

			// At 5 fps the rate is 0.2 s. A frame advances once more than that has built up, and
			// the leftover time carries into the next frame.
			if (rate < mDelta)
			{
				// An index past the last frame means one full play has finished. With TimesToStop
				// 2, the second pass makes mTimes 2, which is not below 2, so it stops.
				if (mIndex >= mSpriteNames.Count)
				{
                  
					mIndex = 0;
                    mTimes++;
					mActive = loop || mTimes< TimesToStop;

					if (mActive)
					{
						mDelta = 0f;
					}
					else
					{
						// When both flags are set, removal wins over hiding.
						if (mDoneRemove)
						{
							DestroyImmediate(gameObject);
						}
						else if (mDoneHide)
						{
							gameObject.SetActive(false);
						}
						return;
					}
				}

				if (mActive)
				{
					mSprite.spriteName = mSpriteNames[mIndex];
					mSprite.MakePixelPerfect();
				}
                
				mDelta = (rate > 0f) ? mDelta - rate : 0f;
				++mIndex;
			}
		}
	}

	/// <summary>
	/// Rebuild the sprite list after changing the sprite name.
	/// </summary>

	void RebuildSpriteList()
	{
		if (mSprite == null) mSprite = GetComponent<UISprite>();
		mSpriteNames.Clear();

		if (mSprite != null && mSprite.atlas != null)
		{
			List<UISpriteData> list = mSprite.atlas.spriteList;
			for (int i = 0, imax = list.Count; i < imax; ++i)
			{
				UISpriteData sprite = list[i];
				// An empty prefix takes every sprite in the atlas. Sorting puts names like
				// Idle0001 before Idle0002.
				if (string.IsNullOrEmpty(mPrefix) || sprite.name.StartsWith(mPrefix))
					mSpriteNames.Add(sprite.name);
			}
			mSpriteNames.Sort();
		}
	}
	/// <summary>
	/// Re-enabling the object, for example after it hid itself, restarts from the first frame.
	/// </summary>
	private void OnEnable()
	{
		Reset();
	}

	/// <summary>
	/// Reset the animation to the beginning.
	/// </summary>

	public void Reset()
	{
		RebuildSpriteList();
		mActive = true;
		mIndex = 0;
        mTimes = 0;
		// Needs at least one matching sprite, or this index throws.
		mSprite.spriteName = mSpriteNames[mIndex];
		mSprite.MakePixelPerfect();
	}
}
