// Stand-in for the Unity engine, uGUI layout: layout groups, LayoutUtility, LayoutRebuilder and CanvasScaler. Groups place their children
// (anchored top-left, keeping the children's own sizes) when the canvases update, or at once through LayoutRebuilder.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// Enabled groups join a static list that RebuildAll arranges from the outermost down, while
    /// LayoutRebuilder arranges only the groups under one root; a group's preferred size comes from
    /// its children's current sizeDelta.
    /// </summary>
    public static class LayoutUtility
    {
        public static float GetPreferredSize(RectTransform rect, int axis)
        {
            return axis == 0 ? GetPreferredWidth(rect) : GetPreferredHeight(rect);
        }

        public static float GetPreferredWidth(RectTransform rect)
        {
            return GetLayoutProperty(rect, e => e.preferredWidth);
        }

        public static float GetPreferredHeight(RectTransform rect)
        {
            return GetLayoutProperty(rect, e => e.preferredHeight);
        }

        // The largest value the enabled layout elements (text, image, layout group) on the object give; 0 without one.
        private static float GetLayoutProperty(RectTransform rect, Func<ILayoutElement, float> property)
        {
            if (rect == null)
            {
                return 0f;
            }
            float value = 0f;
            // Unlike Unity, layoutPriority and ILayoutIgnorer are not consulted and minWidth or
            // minHeight never raises the result; Unity counts only the elements of the highest
            // priority.
            foreach (ILayoutElement element in rect.GetComponents<ILayoutElement>())
            {
                Behaviour b = element as Behaviour;
                if (b == null || b.isActiveAndEnabled)
                {
                    value = Math.Max(value, property(element));
                }
            }
            return value;
        }
    }

    [RequireComponent(typeof(RectTransform))]
    public abstract class LayoutGroup : UIBehaviour, ILayoutElement
    {
        private static readonly List<LayoutGroup> s_Active = new List<LayoutGroup>();

        [SerializeField]
        private RectOffset m_Padding = new RectOffset();

        public RectOffset padding
        {
            get { return m_Padding; }
            set { m_Padding = value ?? new RectOffset(); }
        }

        internal RectTransform rectTransform
        {
            get { return transform as RectTransform; }
        }

        // The active RectTransform children, in order.
        internal List<RectTransform> Children()
        {
            List<RectTransform> children = new List<RectTransform>();
            foreach (Transform child in transform)
            {
                RectTransform rt = child as RectTransform;
                if (rt != null && rt.gameObject.activeInHierarchy)
                {
                    children.Add(rt);
                }
            }
            return children;
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            if (!s_Active.Contains(this))
            {
                s_Active.Add(this);
            }
        }

        protected override void OnDisable()
        {
            s_Active.Remove(this);
            base.OnDisable();
        }

        internal abstract void Arrange();

        internal abstract Vector2 PreferredSize { get; }

        float ILayoutElement.preferredWidth
        {
            get { return PreferredSize.x; }
        }

        float ILayoutElement.preferredHeight
        {
            get { return PreferredSize.y; }
        }

        // Top-left anchored; pos is the distance from the parent's left (axis 0) or top (axis 1) edge.
        internal static void SetChildAlongAxis(RectTransform rect, int axis, float pos, float size)
        {
            rect.anchorMin = new Vector2(0f, 1f);
            rect.anchorMax = new Vector2(0f, 1f);
            Vector2 sizeDelta = rect.sizeDelta;
            sizeDelta[axis] = size;
            rect.sizeDelta = sizeDelta;
            Vector2 position = rect.anchoredPosition;
            position[axis] = axis == 0 ? pos + size * rect.pivot[axis] : -pos - size * (1f - rect.pivot[axis]);
            rect.anchoredPosition = position;
        }

        private static int Depth(Transform t)
        {
            int d = 0;
            for (; t != null; t = t.parent)
            {
                d++;
            }
            return d;
        }

        // Outer groups first, so inner groups place their children in rectangles already set.
        internal static void Rebuild(IEnumerable<LayoutGroup> groups)
        {
            List<LayoutGroup> sorted = new List<LayoutGroup>(groups);
            sorted.Sort((a, b) => Depth(a.transform).CompareTo(Depth(b.transform)));
            foreach (LayoutGroup g in sorted)
            {
                if (g == null || !g.IsActive())
                {
                    continue;
                }
                try
                {
                    g.Arrange();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }

        internal static void RebuildAll()
        {
            Rebuild(s_Active.ToArray());
        }
    }

    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        [SerializeField]
        private float m_Spacing;

        public float spacing
        {
            get { return m_Spacing; }
            set { m_Spacing = value; }
        }

        internal abstract int Axis { get; }

        internal override Vector2 PreferredSize
        {
            get
            {
                List<RectTransform> children = Children();
                int axis = Axis;
                float along = 0f;
                float across = 0f;
                foreach (RectTransform child in children)
                {
                    along += child.sizeDelta[axis];
                    across = Math.Max(across, child.sizeDelta[1 - axis]);
                }
                along += spacing * Math.Max(0, children.Count - 1);
                Vector2 size = new Vector2();
                size[axis] = along + (axis == 0 ? padding.horizontal : padding.vertical);
                size[1 - axis] = across + (axis == 0 ? padding.vertical : padding.horizontal);
                return size;
            }
        }

        // One after the other from the left (or top) padding, each at the cross-axis padding.
        internal override void Arrange()
        {
            // Unlike Unity, childAlignment, childControlWidth/Height and childForceExpand do not
            // exist here: each child keeps its own sizeDelta and the run starts at the padding,
            // never centred or stretched.
            int axis = Axis;
            float pos = axis == 0 ? padding.left : padding.top;
            float cross = axis == 0 ? padding.top : padding.left;
            foreach (RectTransform child in Children())
            {
                float size = child.sizeDelta[axis];
                SetChildAlongAxis(child, axis, pos, size);
                SetChildAlongAxis(child, 1 - axis, cross, child.sizeDelta[1 - axis]);
                pos += size + spacing;
            }
        }
    }

    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
        internal override int Axis
        {
            get { return 0; }
        }
    }

    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
        internal override int Axis
        {
            get { return 1; }
        }
    }

    public class GridLayoutGroup : LayoutGroup
    {
        public enum Axis
        {
            Horizontal = 0,
            Vertical = 1
        }

        public enum Constraint
        {
            Flexible = 0,
            FixedColumnCount = 1,
            FixedRowCount = 2
        }

        private int m_ConstraintCount = 2;

        public Axis startAxis { get; set; }

        public Vector2 cellSize { get; set; } = new Vector2(100f, 100f);

        public Vector2 spacing { get; set; }

        public Constraint constraint { get; set; }

        public int constraintCount
        {
            get { return m_ConstraintCount; }
            set { m_ConstraintCount = Math.Max(1, value); }
        }

        private void Counts(int n, out int columns, out int rows)
        {
            if (constraint == Constraint.FixedColumnCount)
            {
                columns = constraintCount;
                rows = (n + columns - 1) / columns;
            }
            else if (constraint == Constraint.FixedRowCount)
            {
                rows = constraintCount;
                columns = (n + rows - 1) / rows;
            }
            else
            {
                float width = rectTransform.rect.width;
                columns = Math.Max(1, (int)Math.Floor((width - padding.horizontal + spacing.x + 0.001f) / (cellSize.x + spacing.x)));
                rows = (n + columns - 1) / columns;
            }
            columns = Math.Max(1, columns);
            rows = Math.Max(1, rows);
        }

        internal override Vector2 PreferredSize
        {
            get
            {
                int columns, rows;
                // Under Flexible the column count comes from the group's current width, whereas
                // Unity's preferred width uses the ceiling of the square root of the child count.
                Counts(Children().Count, out columns, out rows);
                return new Vector2(
                    padding.horizontal + (cellSize.x + spacing.x) * columns - spacing.x,
                    padding.vertical + (cellSize.y + spacing.y) * rows - spacing.y);
            }
        }

        // Cells from the upper left, along a row first (startAxis Horizontal) or down a column first.
        internal override void Arrange()
        {
            // Unity's startCorner and childAlignment have no counterpart here, so the grid always
            // starts at the upper left with no offset for leftover space.
            List<RectTransform> children = Children();
            int columns, rows;
            Counts(children.Count, out columns, out rows);
            for (int i = 0; i < children.Count; i++)
            {
                int x = startAxis == Axis.Horizontal ? i % columns : i / rows;
                int y = startAxis == Axis.Horizontal ? i / columns : i % rows;
                SetChildAlongAxis(children[i], 0, padding.left + (cellSize.x + spacing.x) * x, cellSize.x);
                SetChildAlongAxis(children[i], 1, padding.top + (cellSize.y + spacing.y) * y, cellSize.y);
            }
        }
    }

    public class LayoutRebuilder
    {
        // Places the children of every layout group under layoutRoot now.
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot)
        {
            if (layoutRoot != null)
            {
                // Only LayoutGroup components are arranged, where Unity also runs other layout
                // controllers such as ContentSizeFitter and computes sizes before setting them.
                LayoutGroup.Rebuild(layoutRoot.GetComponentsInChildren<LayoutGroup>());
            }
        }
    }

    [RequireComponent(typeof(Canvas))]
    public class CanvasScaler : UIBehaviour
    {
        public enum ScaleMode
        {
            ConstantPixelSize = 0,
            ScaleWithScreenSize = 1
        }

        private static readonly List<CanvasScaler> s_Active = new List<CanvasScaler>();

        public ScaleMode uiScaleMode { get; set; }

        public Vector2 referenceResolution { get; set; } = new Vector2(800f, 600f);

        public float matchWidthOrHeight { get; set; }

        protected override void OnEnable()
        {
            base.OnEnable();
            s_Active.Add(this);
            Apply();
        }

        protected override void OnDisable()
        {
            s_Active.Remove(this);
            base.OnDisable();
        }

        // Scale with screen size: the screen's size over the reference, width and height mixed in log space by matchWidthOrHeight.
        private void Apply()
        {
            Canvas canvas = GetComponent<Canvas>();
            if (canvas == null || !canvas.isRootCanvas)
            {
                return;
            }
            // ConstantPixelSize always gives 1 here, where Unity uses the scaler's scaleFactor;
            // Unity's Expand and Shrink match modes and ConstantPhysicalSize are absent.
            float scale = 1f;
            if (uiScaleMode == ScaleMode.ScaleWithScreenSize && referenceResolution.x > 0f && referenceResolution.y > 0f)
            {
                double logWidth = Math.Log(Screen.width / referenceResolution.x, 2);
                double logHeight = Math.Log(Screen.height / referenceResolution.y, 2);
                scale = (float)Math.Pow(2, logWidth + (logHeight - logWidth) * Mathf.Clamp01(matchWidthOrHeight));
            }
            canvas.scaleFactor = scale;
            canvas.DriveRootTransform();
        }

        internal static void ApplyAll()
        {
            foreach (CanvasScaler scaler in s_Active.ToArray())
            {
                if (scaler != null && scaler.IsActive())
                {
                    scaler.Apply();
                }
            }
        }
    }
}
