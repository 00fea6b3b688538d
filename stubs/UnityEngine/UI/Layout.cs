// Stand-in for uGUI layout: layout groups, LayoutElement, ContentSizeFitter, CanvasScaler, LayoutUtility and LayoutRebuilder.
// Groups place their children (top-left anchored) when the canvases update, or at once through LayoutRebuilder.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public interface ILayoutController
    {
        void SetLayoutHorizontal();

        void SetLayoutVertical();
    }

    public interface ILayoutIgnorer
    {
        bool ignoreLayout { get; }
    }

    public static class LayoutUtility
    {
        public static float GetMinSize(RectTransform rect, int axis)
        {
            return axis == 0 ? GetMinWidth(rect) : GetMinHeight(rect);
        }

        public static float GetPreferredSize(RectTransform rect, int axis)
        {
            return axis == 0 ? GetPreferredWidth(rect) : GetPreferredHeight(rect);
        }

        public static float GetFlexibleSize(RectTransform rect, int axis)
        {
            return GetLayoutProperty(rect, e => axis == 0 ? e.flexibleWidth : e.flexibleHeight, 0f);
        }

        public static float GetMinWidth(RectTransform rect)
        {
            return GetLayoutProperty(rect, e => e.minWidth, 0f);
        }

        public static float GetMinHeight(RectTransform rect)
        {
            return GetLayoutProperty(rect, e => e.minHeight, 0f);
        }

        public static float GetPreferredWidth(RectTransform rect)
        {
            return Math.Max(GetMinWidth(rect), GetLayoutProperty(rect, e => e.preferredWidth, 0f));
        }

        public static float GetPreferredHeight(RectTransform rect)
        {
            return Math.Max(GetMinHeight(rect), GetLayoutProperty(rect, e => e.preferredHeight, 0f));
        }

        // The value of the highest-priority enabled layout element that sets it (a negative value sets nothing).
        public static float GetLayoutProperty(RectTransform rect, Func<ILayoutElement, float> property, float defaultValue)
        {
            if (rect == null)
            {
                return 0f;
            }
            float value = defaultValue;
            int priority = int.MinValue;
            foreach (ILayoutElement element in rect.GetComponents<ILayoutElement>())
            {
                Behaviour b = element as Behaviour;
                if (b != null && !b.isActiveAndEnabled)
                {
                    continue;
                }
                float v = property(element);
                if (v < 0f)
                {
                    continue;
                }
                if (element.layoutPriority > priority)
                {
                    priority = element.layoutPriority;
                    value = v;
                }
                else if (element.layoutPriority == priority && v > value)
                {
                    value = v;
                }
            }
            return value;
        }
    }

    [RequireComponent(typeof(RectTransform))]
    public class LayoutElement : UIBehaviour, ILayoutElement, ILayoutIgnorer
    {
        public virtual bool ignoreLayout { get; set; }
        public virtual float minWidth { get; set; } = -1f;
        public virtual float minHeight { get; set; } = -1f;
        public virtual float preferredWidth { get; set; } = -1f;
        public virtual float preferredHeight { get; set; } = -1f;
        public virtual float flexibleWidth { get; set; } = -1f;
        public virtual float flexibleHeight { get; set; } = -1f;
        public virtual int layoutPriority { get; set; } = 1;

        public virtual void CalculateLayoutInputHorizontal()
        {
        }

        public virtual void CalculateLayoutInputVertical()
        {
        }
    }

    [RequireComponent(typeof(RectTransform))]
    public abstract class LayoutGroup : UIBehaviour, ILayoutElement, ILayoutController
    {
        private static readonly List<LayoutGroup> s_Active = new List<LayoutGroup>();

        [SerializeField]
        protected RectOffset m_Padding = new RectOffset();
        [SerializeField]
        protected TextAnchor m_ChildAlignment = TextAnchor.UpperLeft;

        private readonly List<RectTransform> m_RectChildren = new List<RectTransform>();
        private Vector2 m_TotalMin;
        private Vector2 m_TotalPreferred;

        static LayoutGroup()
        {
            Canvas.willRenderCanvases += RebuildAll;
        }

        public RectOffset padding
        {
            get { return m_Padding; }
            set { m_Padding = value ?? new RectOffset(); }
        }

        public TextAnchor childAlignment
        {
            get { return m_ChildAlignment; }
            set { m_ChildAlignment = value; }
        }

        protected RectTransform rectTransform
        {
            get { return transform as RectTransform; }
        }

        protected List<RectTransform> rectChildren
        {
            get { return m_RectChildren; }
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

        protected void SetDirty()
        {
        }

        private void CollectChildren()
        {
            m_RectChildren.Clear();
            foreach (Transform child in transform)
            {
                RectTransform rt = child as RectTransform;
                if (rt == null || !rt.gameObject.activeInHierarchy)
                {
                    continue;
                }
                bool ignored = false;
                foreach (ILayoutIgnorer ignorer in rt.GetComponents<ILayoutIgnorer>())
                {
                    Behaviour b = ignorer as Behaviour;
                    if (ignorer.ignoreLayout && (b == null || b.isActiveAndEnabled))
                    {
                        ignored = true;
                    }
                }
                if (!ignored)
                {
                    m_RectChildren.Add(rt);
                }
            }
        }

        public virtual void CalculateLayoutInputHorizontal()
        {
            CollectChildren();
        }

        public abstract void CalculateLayoutInputVertical();

        public abstract void SetLayoutHorizontal();

        public abstract void SetLayoutVertical();

        public virtual float minWidth { get { return m_TotalMin.x; } }
        public virtual float preferredWidth { get { return m_TotalPreferred.x; } }
        public virtual float flexibleWidth { get { return -1f; } }
        public virtual float minHeight { get { return m_TotalMin.y; } }
        public virtual float preferredHeight { get { return m_TotalPreferred.y; } }
        public virtual float flexibleHeight { get { return -1f; } }
        public virtual int layoutPriority { get { return 0; } }

        protected void SetLayoutInputForAxis(float totalMin, float totalPreferred, float totalFlexible, int axis)
        {
            if (axis == 0)
            {
                m_TotalMin.x = totalMin;
                m_TotalPreferred.x = totalPreferred;
            }
            else
            {
                m_TotalMin.y = totalMin;
                m_TotalPreferred.y = totalPreferred;
            }
        }

        protected float GetAlignmentOnAxis(int axis)
        {
            int a = (int)m_ChildAlignment;
            return axis == 0 ? (a % 3) * 0.5f : (a / 3) * 0.5f;
        }

        protected float GetStartOffset(int axis, float requiredSpaceWithoutPadding)
        {
            float required = requiredSpaceWithoutPadding + (axis == 0 ? padding.horizontal : padding.vertical);
            float available = rectTransform.rect.size[axis];
            float surplus = available - required;
            return (axis == 0 ? padding.left : padding.top) + surplus * GetAlignmentOnAxis(axis);
        }

        // Top-left anchored; pos is the distance from the parent's left (axis 0) or top (axis 1) edge.
        protected void SetChildAlongAxis(RectTransform rect, int axis, float pos, float size)
        {
            if (rect == null)
            {
                return;
            }
            rect.anchorMin = new Vector2(0f, 1f);
            rect.anchorMax = new Vector2(0f, 1f);
            Vector2 sizeDelta = rect.sizeDelta;
            sizeDelta[axis] = size;
            rect.sizeDelta = sizeDelta;
            Vector2 position = rect.anchoredPosition;
            position[axis] = axis == 0 ? pos + size * rect.pivot[axis] : -pos - size * (1f - rect.pivot[axis]);
            rect.anchoredPosition = position;
        }

        protected void SetChildAlongAxis(RectTransform rect, int axis, float pos)
        {
            SetChildAlongAxis(rect, axis, pos, rect.sizeDelta[axis]);
        }

        internal void Rebuild()
        {
            CalculateLayoutInputHorizontal();
            SetLayoutHorizontal();
            CalculateLayoutInputVertical();
            SetLayoutVertical();
        }

        internal static void RebuildAll()
        {
            List<LayoutGroup> groups = new List<LayoutGroup>(s_Active);
            groups.Sort((a, b) => Depth(a.transform).CompareTo(Depth(b.transform)));
            foreach (LayoutGroup g in groups)
            {
                if (g != null && g.IsActive())
                {
                    try
                    {
                        g.Rebuild();
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                    }
                }
            }
            ContentSizeFitter.FitAll();
        }

        internal static int Depth(Transform t)
        {
            int d = 0;
            for (; t != null; t = t.parent)
            {
                d++;
            }
            return d;
        }
    }

    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        [SerializeField]
        protected float m_Spacing;

        public float spacing
        {
            get { return m_Spacing; }
            set { m_Spacing = value; }
        }

        public bool childForceExpandWidth { get; set; } = true;

        public bool childForceExpandHeight { get; set; } = true;

        public bool childControlWidth { get; set; } = true;

        public bool childControlHeight { get; set; } = true;

        private float ChildSize(RectTransform child, int axis)
        {
            bool control = axis == 0 ? childControlWidth : childControlHeight;
            return control ? LayoutUtility.GetPreferredSize(child, axis) : child.sizeDelta[axis];
        }

        protected void CalcAlongAxis(int axis, bool isVertical)
        {
            float pad = axis == 0 ? padding.horizontal : padding.vertical;
            bool alongOtherAxis = isVertical ^ (axis == 1);
            float total = pad;
            foreach (RectTransform child in rectChildren)
            {
                float size = ChildSize(child, axis);
                total = alongOtherAxis ? Math.Max(size + pad, total) : total + size + spacing;
            }
            if (!alongOtherAxis && rectChildren.Count > 0)
            {
                total -= spacing;
            }
            SetLayoutInputForAxis(total, total, -1f, axis);
        }

        protected void SetChildrenAlongAxis(int axis, bool isVertical)
        {
            float size = rectTransform.rect.size[axis];
            bool control = axis == 0 ? childControlWidth : childControlHeight;
            bool expand = axis == 0 ? childForceExpandWidth : childForceExpandHeight;
            float alignment = GetAlignmentOnAxis(axis);
            bool alongOtherAxis = isVertical ^ (axis == 1);
            if (alongOtherAxis)
            {
                float inner = size - (axis == 0 ? padding.horizontal : padding.vertical);
                foreach (RectTransform child in rectChildren)
                {
                    float childSize = ChildSize(child, axis);
                    if (control && expand)
                    {
                        childSize = Math.Max(childSize, inner);
                    }
                    float start = GetStartOffset(axis, childSize);
                    SetChildAlongAxis(child, axis, start, childSize);
                }
                return;
            }
            float used = 0f;
            foreach (RectTransform child in rectChildren)
            {
                used += ChildSize(child, axis);
            }
            used += spacing * Math.Max(0, rectChildren.Count - 1);
            float available = size - (axis == 0 ? padding.horizontal : padding.vertical);
            float extra = control && expand && rectChildren.Count > 0 && available > used ? (available - used) / rectChildren.Count : 0f;
            float pos = extra > 0f ? (axis == 0 ? padding.left : padding.top) : GetStartOffset(axis, used);
            foreach (RectTransform child in rectChildren)
            {
                float childSize = ChildSize(child, axis) + extra;
                SetChildAlongAxis(child, axis, pos, childSize);
                pos += childSize + spacing;
            }
        }
    }

    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
        public override void CalculateLayoutInputHorizontal()
        {
            base.CalculateLayoutInputHorizontal();
            CalcAlongAxis(0, false);
        }

        public override void CalculateLayoutInputVertical()
        {
            CalcAlongAxis(1, false);
        }

        public override void SetLayoutHorizontal()
        {
            SetChildrenAlongAxis(0, false);
        }

        public override void SetLayoutVertical()
        {
            SetChildrenAlongAxis(1, false);
        }
    }

    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
        public override void CalculateLayoutInputHorizontal()
        {
            base.CalculateLayoutInputHorizontal();
            CalcAlongAxis(0, true);
        }

        public override void CalculateLayoutInputVertical()
        {
            CalcAlongAxis(1, true);
        }

        public override void SetLayoutHorizontal()
        {
            SetChildrenAlongAxis(0, true);
        }

        public override void SetLayoutVertical()
        {
            SetChildrenAlongAxis(1, true);
        }
    }

    public class GridLayoutGroup : LayoutGroup
    {
        public enum Corner
        {
            UpperLeft = 0,
            UpperRight = 1,
            LowerLeft = 2,
            LowerRight = 3
        }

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

        public Corner startCorner { get; set; }

        public Axis startAxis { get; set; }

        public Vector2 cellSize { get; set; } = new Vector2(100f, 100f);

        public Vector2 spacing { get; set; }

        public Constraint constraint { get; set; }

        private int m_ConstraintCount = 2;

        public int constraintCount
        {
            get { return m_ConstraintCount; }
            set { m_ConstraintCount = Math.Max(1, value); }
        }

        private void Counts(out int columns, out int rows)
        {
            int n = rectChildren.Count;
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
                float width = rectTransform.rect.size.x;
                columns = Math.Max(1, (int)Math.Floor((width - padding.horizontal + spacing.x + 0.001f) / (cellSize.x + spacing.x)));
                rows = (n + columns - 1) / columns;
            }
            columns = Math.Max(1, Math.Min(columns, Math.Max(1, n)));
            rows = Math.Max(1, rows);
        }

        public override void CalculateLayoutInputHorizontal()
        {
            base.CalculateLayoutInputHorizontal();
            int columns, rows;
            Counts(out columns, out rows);
            float w = padding.horizontal + (cellSize.x + spacing.x) * columns - spacing.x;
            SetLayoutInputForAxis(w, w, -1f, 0);
        }

        public override void CalculateLayoutInputVertical()
        {
            int columns, rows;
            Counts(out columns, out rows);
            float h = padding.vertical + (cellSize.y + spacing.y) * rows - spacing.y;
            SetLayoutInputForAxis(h, h, -1f, 1);
        }

        public override void SetLayoutHorizontal()
        {
            SetCells(0);
        }

        public override void SetLayoutVertical()
        {
            SetCells(1);
        }

        private void SetCells(int axis)
        {
            int columns, rows;
            Counts(out columns, out rows);
            int cornerX = (int)startCorner % 2;
            int cornerY = (int)startCorner / 2;
            int cellsX = startAxis == Axis.Horizontal ? columns : Math.Min(columns, (rectChildren.Count + rows - 1) / rows);
            int cellsY = startAxis == Axis.Vertical ? rows : Math.Min(rows, (rectChildren.Count + columns - 1) / columns);
            Vector2 required = new Vector2(cellsX * cellSize.x + (cellsX - 1) * spacing.x, cellsY * cellSize.y + (cellsY - 1) * spacing.y);
            Vector2 start = new Vector2(GetStartOffset(0, required.x), GetStartOffset(1, required.y));
            for (int i = 0; i < rectChildren.Count; i++)
            {
                int x, y;
                if (startAxis == Axis.Horizontal)
                {
                    x = i % columns;
                    y = i / columns;
                }
                else
                {
                    x = i / rows;
                    y = i % rows;
                }
                if (cornerX == 1)
                {
                    x = cellsX - 1 - x;
                }
                if (cornerY == 1)
                {
                    y = cellsY - 1 - y;
                }
                if (axis == 0)
                {
                    SetChildAlongAxis(rectChildren[i], 0, start.x + (cellSize.x + spacing.x) * x, cellSize.x);
                }
                else
                {
                    SetChildAlongAxis(rectChildren[i], 1, start.y + (cellSize.y + spacing.y) * y, cellSize.y);
                }
            }
        }
    }

    [RequireComponent(typeof(RectTransform))]
    public class ContentSizeFitter : UIBehaviour, ILayoutController
    {
        public enum FitMode
        {
            Unconstrained = 0,
            MinSize = 1,
            PreferredSize = 2
        }

        private static readonly List<ContentSizeFitter> s_Active = new List<ContentSizeFitter>();

        public FitMode horizontalFit { get; set; }

        public FitMode verticalFit { get; set; }

        protected override void OnEnable()
        {
            base.OnEnable();
            s_Active.Add(this);
        }

        protected override void OnDisable()
        {
            s_Active.Remove(this);
            base.OnDisable();
        }

        private void Fit(int axis, FitMode mode)
        {
            RectTransform rt = transform as RectTransform;
            if (mode == FitMode.Unconstrained || rt == null)
            {
                return;
            }
            float size = mode == FitMode.MinSize ? LayoutUtility.GetMinSize(rt, axis) : LayoutUtility.GetPreferredSize(rt, axis);
            rt.SetSizeWithCurrentAnchors((RectTransform.Axis)axis, size);
        }

        public virtual void SetLayoutHorizontal()
        {
            Fit(0, horizontalFit);
        }

        public virtual void SetLayoutVertical()
        {
            Fit(1, verticalFit);
        }

        internal static void FitAll()
        {
            List<ContentSizeFitter> fitters = new List<ContentSizeFitter>(s_Active);
            fitters.Sort((a, b) => LayoutGroup.Depth(b.transform).CompareTo(LayoutGroup.Depth(a.transform)));
            foreach (ContentSizeFitter f in fitters)
            {
                if (f != null && f.IsActive())
                {
                    LayoutGroup group = f.GetComponent<LayoutGroup>();
                    if (group != null)
                    {
                        group.CalculateLayoutInputHorizontal();
                        group.CalculateLayoutInputVertical();
                    }
                    f.SetLayoutHorizontal();
                    f.SetLayoutVertical();
                }
            }
        }
    }

    public class LayoutRebuilder
    {
        // Places the children of every layout group under layoutRoot now, then fits sizes and places again.
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot)
        {
            if (layoutRoot == null)
            {
                return;
            }
            LayoutGroup[] groups = layoutRoot.GetComponentsInChildren<LayoutGroup>();
            for (int pass = 0; pass < 2; pass++)
            {
                foreach (LayoutGroup g in groups)
                {
                    if (g.IsActive())
                    {
                        g.Rebuild();
                    }
                }
                ContentSizeFitter[] fitters = layoutRoot.GetComponentsInChildren<ContentSizeFitter>();
                for (int i = fitters.Length - 1; i >= 0; i--)
                {
                    if (fitters[i].IsActive())
                    {
                        LayoutGroup group = fitters[i].GetComponent<LayoutGroup>();
                        if (group != null)
                        {
                            group.CalculateLayoutInputHorizontal();
                            group.CalculateLayoutInputVertical();
                        }
                        fitters[i].SetLayoutHorizontal();
                        fitters[i].SetLayoutVertical();
                    }
                }
            }
        }

        public static void MarkLayoutForRebuild(RectTransform rect)
        {
        }
    }

    [RequireComponent(typeof(Canvas))]
    public class CanvasScaler : UIBehaviour
    {
        public enum ScaleMode
        {
            ConstantPixelSize = 0,
            ScaleWithScreenSize = 1,
            ConstantPhysicalSize = 2
        }

        public enum ScreenMatchMode
        {
            MatchWidthOrHeight = 0,
            Expand = 1,
            Shrink = 2
        }

        private static readonly List<CanvasScaler> s_Active = new List<CanvasScaler>();

        static CanvasScaler()
        {
            Canvas.willRenderCanvases += ApplyAll;
        }

        public ScaleMode uiScaleMode { get; set; }

        public float referencePixelsPerUnit { get; set; } = 100f;

        public float scaleFactor { get; set; } = 1f;

        public Vector2 referenceResolution { get; set; } = new Vector2(800f, 600f);

        public ScreenMatchMode screenMatchMode { get; set; }

        public float matchWidthOrHeight { get; set; }

        public float dynamicPixelsPerUnit { get; set; } = 1f;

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

        private void Apply()
        {
            Canvas canvas = GetComponent<Canvas>();
            if (canvas == null || !canvas.isRootCanvas)
            {
                return;
            }
            float scale = scaleFactor;
            if (uiScaleMode == ScaleMode.ScaleWithScreenSize && referenceResolution.x > 0f && referenceResolution.y > 0f)
            {
                float logWidth = (float)Math.Log(Screen.width / referenceResolution.x, 2);
                float logHeight = (float)Math.Log(Screen.height / referenceResolution.y, 2);
                float log;
                switch (screenMatchMode)
                {
                    case ScreenMatchMode.Expand:
                        log = Math.Min(logWidth, logHeight);
                        break;
                    case ScreenMatchMode.Shrink:
                        log = Math.Max(logWidth, logHeight);
                        break;
                    default:
                        log = Mathf.Lerp(logWidth, logHeight, matchWidthOrHeight);
                        break;
                }
                scale = (float)Math.Pow(2, log);
            }
            canvas.scaleFactor = scale;
            canvas.DriveRootTransform();
        }

        private static void ApplyAll()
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
