/*
 * Specializes LoopScrollRect for vertical scrolling: it supplies item height, maps scalar offsets
 * to the y axis, and decides when to add or remove items at each edge. The base class calls
 * NeedUpdateItems to test the bounds and UpdateItems to grow or shrink the content. UpdateItems
 * relies on the base methods NewItemAtEnd, NewItemAtStart, DeleteItemAtEnd and DeleteItemAtStart
 * returning the height they added or removed.
 */
using System;

namespace UnityEngine.UI
{
    [AddComponentMenu("UI/Loop Vertical Scroll Rect", 51), DisallowMultipleComponent]
    public class LoopVerticalScrollRect : LoopScrollRect
    {
        /// <summary>
        /// Item height is spacing plus the fixed grid cell height, or the layout's preferred height
        /// when there is no grid. For example, spacing 10 and cellSize.y 100 give 110.
        /// </summary>
        protected override float GetSize(RectTransform item)
        {
            float size = contentSpacing;
            if (m_GridLayout != null)
            {
                size += m_GridLayout.cellSize.y;
            }
            else
            {
                size += LayoutUtility.GetPreferredHeight(item);
            }
            return size;
        }
        
        protected override float GetDimension(Vector2 vector)
        {
            return vector.y;
        }

        protected override Vector2 GetVector(float value)
        {
            return new Vector2(0, value);
        }

        /// <summary>
        /// directionSign is set after base.Awake, so this value replaces whatever the base
        /// assigned. A grid with any constraint other than FixedColumnCount is reported as an error
        /// but still kept.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();

            directionSign = -1;
            GridLayoutGroup layout = content.GetComponent<GridLayoutGroup>();
            if (layout != null && layout.constraint != GridLayoutGroup.Constraint.FixedColumnCount)
            {
                Debug.LogError("[LoopHorizontalScrollRect] unsupported GridLayoutGroup constraint");
            }
        }

        /// <summary>
        /// Flags an update when the view extends past either content edge, or when the content
        /// extends past the view by more than threshold at either edge.
        /// </summary>
        protected override bool NeedUpdateItems(Bounds viewBounds, Bounds contentBounds)
        {
            bool changed = false;
            if (viewBounds.min.y < contentBounds.min.y)
            {
                changed = true;
            }
            else if (viewBounds.min.y > contentBounds.min.y + threshold)
            {
                changed = true;
            }
            // check at end
            if (viewBounds.max.y > contentBounds.max.y)
            {
                changed = true;
            }
            else if (viewBounds.max.y < contentBounds.max.y - threshold)
            {
                changed = true;
            }
            return changed;
        }
        /// <summary>
        /// contentBounds is a copy and is not updated as items change. Each loop therefore adds the
        /// running totalSize to the original edge to track how far the content has grown or shrunk.
        /// </summary>
        protected override bool UpdateItems(Bounds viewBounds, Bounds contentBounds, Action<RectTransform> beforeInit)
        {
            bool changed = false;
            // check at start
            if (viewBounds.min.y < contentBounds.min.y)
            {
                float size = NewItemAtEnd(beforeInit);
                float totalSize = size;
                // Keeps adding until the added height covers the gap, or until an add returns 0.
                // For example, with view min -500, content min -300 and item height 110: after one
                // item -500 < -410, so it adds again; after 220, -500 < -520 fails and it stops.
                while (size > 0 && viewBounds.min.y < contentBounds.min.y - totalSize)
                {
                    size = NewItemAtEnd(beforeInit);
                    totalSize += size;
                }
                if (totalSize > 0)
                {
                    changed = true;
                }
            }
            else if (viewBounds.min.y > contentBounds.min.y + threshold)
            {
                // The content extends below the view by more than threshold, so items are removed
                // from the end while the surplus still exceeds threshold plus what has already
                // been removed.
                float size = DeleteItemAtEnd();
                float totalSize = size;
                while (size > 0 && viewBounds.min.y > contentBounds.min.y + threshold + totalSize)
                {
                    size = DeleteItemAtEnd();
                    totalSize += size;
                }
                if (totalSize > 0)
                {
                    changed = true;
                }
            }
            // check at end
            if (viewBounds.max.y > contentBounds.max.y)
            {
                // The view extends above the content, so items are prepended until the added
                // height reaches past the view top or no more items come back.
                float size = NewItemAtStart(beforeInit);
                float totalSize = size;
                while (size > 0 && viewBounds.max.y > contentBounds.max.y + totalSize)
                {
                    size = NewItemAtStart(beforeInit);
                    totalSize += size;
                }
                if (totalSize > 0)
                {
                    changed = true;
                }
            }
            else if (viewBounds.max.y < contentBounds.max.y - threshold)
            {
                // Removes items from the start while the content still overhangs the view top by
                // more than threshold plus the height removed so far. changed is set only if
                // something was removed.
                float size = DeleteItemAtStart();
                float totalSize = size;
                while (size > 0 && viewBounds.max.y < contentBounds.max.y - threshold - totalSize)
                {
                    size = DeleteItemAtStart();
                    totalSize += size;
                }
                if (totalSize > 0)
                {
                    changed = true;
                }
            }

            return changed;
        }
    }
}
