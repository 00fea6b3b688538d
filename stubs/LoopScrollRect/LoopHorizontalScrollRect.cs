// Stand-in for LoopScrollRect's LoopHorizontalScrollRect: the list along x, filled left to right.
using System;

namespace UnityEngine.UI
{
	/// <summary>
	/// Measures the list along x. A cell's size is the grid's cell width, or the cell's preferred
	/// width, plus the spacing. A position's dimension is its x negated. Past the view's right or
	/// left edge, UpdateItems adds or drops cells at the end or the start.
	/// </summary>
	public class LoopHorizontalScrollRect : LoopScrollRect
	{
		protected override float GetSize(RectTransform item)
		{
			float size = contentSpacing;
			if (m_GridLayout != null)
			{
				size += m_GridLayout.cellSize.x;
			}
			else
			{
				size += LayoutUtility.GetPreferredWidth(item);
			}
			return size;
		}

		protected override float GetDimension(Vector2 vector)
		{
			return -vector.x;
		}

		protected override Vector2 GetVector(float value)
		{
			return new Vector2(-value, 0);
		}

		protected override void Awake()
		{
			base.Awake();
			directionSign = 1;
		}

		protected override bool NeedUpdateItems(Bounds viewBounds, Bounds contentBounds)
		{
			return viewBounds.max.x > contentBounds.max.x || viewBounds.max.x < contentBounds.max.x - threshold
				|| viewBounds.min.x < contentBounds.min.x || viewBounds.min.x > contentBounds.min.x + threshold;
		}

		// Past the right edge items are added or removed at the end, past the left at the start.
		protected override bool UpdateItems(Bounds viewBounds, Bounds contentBounds, Action<RectTransform> beforeInit)
		{
			bool changed = false;
			if (viewBounds.max.x > contentBounds.max.x)
			{
				float size = NewItemAtEnd(beforeInit);
				float totalSize = size;
				while (size > 0 && viewBounds.max.x > contentBounds.max.x + totalSize)
				{
					size = NewItemAtEnd(beforeInit);
					totalSize += size;
				}
				changed |= totalSize > 0;
			}
			else if (viewBounds.max.x < contentBounds.max.x - threshold)
			{
				float size = DeleteItemAtEnd();
				float totalSize = size;
				while (size > 0 && viewBounds.max.x < contentBounds.max.x - threshold - totalSize)
				{
					size = DeleteItemAtEnd();
					totalSize += size;
				}
				changed |= totalSize > 0;
			}
			if (viewBounds.min.x < contentBounds.min.x)
			{
				float size = NewItemAtStart(beforeInit);
				float totalSize = size;
				while (size > 0 && viewBounds.min.x < contentBounds.min.x - totalSize)
				{
					size = NewItemAtStart(beforeInit);
					totalSize += size;
				}
				changed |= totalSize > 0;
			}
			else if (viewBounds.min.x > contentBounds.min.x + threshold)
			{
				float size = DeleteItemAtStart();
				float totalSize = size;
				while (size > 0 && viewBounds.min.x > contentBounds.min.x + threshold + totalSize)
				{
					size = DeleteItemAtStart();
					totalSize += size;
				}
				changed |= totalSize > 0;
			}
			return changed;
		}
	}
}
