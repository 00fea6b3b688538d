// Stand-in for NGUI's UIRect: the base of widgets and panels.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	private Transform mTrans;

	public Transform cachedTransform
	{
		get
		{
			if (mTrans == null)
			{
				mTrans = transform;
			}
			return mTrans;
		}
	}

	// NGUI runs this every frame; widgets here have no anchors to follow, so it only lets a
	// subclass refresh itself.
	public void Update()
	{
		OnUpdate();
	}

	protected virtual void OnUpdate()
	{
	}
}
