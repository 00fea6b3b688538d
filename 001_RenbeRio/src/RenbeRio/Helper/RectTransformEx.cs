/*
 * Extension methods that set a RectTransform's edge insets, size and position relative to its
 * anchors and pivot. Size changes keep the pivot point fixed by splitting the size difference
 * between offsetMin and offsetMax in pivot proportion. The corner setters turn a corner position
 * into a pivot position using the current rect size.
 */
using UnityEngine;

namespace RenbeRio.Helper
{
    /// <summary>
    /// rect tranform 扩展
    /// </summary>
    public static class RectTransformEx
    {
        public static void SetLeft(this RectTransform rect, int value)
        {
            rect.offsetMin = new Vector2(value, rect.offsetMin.y);
        }

        public static void SetRight(this RectTransform rect, int value)
        {
            // offsetMax is the upper-right corner's offset from its anchor, so an inset from the
            // right is stored negated; a value of 10 gives offsetMax.x = -10.
            rect.offsetMax = new Vector2(-value, rect.offsetMax.y);
        }

        public static void SetBottom(this RectTransform rect, int value)
        {
            rect.offsetMin = new Vector2(rect.offsetMin.x, value);
        }

        public static void SetTop(this RectTransform rect, int value)
        {
            rect.offsetMax = new Vector2(rect.offsetMax.x, -value);
        }

        public static void SetSize(this RectTransform rect, Vector2 size)
        {
            Vector2 currSize = rect.rect.size;
            Vector2 sizeDelta = size - currSize;
            // Example: width 100, target 150, pivot.x 0.5 gives a delta of 50, so offsetMin.x
            // moves left 25 and offsetMax.x moves right 25 and the pivot stays in place; with
            // pivot.x 0 only offsetMax grows.
            rect.offsetMin = rect.offsetMin - new Vector2(sizeDelta.x * rect.pivot.x, sizeDelta.y * rect.pivot.y);
            rect.offsetMax = rect.offsetMax + new Vector2(sizeDelta.x * (1f - rect.pivot.x), sizeDelta.y * (1f - rect.pivot.y));
        }

        public static void SetWidth(this RectTransform rect, float width)
        {
            rect.SetSize(new Vector2(width, rect.rect.size.y));
        }

        public static void SetHeight(this RectTransform rect, float height)
        {
            rect.SetSize(new Vector2(rect.rect.size.x, height));
        }
        /// <summary>
        /// 把缩放置为默认值
        /// </summary>
        /// <param name="rect"></param>
        public static void SetDefaultScale(this RectTransform rect)
        {
            rect.localScale = Vector3.one;
        }

        /// <summary>
        /// Puts the pivot and both anchors on one normalized point, so the rect no longer stretches
        /// and is positioned from that point of the parent.
        /// </summary>
        public static void SetPivotAndAnchors(this RectTransform rect, Vector2 pvect)
        {
            rect.pivot = pvect;
            rect.anchorMin = pvect;
            rect.anchorMax = pvect;
        }


        public static Vector2 GetSize(this RectTransform rect)
        {
            return rect.rect.size;
        }

        public static float GetHeight(this RectTransform rect)
        {
            return rect.rect.height;
        }

        public static float GetWidth(this RectTransform rect)
        {
            return rect.rect.width;
        }

        public static void SetPosition(this RectTransform rect, Vector2 pos)
        {
            rect.localPosition = new Vector3(pos.x, pos.y, rect.localPosition.z);
        }

        public static void SetLeftBottomPosition(this RectTransform rect, Vector2 pos)
        {
            // localPosition is where the pivot sits, so the pivot's distance from the bottom-left
            // corner is added: width 200, pivot.x 0.5 and pos.x 0 give x = 100.
            rect.localPosition = new Vector3(pos.x + rect.pivot.x * rect.rect.width, pos.y + rect.pivot.y * rect.rect.height, rect.localPosition.z);
        }

        public static void SetLeftTopPosition(this RectTransform rect, Vector2 pos)
        {
            rect.localPosition = new Vector3(pos.x + rect.pivot.x * rect.rect.width, pos.y - (1f - rect.pivot.y) * rect.rect.height, rect.localPosition.z);
        }

        public static void SetRightBottomPosition(this RectTransform rect, Vector2 pos)
        {
            // For right corners the pivot's distance from the right edge, (1 - pivot.x) * width,
            // is subtracted instead.
            rect.localPosition = new Vector3(pos.x - (1f - rect.pivot.x) * rect.rect.width, pos.y + rect.pivot.y * rect.rect.height, rect.localPosition.z);
        }

        public static void SetRightTopPosition(this RectTransform rect, Vector2 pos)
        {
            rect.localPosition = new Vector3(pos.x - (1f - rect.pivot.x) * rect.rect.width, pos.y - (1f - rect.pivot.y) * rect.rect.height, rect.localPosition.z);
        }
    }
}
