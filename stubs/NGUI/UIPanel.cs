// Stand-in for NGUI's UIPanel: a depth-sorted group of widgets with an optional clipping region
// (centre x, y and size z, w).
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : UIRect
{
	public static List<UIPanel> list = new List<UIPanel>();

	[SerializeField] private int mDepth;
	[SerializeField] private UIDrawCall.Clipping mClipping = UIDrawCall.Clipping.None;
	[SerializeField] private Vector4 mClipRange = new Vector4(0f, 0f, 300f, 200f);

	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}

	public UIDrawCall.Clipping clipping
	{
		get { return mClipping; }
		set { mClipping = value; }
	}

	public Vector4 baseClipRegion
	{
		get { return mClipRange; }
		set { mClipRange = value; }
	}

	// NGUI 2.x name of baseClipRegion.
	public Vector4 clipRange
	{
		get { return baseClipRegion; }
		set { baseClipRegion = value; }
	}

	// One more than the highest depth of the panels present.
	public static int nextUnusedDepth
	{
		get
		{
			int highest = int.MinValue;
			foreach (UIPanel p in list)
			{
				highest = Mathf.Max(highest, p.depth);
			}
			return highest == int.MinValue ? 0 : highest + 1;
		}
	}

	protected virtual void OnEnable()
	{
		if (!list.Contains(this))
		{
			list.Add(this);
		}
	}

	protected virtual void OnDisable()
	{
		list.Remove(this);
	}
}
