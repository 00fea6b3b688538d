// Stand-in for uGUI: ScrollRect (content moved by drag, scroll and normalized position) and GraphicRaycaster
// (the graphics of a canvas under a screen point, topmost first).
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class ScrollRect : UIBehaviour, IInitializePotentialDragHandler, IBeginDragHandler, IEndDragHandler, IDragHandler, IScrollHandler
    {
        public enum MovementType
        {
            Unrestricted = 0,
            Elastic = 1,
            Clamped = 2
        }

        public enum ScrollbarVisibility
        {
            Permanent = 0,
            AutoHide = 1,
            AutoHideAndExpandViewport = 2
        }

        [Serializable]
        public class ScrollRectEvent : UnityEvent<Vector2>
        {
        }

        [SerializeField]
        private RectTransform m_Content;
        [SerializeField]
        private RectTransform m_Viewport;
        [SerializeField]
        private bool m_Horizontal = true;
        [SerializeField]
        private bool m_Vertical = true;
        [SerializeField]
        private ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();

        public RectTransform content
        {
            get { return m_Content; }
            set { m_Content = value; }
        }

        public RectTransform viewport
        {
            get { return m_Viewport; }
            set { m_Viewport = value; }
        }

        public bool horizontal
        {
            get { return m_Horizontal; }
            set { m_Horizontal = value; }
        }

        public bool vertical
        {
            get { return m_Vertical; }
            set { m_Vertical = value; }
        }

        public MovementType movementType { get; set; } = MovementType.Elastic;

        public float elasticity { get; set; } = 0.1f;

        public bool inertia { get; set; } = true;

        public float decelerationRate { get; set; } = 0.135f;

        public float scrollSensitivity { get; set; } = 1f;

        public Scrollbar horizontalScrollbar { get; set; }

        public Scrollbar verticalScrollbar { get; set; }

        public ScrollbarVisibility horizontalScrollbarVisibility { get; set; }

        public ScrollbarVisibility verticalScrollbarVisibility { get; set; }

        public Vector2 velocity { get; set; }

        public ScrollRectEvent onValueChanged
        {
            get { return m_OnValueChanged; }
            set { m_OnValueChanged = value; }
        }

        protected RectTransform viewRect
        {
            get { return m_Viewport != null ? m_Viewport : transform as RectTransform; }
        }

        // The content's corners in the view's space.
        private void ContentBounds(out Vector2 min, out Vector2 max)
        {
            Vector3[] corners = new Vector3[4];
            m_Content.GetWorldCorners(corners);
            min = new Vector2(float.MaxValue, float.MaxValue);
            max = new Vector2(float.MinValue, float.MinValue);
            foreach (Vector3 corner in corners)
            {
                Vector3 p = viewRect.InverseTransformPoint(corner);
                min = Vector2.Min(min, p);
                max = Vector2.Max(max, p);
            }
        }

        private float GetNormalized(int axis)
        {
            if (m_Content == null)
            {
                return 0f;
            }
            Vector2 min, max;
            ContentBounds(out min, out max);
            Rect view = viewRect.rect;
            float contentSize = max[axis] - min[axis];
            float viewSize = view.size[axis];
            float viewMin = view.min[axis];
            if (contentSize <= viewSize)
            {
                return viewMin > min[axis] ? 1f : 0f;
            }
            return (viewMin - min[axis]) / (contentSize - viewSize);
        }

        private void SetNormalized(float value, int axis)
        {
            if (m_Content == null)
            {
                return;
            }
            Vector2 min, max;
            ContentBounds(out min, out max);
            Rect view = viewRect.rect;
            float hidden = (max[axis] - min[axis]) - view.size[axis];
            float offset = view.min[axis] - value * hidden - min[axis];
            if (Math.Abs(offset) > 0.01f)
            {
                Vector3 local = m_Content.localPosition;
                local[axis] += offset;
                m_Content.localPosition = local;
                m_OnValueChanged.Invoke(normalizedPosition);
            }
        }

        public float horizontalNormalizedPosition
        {
            get { return GetNormalized(0); }
            set { SetNormalized(value, 0); }
        }

        public float verticalNormalizedPosition
        {
            get { return GetNormalized(1); }
            set { SetNormalized(value, 1); }
        }

        public Vector2 normalizedPosition
        {
            get { return new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition); }
            set
            {
                SetNormalized(value.x, 0);
                SetNormalized(value.y, 1);
            }
        }

        public virtual void StopMovement()
        {
            velocity = Vector2.zero;
        }

        private void Move(Vector2 delta)
        {
            if (m_Content == null)
            {
                return;
            }
            if (!m_Horizontal)
            {
                delta.x = 0f;
            }
            if (!m_Vertical)
            {
                delta.y = 0f;
            }
            if (delta == Vector2.zero)
            {
                return;
            }
            m_Content.anchoredPosition = m_Content.anchoredPosition + delta;
            m_OnValueChanged.Invoke(normalizedPosition);
        }

        public virtual void OnInitializePotentialDrag(PointerEventData eventData)
        {
            velocity = Vector2.zero;
        }

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
        }

        public virtual void OnDrag(PointerEventData eventData)
        {
            if (eventData.button == PointerEventData.InputButton.Left && IsActive())
            {
                Move(eventData.delta);
            }
        }

        public virtual void OnEndDrag(PointerEventData eventData)
        {
        }

        public virtual void OnScroll(PointerEventData data)
        {
            if (!IsActive())
            {
                return;
            }
            Vector2 delta = data.scrollDelta;
            delta.y *= -1f;
            if (m_Vertical && !m_Horizontal && Math.Abs(delta.x) > Math.Abs(delta.y))
            {
                delta.y = delta.x;
            }
            if (m_Horizontal && !m_Vertical && Math.Abs(delta.y) > Math.Abs(delta.x))
            {
                delta.x = delta.y;
            }
            Move(delta * scrollSensitivity);
        }
    }

    [RequireComponent(typeof(Canvas))]
    public class GraphicRaycaster : BaseRaycaster
    {
        public enum BlockingObjects
        {
            None = 0,
            TwoD = 1,
            ThreeD = 2,
            All = 3
        }

        public bool ignoreReversedGraphics { get; set; } = true;

        public BlockingObjects blockingObjects { get; set; }

        private Canvas canvas
        {
            get { return GetComponent<Canvas>(); }
        }

        public override Camera eventCamera
        {
            get
            {
                Canvas c = canvas;
                if (c == null || c.renderMode == RenderMode.ScreenSpaceOverlay)
                {
                    return null;
                }
                return c.worldCamera != null ? c.worldCamera : Camera.main;
            }
        }

        public override int sortOrderPriority
        {
            get { return canvas != null && canvas.renderMode == RenderMode.ScreenSpaceOverlay ? canvas.sortingOrder : base.sortOrderPriority; }
        }

        private static bool BlocksRaycasts(Transform t)
        {
            for (; t != null; t = t.parent)
            {
                CanvasGroup group = (CanvasGroup)Lifecycle.FindExisting(t.gameObject, typeof(CanvasGroup));
                if (group != null && group.enabled)
                {
                    if (!group.blocksRaycasts)
                    {
                        return false;
                    }
                    if (group.ignoreParentGroups)
                    {
                        return true;
                    }
                }
            }
            return true;
        }

        public override void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            Canvas c = canvas;
            if (c == null)
            {
                return;
            }
            Camera cam = eventCamera;
            Graphic[] graphics = GetComponentsInChildren<Graphic>();
            for (int i = 0; i < graphics.Length; i++)
            {
                Graphic g = graphics[i];
                if (!g.raycastTarget || !g.IsActive() || g.rectTransform == null || !BlocksRaycasts(g.transform))
                {
                    continue;
                }
                if (!RectTransformUtility.RectangleContainsScreenPoint(g.rectTransform, eventData.position, cam) || !g.Raycast(eventData.position, cam))
                {
                    continue;
                }
                RaycastResult result = new RaycastResult();
                result.gameObject = g.gameObject;
                result.module = this;
                result.distance = 0f;
                result.index = resultAppendList.Count;
                result.depth = i;
                result.sortingLayer = c.sortingLayerID;
                result.sortingOrder = c.sortingOrder;
                result.screenPosition = eventData.position;
                result.worldPosition = g.transform.position;
                resultAppendList.Add(result);
            }
        }
    }
}
