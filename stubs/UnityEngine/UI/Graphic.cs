// Stand-in for the Unity engine, uGUI graphics: Graphic, MaskableGraphic, Image, RawImage, Text, the vertex helper and mesh effects.
// A dirty graphic rebuilds its vertices when the canvases update (after LateUpdate): OnPopulateMesh, then each
// IMeshModifier on the object.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    internal interface IMeshModifier
    {
        void ModifyMesh(VertexHelper verts);
    }

    internal interface ILayoutElement
    {
        float preferredWidth { get; }
        float preferredHeight { get; }
    }

    public class VertexHelper
    {
        private readonly List<UIVertex> m_Verts = new List<UIVertex>();
        private readonly List<int> m_Indices = new List<int>();

        public int currentVertCount
        {
            get { return m_Verts.Count; }
        }

        public int currentIndexCount
        {
            get { return m_Indices.Count; }
        }

        public void Clear()
        {
            m_Verts.Clear();
            m_Indices.Clear();
        }

        public void PopulateUIVertex(ref UIVertex vertex, int i)
        {
            vertex = m_Verts[i];
        }

        public void SetUIVertex(UIVertex vertex, int i)
        {
            m_Verts[i] = vertex;
        }

        internal void AddVert(Vector3 position, Color32 color, Vector2 uv0)
        {
            UIVertex v = UIVertex.simpleVert;
            v.position = position;
            v.color = color;
            v.uv0 = uv0;
            m_Verts.Add(v);
        }

        internal void AddTriangle(int idx0, int idx1, int idx2)
        {
            m_Indices.Add(idx0);
            m_Indices.Add(idx1);
            m_Indices.Add(idx2);
        }

        public void AddUIVertexQuad(UIVertex[] verts)
        {
            int start = m_Verts.Count;
            for (int i = 0; i < 4; i++)
            {
                m_Verts.Add(verts[i]);
            }
            AddTriangle(start, start + 1, start + 2);
            AddTriangle(start + 2, start + 3, start);
        }

        public void AddUIVertexTriangleStream(List<UIVertex> verts)
        {
            if (verts == null)
            {
                return;
            }
            int start = m_Verts.Count;
            m_Verts.AddRange(verts);
            for (int i = 0; i < verts.Count; i++)
            {
                m_Indices.Add(start + i);
            }
        }

        // The vertices as a triangle list (three per triangle).
        public void GetUIVertexStream(List<UIVertex> stream)
        {
            stream.Clear();
            foreach (int index in m_Indices)
            {
                stream.Add(m_Verts[index]);
            }
        }
    }

    [DisallowMultipleComponent]
    [RequireComponent(typeof(CanvasRenderer))]
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour
    {
        private static readonly List<Graphic> s_Dirty = new List<Graphic>();
        private static Material s_DefaultMaterial;

        [SerializeField]
        private Material m_Material;
        [SerializeField]
        private Color m_Color = Color.white;
        [SerializeField]
        private bool m_RaycastTarget = true;

        private bool m_VertsDirty;
        private CanvasRenderer m_CanvasRenderer;
        private readonly VertexHelper m_VertexHelper = new VertexHelper();

        // The vertices of the last rebuild, as a triangle list.
        internal readonly List<UIVertex> m_Mesh = new List<UIVertex>();

        public virtual Color color
        {
            get { return m_Color; }
            set
            {
                if (m_Color != value)
                {
                    m_Color = value;
                    SetVerticesDirty();
                }
            }
        }

        public virtual bool raycastTarget
        {
            get { return m_RaycastTarget; }
            set { m_RaycastTarget = value; }
        }

        public virtual Material material
        {
            get
            {
                if (m_Material != null)
                {
                    return m_Material;
                }
                if (s_DefaultMaterial == null)
                {
                    s_DefaultMaterial = new Material(Shader.Find("UI/Default"));
                }
                return s_DefaultMaterial;
            }
            set { m_Material = value; }
        }

        public RectTransform rectTransform
        {
            get { return transform as RectTransform; }
        }

        internal Canvas canvas
        {
            get { return GetComponentInParent<Canvas>(); }
        }

        public CanvasRenderer canvasRenderer
        {
            get
            {
                if (m_CanvasRenderer == null)
                {
                    m_CanvasRenderer = GetComponent<CanvasRenderer>();
                }
                return m_CanvasRenderer;
            }
        }

        public virtual void SetVerticesDirty()
        {
            if (!m_VertsDirty)
            {
                m_VertsDirty = true;
                s_Dirty.Add(this);
            }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            SetVerticesDirty();
        }

        public virtual void SetNativeSize()
        {
        }

        /// <summary>
        /// Returns the point unchanged; Unity snaps it to whole pixels on a pixel-perfect
        /// screen-space canvas.
        /// </summary>
        public Vector2 PixelAdjustPoint(Vector2 point)
        {
            return point;
        }

        internal virtual void UpdateGeometry()
        {
            m_VertexHelper.Clear();
            if (rectTransform != null)
            {
                OnPopulateMesh(m_VertexHelper);
            }
            foreach (IMeshModifier modifier in GetComponents<IMeshModifier>())
            {
                Behaviour b = modifier as Behaviour;
                if (b == null || b.isActiveAndEnabled)
                {
                    modifier.ModifyMesh(m_VertexHelper);
                }
            }
            // The mesh stays in m_Mesh and is never given to the CanvasRenderer, unlike Unity,
            // which sets it there for drawing.
            m_VertexHelper.GetUIVertexStream(m_Mesh);
        }

        // A plain quad over the rectangle in the graphic's colour.
        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            Rect r = rectTransform.rect;
            Color32 c = color;
            vh.Clear();
            vh.AddVert(new Vector3(r.xMin, r.yMin), c, new Vector2(0f, 0f));
            vh.AddVert(new Vector3(r.xMin, r.yMax), c, new Vector2(0f, 1f));
            vh.AddVert(new Vector3(r.xMax, r.yMax), c, new Vector2(1f, 1f));
            vh.AddVert(new Vector3(r.xMax, r.yMin), c, new Vector2(1f, 0f));
            vh.AddTriangle(0, 1, 2);
            vh.AddTriangle(2, 3, 0);
        }

        internal static void RebuildDirty()
        {
            Graphic[] dirty = s_Dirty.ToArray();
            s_Dirty.Clear();
            foreach (Graphic g in dirty)
            {
                g.m_VertsDirty = false;
                if (g == null || !g.IsActive())
                {
                    continue;
                }
                try
                {
                    g.UpdateGeometry();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }

    /// <summary>
    /// Has no OnPopulateMesh of its own, so the image is Graphic's plain quad whatever its sprite,
    /// type or fillAmount, unlike Unity, which draws the sprite shaped by them.
    /// </summary>
    public class Image : MaskableGraphic, ILayoutElement
    {
        public enum Type
        {
            Simple = 0,
            Sliced = 1
        }

        private const float PixelsPerUnit = 100f;

        [SerializeField]
        private Sprite m_Sprite;
        private Sprite m_OverrideSprite;
        [SerializeField]
        private Type m_Type;
        [SerializeField]
        private float m_FillAmount = 1f;

        public Sprite sprite
        {
            get { return m_Sprite; }
            set
            {
                if (m_Sprite != value)
                {
                    m_Sprite = value;
                    SetVerticesDirty();
                }
            }
        }

        public Sprite overrideSprite
        {
            get { return m_OverrideSprite == null ? m_Sprite : m_OverrideSprite; }
            set
            {
                m_OverrideSprite = value;
                SetVerticesDirty();
            }
        }

        public Type type
        {
            get { return m_Type; }
            set
            {
                m_Type = value;
                SetVerticesDirty();
            }
        }

        public float fillAmount
        {
            get { return m_FillAmount; }
            set
            {
                float clamped = Mathf.Clamp01(value);
                if (m_FillAmount != clamped)
                {
                    m_FillAmount = clamped;
                    SetVerticesDirty();
                }
            }
        }

        public override Material material
        {
            get { return base.material; }
            set { base.material = value; }
        }

        // Sprite pixels per unit over the canvas' reference pixels per unit (both 100 here).
        public float pixelsPerUnit
        {
            // Always 1 here, whatever the sprite or canvas.
            get { return PixelsPerUnit / PixelsPerUnit; }
        }

        // The sprite's size in pixels becomes the rectangle's size.
        public override void SetNativeSize()
        {
            Sprite s = overrideSprite;
            if (s == null || rectTransform == null)
            {
                return;
            }
            rectTransform.anchorMax = rectTransform.anchorMin;
            rectTransform.sizeDelta = new Vector2(s.rect.width / pixelsPerUnit, s.rect.height / pixelsPerUnit);
            SetVerticesDirty();
        }

        float ILayoutElement.preferredWidth
        {
            get { return overrideSprite == null ? 0f : overrideSprite.rect.width / pixelsPerUnit; }
        }

        float ILayoutElement.preferredHeight
        {
            get { return overrideSprite == null ? 0f : overrideSprite.rect.height / pixelsPerUnit; }
        }
    }

    /// <summary>
    /// Also drawn as Graphic's plain quad; the texture does not change the mesh.
    /// </summary>
    public class RawImage : MaskableGraphic
    {
        [SerializeField]
        private Texture m_Texture;

        public Texture texture
        {
            get { return m_Texture; }
            set
            {
                if (m_Texture != value)
                {
                    m_Texture = value;
                    SetVerticesDirty();
                }
            }
        }
    }

    public class Text : MaskableGraphic, ILayoutElement
    {
        [SerializeField]
        private string m_Text = string.Empty;
        [SerializeField]
        private Font m_Font;
        [SerializeField]
        private int m_FontSize = 14;

        protected bool m_DisableFontTextureRebuiltCallback = false;

        private TextGenerator m_TextCache;
        private TextGenerator m_TextCacheForLayout;

        public virtual string text
        {
            get { return m_Text; }
            set
            {
                string v = value ?? string.Empty;
                if (m_Text != v)
                {
                    m_Text = v;
                    SetVerticesDirty();
                }
            }
        }

        public Font font
        {
            get { return m_Font; }
            set
            {
                if (m_Font != value)
                {
                    m_Font = value;
                    SetVerticesDirty();
                }
            }
        }

        public int fontSize
        {
            get { return m_FontSize; }
            set
            {
                if (m_FontSize != value)
                {
                    m_FontSize = value;
                    SetVerticesDirty();
                }
            }
        }

        public TextAnchor alignment { get; set; } = TextAnchor.UpperLeft;

        public float lineSpacing { get; set; } = 1f;

        public bool resizeTextForBestFit { get; set; }

        public TextGenerator cachedTextGenerator
        {
            get { return m_TextCache ?? (m_TextCache = new TextGenerator()); }
        }

        private TextGenerator cachedTextGeneratorForLayout
        {
            get { return m_TextCacheForLayout ?? (m_TextCacheForLayout = new TextGenerator()); }
        }

        public float pixelsPerUnit
        {
            get
            {
                Canvas c = canvas;
                return c == null ? 1f : c.scaleFactor;
            }
        }

        public TextGenerationSettings GetGenerationSettings(Vector2 extents)
        {
            TextGenerationSettings settings = new TextGenerationSettings();
            settings.generationExtents = extents;
            settings.fontSize = fontSize;
            settings.scaleFactor = pixelsPerUnit;
            settings.textAnchor = alignment;
            settings.color = color;
            settings.pivot = rectTransform == null ? new Vector2(0.5f, 0.5f) : rectTransform.pivot;
            settings.lineSpacing = lineSpacing;
            return settings;
        }

        public static Vector2 GetTextAnchorPivot(TextAnchor anchor)
        {
            int i = (int)anchor;
            return new Vector2((i % 3) * 0.5f, 1f - (i / 3) * 0.5f);
        }

        protected override void OnPopulateMesh(VertexHelper toFill)
        {
            toFill.Clear();
            if (font == null)
            {
                return;
            }
            m_DisableFontTextureRebuiltCallback = true;
            cachedTextGenerator.Populate(text, GetGenerationSettings(rectTransform.rect.size));
            IList<UIVertex> verts = cachedTextGenerator.verts;
            UIVertex[] quad = new UIVertex[4];
            // The generator's vertices are copied as they come; Unity also scales them by 1 over
            // pixelsPerUnit.
            for (int i = 0; i + 3 < verts.Count; i += 4)
            {
                for (int k = 0; k < 4; k++)
                {
                    quad[k] = verts[i + k];
                }
                toFill.AddUIVertexQuad(quad);
            }
            m_DisableFontTextureRebuiltCallback = false;
        }

        public virtual float preferredWidth
        {
            get { return cachedTextGeneratorForLayout.GetPreferredWidth(m_Text, GetGenerationSettings(Vector2.zero)) / pixelsPerUnit; }
        }

        float ILayoutElement.preferredHeight
        {
            get { return cachedTextGeneratorForLayout.GetPreferredHeight(m_Text, GetGenerationSettings(Vector2.zero)) / pixelsPerUnit; }
        }
    }

    public abstract class BaseMeshEffect : UIBehaviour, IMeshModifier
    {
        private Graphic m_Graphic;

        protected Graphic graphic
        {
            get
            {
                if (m_Graphic == null)
                {
                    m_Graphic = GetComponent<Graphic>();
                }
                return m_Graphic;
            }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            if (graphic != null)
            {
                graphic.SetVerticesDirty();
            }
        }

        protected override void OnDisable()
        {
            if (graphic != null)
            {
                graphic.SetVerticesDirty();
            }
            base.OnDisable();
        }

        public abstract void ModifyMesh(VertexHelper vh);
    }

    // Adds a copy of every triangle behind the original, moved by one pixel right and down and tinted with effectColor.
    public class Shadow : BaseMeshEffect
    {
        /// <summary>
        /// There is no effectDistance or useGraphicAlpha: the offset is fixed at Unity's default of
        /// one pixel right and down, and alpha always follows the graphic's.
        /// </summary>
        [SerializeField]
        private Color m_EffectColor = new Color(0f, 0f, 0f, 0.5f);

        public Color effectColor
        {
            get { return m_EffectColor; }
            set
            {
                m_EffectColor = value;
                if (graphic != null)
                {
                    graphic.SetVerticesDirty();
                }
            }
        }

        internal static List<UIVertex> Offset(List<UIVertex> verts, Color32 color, float x, float y)
        {
            List<UIVertex> shadow = new List<UIVertex>(verts.Count);
            foreach (UIVertex source in verts)
            {
                UIVertex v = source;
                v.position = new Vector3(v.position.x + x, v.position.y + y, v.position.z);
                Color32 c = color;
                c.a = (byte)(c.a * source.color.a / 255);
                v.color = c;
                shadow.Add(v);
            }
            return shadow;
        }

        public override void ModifyMesh(VertexHelper vh)
        {
            if (!IsActive())
            {
                return;
            }
            List<UIVertex> verts = new List<UIVertex>();
            vh.GetUIVertexStream(verts);
            List<UIVertex> result = Offset(verts, effectColor, 1f, -1f);
            result.AddRange(verts);
            vh.Clear();
            vh.AddUIVertexTriangleStream(result);
        }
    }

    // Four shadows, one towards each corner.
    public class Outline : Shadow
    {
        public override void ModifyMesh(VertexHelper vh)
        {
            if (!IsActive())
            {
                return;
            }
            List<UIVertex> verts = new List<UIVertex>();
            vh.GetUIVertexStream(verts);
            List<UIVertex> result = new List<UIVertex>();
            result.AddRange(Offset(verts, effectColor, 1f, 1f));
            result.AddRange(Offset(verts, effectColor, 1f, -1f));
            result.AddRange(Offset(verts, effectColor, -1f, 1f));
            result.AddRange(Offset(verts, effectColor, -1f, -1f));
            result.AddRange(verts);
            vh.Clear();
            vh.AddUIVertexTriangleStream(result);
        }
    }

    /// <summary>
    /// Clips nothing here, unlike Unity, where it cuts its children's graphics to its rectangle.
    /// </summary>
    [RequireComponent(typeof(RectTransform))]
    public class RectMask2D : UIBehaviour
    {
    }
}
