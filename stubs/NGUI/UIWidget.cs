// Stand-in for NGUI's UIWidget: a sized, coloured, depth-sorted element around its pivot.
using UnityEngine;

public class UIWidget : UIRect
{
	public enum Pivot
	{
		TopLeft,
		Top,
		TopRight,
		Left,
		Center,
		Right,
		BottomLeft,
		Bottom,
		BottomRight,
	}

	[SerializeField] protected Color mColor = Color.white;
	[SerializeField] protected Pivot mPivot = Pivot.Center;
	[SerializeField] protected int mWidth = 100;
	[SerializeField] protected int mHeight = 100;
	[SerializeField] protected int mDepth;

	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}

	public float alpha
	{
		get { return mColor.a; }
		set { mColor.a = value; }
	}

	public Pivot pivot
	{
		get { return mPivot; }
		set { mPivot = value; }
	}

	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}

	public int width
	{
		get { return mWidth; }
		set { mWidth = Mathf.Max(2, value); }
	}

	public int height
	{
		get { return mHeight; }
		set { mHeight = Mathf.Max(2, value); }
	}

	// The pivot as a fraction of the size: (0, 1) top-left, (0.5, 0.5) centre, (1, 0) bottom-right.
	public Vector2 pivotOffset
	{
		get
		{
			Vector2 v = Vector2.zero;
			if (mPivot == Pivot.Top || mPivot == Pivot.Center || mPivot == Pivot.Bottom)
			{
				v.x = 0.5f;
			}
			else if (mPivot == Pivot.TopRight || mPivot == Pivot.Right || mPivot == Pivot.BottomRight)
			{
				v.x = 1f;
			}
			if (mPivot == Pivot.Left || mPivot == Pivot.Center || mPivot == Pivot.Right)
			{
				v.y = 0.5f;
			}
			else if (mPivot == Pivot.TopLeft || mPivot == Pivot.Top || mPivot == Pivot.TopRight)
			{
				v.y = 1f;
			}
			return v;
		}
	}

	// NGUI 2.x: the size, with the scale carrying the pixels, so always one unit square.
	public Vector2 relativeSize
	{
		get { return Vector2.one; }
	}

	public void SetDimensions(int w, int h)
	{
		width = w;
		height = h;
	}

	// Places the widget so that it covers the rectangle (x, y, width, height) in its parent's space.
	public virtual void SetRect(float x, float y, float width, float height)
	{
		Vector2 po = pivotOffset;
		float fx = Mathf.Floor(x + 0.5f);
		float fy = Mathf.Floor(y + 0.5f);
		int w = Mathf.FloorToInt(width + 0.5f);
		int h = Mathf.FloorToInt(height + 0.5f);
		Vector3 pos = cachedTransform.localPosition;
		pos.x = fx + po.x * w;
		pos.y = fy + po.y * h;
		cachedTransform.localPosition = pos;
		this.width = w;
		this.height = h;
	}

	public virtual void MakePixelPerfect()
	{
		Vector3 pos = cachedTransform.localPosition;
		pos.x = Mathf.Round(pos.x);
		pos.y = Mathf.Round(pos.y);
		pos.z = Mathf.Round(pos.z);
		cachedTransform.localPosition = pos;
		Vector3 ls = cachedTransform.localScale;
		cachedTransform.localScale = new Vector3(Mathf.Sign(ls.x), Mathf.Sign(ls.y), 1f);
	}
}
