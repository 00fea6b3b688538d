// Stand-in for the Unity engine, uGUI: ScrollRect (a holder of its content and viewport) and GraphicRaycaster
// (the graphics of a canvas under a screen point, topmost first).
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class ScrollRect : UIBehaviour
    {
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

        // The content's place in the viewport, 0 at the bottom and 1 at the top, as the content's pivot moves.
        public float verticalNormalizedPosition { get; set; } = 1f;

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
    }

    [RequireComponent(typeof(Canvas))]
    public class GraphicRaycaster : BaseRaycaster
    {
        private Canvas canvas
        {
            get { return GetComponent<Canvas>(); }
        }

        private Camera eventCamera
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

        // Every raycast target under the point; later in the hierarchy is drawn later, so it is deeper (on top).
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
                if (!g.raycastTarget || !g.IsActive() || g.rectTransform == null)
                {
                    continue;
                }
                if (!RectTransformUtility.RectangleContainsScreenPoint(g.rectTransform, eventData.position, cam))
                {
                    continue;
                }
                RaycastResult result = new RaycastResult();
                result.gameObject = g.gameObject;
                result.depth = i;
                result.sortingOrder = c.sortingOrder;
                result.index = resultAppendList.Count;
                resultAppendList.Add(result);
            }
        }
    }
}
