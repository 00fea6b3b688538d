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
        public RenderMode renderMode { get; set; }

        public Camera worldCamera { get; set; }

        public float scaleFactor { get; set; } = 1f;

        public float planeDistance { get; set; } = 100f;

        public bool overrideSorting { get; set; }

        public int sortingOrder { get; set; }

        public int sortingLayerID { get; set; }

        public string sortingLayerName { get; set; } = "Default";

        public bool pixelPerfect { get; set; }

        public bool isRootCanvas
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

        public delegate void WillRenderCanvases();

        // Raised once a frame after LateUpdate (and by ForceUpdateCanvases): dirty graphics rebuild here.
        public static event WillRenderCanvases willRenderCanvases;

        public static void ForceUpdateCanvases()
        {
            foreach (GameObject go in Lifecycle.SceneObjects())
            {
                Canvas canvas = (Canvas)Lifecycle.FindExisting(go, typeof(Canvas));
                if (canvas != null)
                {
                    canvas.DriveRootTransform();
                }
            }
            WillRenderCanvases handler = willRenderCanvases;
            if (handler != null)
            {
                handler();
            }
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

        public bool interactable { get; set; } = true;

        public bool blocksRaycasts { get; set; } = true;

        public bool ignoreParentGroups { get; set; }
    }

    public sealed class CanvasRenderer : Component
    {
        private Color m_Color = Color.white;
        private float m_Alpha = 1f;

        public Texture alphaTexture { get; private set; }

        public bool cull { get; set; }

        public void SetAlphaTexture(Texture texture)
        {
            alphaTexture = texture;
        }

        public void SetColor(Color color)
        {
            m_Color = color;
        }

        public Color GetColor()
        {
            return m_Color;
        }

        public void SetAlpha(float alpha)
        {
            m_Alpha = alpha;
        }

        public float GetAlpha()
        {
            return m_Alpha;
        }

        public void Clear()
        {
        }
    }
}
