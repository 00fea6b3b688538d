// Stand-in for the Unity engine: UnityEngine.RectTransform, a transform with anchors, pivot and size inside its parent's rectangle.
namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        public enum Edge
        {
            Left = 0,
            Right = 1,
            Top = 2,
            Bottom = 3
        }

        public enum Axis
        {
            Horizontal = 0,
            Vertical = 1
        }

        private Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f);
        private Vector2 m_AnchorMax = new Vector2(0.5f, 0.5f);
        private Vector2 m_SizeDelta = new Vector2(100f, 100f);
        private Vector2 m_Pivot = new Vector2(0.5f, 0.5f);

        internal RectTransform()
        {
        }

        internal override void CopyPlacementFrom(Transform source)
        {
            base.CopyPlacementFrom(source);
            RectTransform rt = source as RectTransform;
            if (rt != null)
            {
                m_AnchorMin = rt.m_AnchorMin;
                m_AnchorMax = rt.m_AnchorMax;
                m_SizeDelta = rt.m_SizeDelta;
                m_Pivot = rt.m_Pivot;
            }
        }

        // The rectangle of the parent, in the parent's local space; a root canvas spans the screen.
        private Rect ParentRect
        {
            get
            {
                RectTransform p = m_Parent as RectTransform;
                if (p != null)
                {
                    return p.rect;
                }
                return new Rect(0f, 0f, 0f, 0f);
            }
        }

        private bool IsRootCanvas
        {
            get { return !(m_Parent is RectTransform) && m_GameObject != null && Lifecycle.FindExisting(m_GameObject, typeof(Canvas)) != null; }
        }

        // A root canvas covers the screen, in units shrunk by its scale factor.
        private Vector2 RootCanvasSize
        {
            get
            {
                Canvas canvas = (Canvas)Lifecycle.FindExisting(m_GameObject, typeof(Canvas));
                float scale = canvas.scaleFactor > 0f ? canvas.scaleFactor : 1f;
                return new Vector2(Screen.width / scale, Screen.height / scale);
            }
        }

        public Vector2 anchorMin
        {
            get { return m_AnchorMin; }
            // The setters in this stub only store the value; when the size changes, Unity also
            // recalculates the rectangle and sends OnRectTransformDimensionsChange to the object's
            // behaviours.
            set { m_AnchorMin = value; }
        }

        public Vector2 anchorMax
        {
            get { return m_AnchorMax; }
            set { m_AnchorMax = value; }
        }

        public Vector2 pivot
        {
            get { return m_Pivot; }
            set { m_Pivot = value; }
        }

        public Vector2 sizeDelta
        {
            // In this stub, any canvas on an object without a RectTransform parent is sized to the
            // screen, whatever its render mode; in Unity only screen-space canvases follow the
            // screen, and a world-space canvas keeps its own sizeDelta.
            get { return IsRootCanvas ? RootCanvasSize : m_SizeDelta; }
            set { m_SizeDelta = value; }
        }

        private Vector2 AnchorReference
        {
            get
            {
                Rect pr = ParentRect;
                return new Vector2(
                    pr.x + pr.width * (m_AnchorMin.x + (m_AnchorMax.x - m_AnchorMin.x) * m_Pivot.x),
                    pr.y + pr.height * (m_AnchorMin.y + (m_AnchorMax.y - m_AnchorMin.y) * m_Pivot.y));
            }
        }

        public Vector2 anchoredPosition
        {
            get
            {
                Vector2 reference = AnchorReference;
                return new Vector2(m_LocalPosition.x - reference.x, m_LocalPosition.y - reference.y);
            }
            set
            {
                Vector2 reference = AnchorReference;
                m_LocalPosition = new Vector3(reference.x + value.x, reference.y + value.y, m_LocalPosition.z);
            }
        }

        public Rect rect
        {
            get
            {
                Vector2 size;
                if (IsRootCanvas)
                {
                    size = RootCanvasSize;
                }
                else
                {
                    Rect pr = ParentRect;
                    size = new Vector2(
                        pr.width * (m_AnchorMax.x - m_AnchorMin.x) + m_SizeDelta.x,
                        pr.height * (m_AnchorMax.y - m_AnchorMin.y) + m_SizeDelta.y);
                }
                return new Rect(-m_Pivot.x * size.x, -m_Pivot.y * size.y, size.x, size.y);
            }
        }

        public Vector2 offsetMin
        {
            get { return anchoredPosition - Vector2.Scale(sizeDelta, m_Pivot); }
            set
            {
                Vector2 offset = value - offsetMin;
                Vector2 position = anchoredPosition;
                m_SizeDelta -= offset;
                anchoredPosition = position + Vector2.Scale(offset, Vector2.one - m_Pivot);
            }
        }

        public Vector2 offsetMax
        {
            get { return anchoredPosition + Vector2.Scale(sizeDelta, Vector2.one - m_Pivot); }
            set
            {
                Vector2 offset = value - offsetMax;
                Vector2 position = anchoredPosition;
                m_SizeDelta += offset;
                anchoredPosition = position + Vector2.Scale(offset, m_Pivot);
            }
        }

        public void GetLocalCorners(Vector3[] fourCornersArray)
        {
            if (fourCornersArray == null || fourCornersArray.Length < 4)
            {
                Debug.LogError("Calling GetLocalCorners with an array that is null or has less than 4 elements.");
                return;
            }
            Rect r = rect;
            fourCornersArray[0] = new Vector3(r.xMin, r.yMin, 0f);
            fourCornersArray[1] = new Vector3(r.xMin, r.yMax, 0f);
            fourCornersArray[2] = new Vector3(r.xMax, r.yMax, 0f);
            fourCornersArray[3] = new Vector3(r.xMax, r.yMin, 0f);
        }

        public void GetWorldCorners(Vector3[] fourCornersArray)
        {
            if (fourCornersArray == null || fourCornersArray.Length < 4)
            {
                Debug.LogError("Calling GetWorldCorners with an array that is null or has less than 4 elements.");
                return;
            }
            GetLocalCorners(fourCornersArray);
            for (int i = 0; i < 4; i++)
            {
                fourCornersArray[i] = TransformPoint(fourCornersArray[i]);
            }
        }

        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            int i = (int)axis;
            Rect pr = ParentRect;
            float parentSize = i == 0 ? pr.width : pr.height;
            Vector2 delta = m_SizeDelta;
            delta[i] = size - parentSize * (m_AnchorMax[i] - m_AnchorMin[i]);
            m_SizeDelta = delta;
        }

        public void SetInsetAndSizeFromParentEdge(Edge edge, float inset, float size)
        {
            int axis = (edge == Edge.Top || edge == Edge.Bottom) ? 1 : 0;
            bool end = edge == Edge.Top || edge == Edge.Right;
            Vector2 position = anchoredPosition;
            Vector2 min = m_AnchorMin;
            Vector2 max = m_AnchorMax;
            min[axis] = end ? 1f : 0f;
            max[axis] = min[axis];
            m_AnchorMin = min;
            m_AnchorMax = max;
            Vector2 delta = m_SizeDelta;
            delta[axis] = size;
            m_SizeDelta = delta;
            position[axis] = end ? -inset - size * (1f - m_Pivot[axis]) : inset + size * m_Pivot[axis];
            anchoredPosition = position;
        }
    }
}
