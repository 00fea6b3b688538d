// Stand-in for the Unity engine: Canvas, CanvasGroup and CanvasRenderer, holders of the values set on them.
namespace UnityEngine
{
    public enum RenderMode
    {
        ScreenSpaceOverlay = 0,
        ScreenSpaceCamera = 1,
        WorldSpace = 2
    }

    [RequireComponent(typeof(RectTransform))]
    public sealed class Canvas : Behaviour
    {
        internal float scaleFactor = 1f;
        internal int sortingOrder;

        public RenderMode renderMode { get; set; }

        public Camera worldCamera { get; set; }

        internal bool isRootCanvas
        {
            get { return transform.parent == null || transform.parent.GetComponentInParent<Canvas>() == null; }
        }

        // The outermost canvas this one sits in.
        public Canvas rootCanvas
        {
            get
            {
                Canvas root = this;
                for (Transform t = transform.parent; t != null; t = t.parent)
                {
                    Canvas c = (Canvas)Lifecycle.FindExisting(t.gameObject, typeof(Canvas));
                    if (c != null)
                    {
                        root = c;
                    }
                }
                return root;
            }
        }

        // A root screen-space-overlay canvas sits in the middle of the screen, scaled by its scale factor,
        // so that its world space is screen pixels.
        internal void DriveRootTransform()
        {
            if (renderMode != RenderMode.ScreenSpaceOverlay || transform.parent != null)
            {
                return;
            }
            transform.localPosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
            transform.localRotation = Quaternion.identity;
            transform.localScale = new Vector3(scaleFactor, scaleFactor, scaleFactor);
        }

        // Once a frame after LateUpdate, as the engine does before rendering: root canvases, scalers, layout groups,
        // then the graphics whose vertices changed.
        internal static void UpdateCanvases()
        {
            foreach (GameObject go in Lifecycle.SceneObjects())
            {
                Canvas canvas = (Canvas)Lifecycle.FindExisting(go, typeof(Canvas));
                if (canvas != null)
                {
                    canvas.DriveRootTransform();
                }
            }
            UI.CanvasScaler.ApplyAll();
            UI.LayoutGroup.RebuildAll();
            UI.Graphic.RebuildDirty();
        }
    }

    public sealed class CanvasGroup : Behaviour
    {
        private float m_Alpha = 1f;

        public float alpha
        {
            get { return m_Alpha; }
            set { m_Alpha = Mathf.Clamp01(value); }
        }
    }

    public sealed class CanvasRenderer : Component
    {
        private Texture m_AlphaTexture;

        public void SetAlphaTexture(Texture texture)
        {
            m_AlphaTexture = texture;
        }
    }
}
