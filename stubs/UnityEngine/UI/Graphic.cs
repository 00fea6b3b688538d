// Stand-in for the Unity engine: uGUI graphics (Graphic, MaskableGraphic, Image, RawImage, Text), the vertex helper and mesh
// effects. A dirty graphic rebuilds its vertices when the canvases update (after LateUpdate): OnPopulateMesh, then each
// IMeshModifier on the object.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public interface IMeshModifier
    {
        void ModifyMesh(VertexHelper verts);
    }

    public interface ICanvasElement
    {
        Transform transform { get; }

        bool IsDestroyed();
    }

    public interface ILayoutElement
    {
        float minWidth { get; }
        float preferredWidth { get; }
        float flexibleWidth { get; }
        float minHeight { get; }
        float preferredHeight { get; }
        float flexibleHeight { get; }
        int layoutPriority { get; }

        void CalculateLayoutInputHorizontal();

        void CalculateLayoutInputVertical();
    }

    public class VertexHelper : IDisposable
    {
        private readonly List<UIVertex> m_Verts = new List<UIVertex>();
        private readonly List<int> m_Indices = new List<int>();

        public VertexHelper()
        {
        }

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

        public void Dispose()
        {
            Clear();
        }

        public void PopulateUIVertex(ref UIVertex vertex, int i)
        {
            vertex = m_Verts[i];
        }

        public void SetUIVertex(UIVertex vertex, int i)
        {
            m_Verts[i] = vertex;
        }

        public void AddVert(Vector3 position, Color32 color, Vector2 uv0, Vector2 uv1, Vector3 normal, Vector4 tangent)
        {
            UIVertex v = new UIVertex();
            v.position = position;
            v.color = color;
            v.uv0 = uv0;
            v.uv1 = uv1;
            v.normal = normal;
            v.tangent = tangent;
            m_Verts.Add(v);
        }

        public void AddVert(Vector3 position, Color32 color, Vector2 uv0)
        {
            AddVert(position, color, uv0, Vector2.zero, Vector3.back, new Vector4(1f, 0f, 0f, -1f));
        }

        public void AddVert(UIVertex v)
        {
            m_Verts.Add(v);
        }

        public void AddTriangle(int idx0, int idx1, int idx2)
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

        public void AddUIVertexStream(List<UIVertex> verts, List<int> indices)
        {
            if (verts != null)
            {
                m_Verts.AddRange(verts);
            }
            if (indices != null)
            {
                m_Indices.AddRange(indices);
            }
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
    public abstract class Graphic : UIBehaviour, ICanvasElement
    {
        private static readonly List<Graphic> s_Dirty = new List<Graphic>();
        private static Material s_DefaultMaterial;

        [SerializeField]
        protected Material m_Material;
        [SerializeField]
        private Color m_Color = Color.white;
        [SerializeField]
        private bool m_RaycastTarget = true;

        private bool m_VertsDirty;
        private CanvasRenderer m_CanvasRenderer;
        private readonly VertexHelper m_VertexHelper = new VertexHelper();

        static Graphic()
        {
            Canvas.willRenderCanvases += RebuildDirty;
        }

        // The vertices of the last rebuild, as a triangle list.
        internal readonly List<UIVertex> m_Mesh = new List<UIVertex>();

        public static Material defaultGraphicMaterial
        {
            get
            {
                if (s_DefaultMaterial == null)
                {
                    s_DefaultMaterial = new Material(Shader.Find("UI/Default"));
                }
                return s_DefaultMaterial;
            }
        }

        public virtual Material defaultMaterial
        {
            get { return defaultGraphicMaterial; }
        }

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
            get { return m_Material != null ? m_Material : defaultMaterial; }
            set
            {
                if (m_Material != value)
                {
                    m_Material = value;
                    SetMaterialDirty();
                }
            }
        }

        public virtual Material materialForRendering
        {
            get { return material; }
        }

        public virtual Texture mainTexture
        {
            get { return null; }
        }

        public int depth
        {
            get
            {
                int d = 0;
                for (Transform t = transform; t != null; t = t.parent)
                {
                    d = d * 31 + t.GetSiblingIndex();
                }
                return d;
            }
        }

        public RectTransform rectTransform
        {
            get { return transform as RectTransform; }
        }

        public Canvas canvas
        {
            get { return GetComponentInParent<Canvas>(); }
        }

        public CanvasRenderer canvasRenderer
        {
            get
            {
                if (m_CanvasRenderer == null)
                {
                    m_CanvasRenderer = GetComponent<CanvasRenderer>() ?? gameObject.AddComponent<CanvasRenderer>();
                }
                return m_CanvasRenderer;
            }
        }

        public virtual void SetAllDirty()
        {
            SetLayoutDirty();
            SetVerticesDirty();
            SetMaterialDirty();
        }

        public virtual void SetLayoutDirty()
        {
        }

        public virtual void SetVerticesDirty()
        {
            if (!m_VertsDirty)
            {
                m_VertsDirty = true;
                s_Dirty.Add(this);
            }
        }

        public virtual void SetMaterialDirty()
        {
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            SetAllDirty();
        }

        protected override void OnDisable()
        {
            base.OnDisable();
        }

        public virtual void SetNativeSize()
        {
        }

        public Vector2 PixelAdjustPoint(Vector2 point)
        {
            Canvas c = canvas;
            if (c == null || !c.pixelPerfect)
            {
                return point;
            }
            return RectTransformUtility.PixelAdjustPoint(point, transform, c);
        }

        public Rect GetPixelAdjustedRect()
        {
            return rectTransform == null ? new Rect() : rectTransform.rect;
        }

        public virtual void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha)
        {
            canvasRenderer.SetColor(targetColor);
        }

        public virtual void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            canvasRenderer.SetAlpha(alpha);
        }

        public virtual bool Raycast(Vector2 sp, Camera eventCamera)
        {
            return isActiveAndEnabled;
        }

        public virtual void Rebuild()
        {
            UpdateGeometry();
        }

        protected virtual void UpdateGeometry()
        {
            m_VertexHelper.Clear();
            if (rectTransform != null && rectTransform.rect.width >= 0f && rectTransform.rect.height >= 0f)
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
            m_VertexHelper.GetUIVertexStream(m_Mesh);
        }

        // A plain quad over the rectangle in the graphic's colour.
        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            Rect r = GetPixelAdjustedRect();
            Color32 c = color;
            vh.Clear();
            vh.AddVert(new Vector3(r.xMin, r.yMin), c, new Vector2(0f, 0f));
            vh.AddVert(new Vector3(r.xMin, r.yMax), c, new Vector2(0f, 1f));
            vh.AddVert(new Vector3(r.xMax, r.yMax), c, new Vector2(1f, 1f));
            vh.AddVert(new Vector3(r.xMax, r.yMin), c, new Vector2(1f, 0f));
            vh.AddTriangle(0, 1, 2);
            vh.AddTriangle(2, 3, 0);
        }

        private static void RebuildDirty()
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
                    g.Rebuild();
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
        public bool maskable { get; set; } = true;

        public virtual Material GetModifiedMaterial(Material baseMaterial)
        {
            return baseMaterial;
        }
    }

    public class Image : MaskableGraphic, ILayoutElement
    {
        public enum Type
        {
            Simple = 0,
            Sliced = 1,
            Tiled = 2,
            Filled = 3
        }

        public enum FillMethod
        {
            Horizontal = 0,
            Vertical = 1,
            Radial90 = 2,
            Radial180 = 3,
            Radial360 = 4
        }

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
                    SetAllDirty();
                }
            }
        }

        public Sprite overrideSprite
        {
            get { return m_OverrideSprite == null ? m_Sprite : m_OverrideSprite; }
            set
            {
                m_OverrideSprite = value;
                SetAllDirty();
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

        public FillMethod fillMethod { get; set; } = FillMethod.Radial360;

        public int fillOrigin { get; set; }

        public bool fillClockwise { get; set; } = true;

        public bool fillCenter { get; set; } = true;

        public bool preserveAspect { get; set; }

        public float alphaHitTestMinimumThreshold { get; set; }

        public override Material material
        {
            get { return base.material; }
            set { base.material = value; }
        }

        public override Texture mainTexture
        {
            get { return overrideSprite == null ? null : overrideSprite.texture; }
        }

        public bool hasBorder
        {
            get { return false; }
        }

        public float pixelsPerUnit
        {
            get
            {
                float spritePixelsPerUnit = overrideSprite != null ? overrideSprite.pixelsPerUnit : 100f;
                Canvas c = canvas;
                float reference = 100f;
                if (c != null)
                {
                    CanvasScaler scaler = c.GetComponent<CanvasScaler>();
                    if (scaler != null)
                    {
                        reference = scaler.referencePixelsPerUnit;
                    }
                }
                return spritePixelsPerUnit / reference;
            }
        }

        // The sprite's size in pixels becomes the rectangle's size.
        public override void SetNativeSize()
        {
            Sprite s = overrideSprite;
            if (s == null || rectTransform == null)
            {
                return;
            }
            float w = s.rect.width / pixelsPerUnit;
            float h = s.rect.height / pixelsPerUnit;
            rectTransform.anchorMax = rectTransform.anchorMin;
            rectTransform.sizeDelta = new Vector2(w, h);
            SetAllDirty();
        }

        public virtual void CalculateLayoutInputHorizontal()
        {
        }

        public virtual void CalculateLayoutInputVertical()
        {
        }

        public virtual float minWidth { get { return 0f; } }
        public virtual float preferredWidth { get { return overrideSprite == null ? 0f : overrideSprite.rect.width / pixelsPerUnit; } }
        public virtual float flexibleWidth { get { return -1f; } }
        public virtual float minHeight { get { return 0f; } }
        public virtual float preferredHeight { get { return overrideSprite == null ? 0f : overrideSprite.rect.height / pixelsPerUnit; } }
        public virtual float flexibleHeight { get { return -1f; } }
        public virtual int layoutPriority { get { return 0; } }
    }

    public class RawImage : MaskableGraphic
    {
        [SerializeField]
        private Texture m_Texture;
        [SerializeField]
        private Rect m_UVRect = new Rect(0f, 0f, 1f, 1f);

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

        public Rect uvRect
        {
            get { return m_UVRect; }
            set
            {
                m_UVRect = value;
                SetVerticesDirty();
            }
        }

        public override Texture mainTexture
        {
            get { return m_Texture; }
        }

        public override void SetNativeSize()
        {
            if (m_Texture != null && rectTransform != null)
            {
                rectTransform.anchorMax = rectTransform.anchorMin;
                rectTransform.sizeDelta = new Vector2(m_Texture.width * m_UVRect.width, m_Texture.height * m_UVRect.height);
            }
        }
    }

    public class Text : MaskableGraphic, ILayoutElement
    {
        [SerializeField]
        protected string m_Text = string.Empty;

        protected bool m_DisableFontTextureRebuiltCallback = false;

        private Font m_Font;
        private int m_FontSize = 14;
        private TextGenerator m_TextCache;
        private TextGenerator m_TextCacheForLayout;
        protected static Material s_DefaultText;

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
                    SetLayoutDirty();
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
                    SetAllDirty();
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

        public FontStyle fontStyle { get; set; }

        public TextAnchor alignment { get; set; } = TextAnchor.UpperLeft;

        public bool alignByGeometry { get; set; }

        public float lineSpacing { get; set; } = 1f;

        public bool supportRichText { get; set; } = true;

        public bool resizeTextForBestFit { get; set; }

        public int resizeTextMinSize { get; set; } = 10;

        public int resizeTextMaxSize { get; set; } = 40;

        public HorizontalWrapMode horizontalOverflow { get; set; }

        public VerticalWrapMode verticalOverflow { get; set; }

        public TextGenerator cachedTextGenerator
        {
            get { return m_TextCache ?? (m_TextCache = new TextGenerator()); }
        }

        public TextGenerator cachedTextGeneratorForLayout
        {
            get { return m_TextCacheForLayout ?? (m_TextCacheForLayout = new TextGenerator()); }
        }

        public override Texture mainTexture
        {
            get { return font != null && font.material != null ? font.material.mainTexture : null; }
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
            settings.font = font;
            settings.fontSize = fontSize;
            settings.fontStyle = fontStyle;
            settings.textAnchor = alignment;
            settings.alignByGeometry = alignByGeometry;
            settings.scaleFactor = pixelsPerUnit;
            settings.color = color;
            settings.pivot = rectTransform == null ? new Vector2(0.5f, 0.5f) : rectTransform.pivot;
            settings.richText = supportRichText;
            settings.lineSpacing = lineSpacing;
            settings.resizeTextForBestFit = resizeTextForBestFit;
            settings.resizeTextMinSize = resizeTextMinSize;
            settings.resizeTextMaxSize = resizeTextMaxSize;
            settings.updateBounds = false;
            settings.horizontalOverflow = horizontalOverflow;
            settings.verticalOverflow = verticalOverflow;
            settings.generateOutOfBounds = true;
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
            Vector2 extents = rectTransform == null ? Vector2.zero : rectTransform.rect.size;
            cachedTextGenerator.Populate(text, GetGenerationSettings(extents));
            IList<UIVertex> verts = cachedTextGenerator.verts;
            UIVertex[] quad = new UIVertex[4];
            for (int i = 0; i + 3 < verts.Count; i += 4)
            {
                for (int k = 0; k < 4; k++)
                {
                    quad[k] = verts[i + k];
                }
                toFill.AddUIVertexQuad(quad);
            }
        }

        public virtual void CalculateLayoutInputHorizontal()
        {
        }

        public virtual void CalculateLayoutInputVertical()
        {
        }

        public virtual float minWidth { get { return 0f; } }

        public virtual float preferredWidth
        {
            get { return cachedTextGeneratorForLayout.GetPreferredWidth(m_Text, GetGenerationSettings(Vector2.zero)) / pixelsPerUnit; }
        }

        public virtual float flexibleWidth { get { return -1f; } }

        public virtual float minHeight { get { return 0f; } }

        public virtual float preferredHeight
        {
            get
            {
                Vector2 extents = new Vector2(rectTransform == null ? 0f : rectTransform.rect.size.x, 0f);
                return cachedTextGeneratorForLayout.GetPreferredHeight(m_Text, GetGenerationSettings(extents)) / pixelsPerUnit;
            }
        }

        public virtual float flexibleHeight { get { return -1f; } }

        public virtual int layoutPriority { get { return 0; } }

        public void FontTextureChanged()
        {
            if (!m_DisableFontTextureRebuiltCallback)
            {
                SetVerticesDirty();
            }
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

    // Adds a copy of every triangle behind the original, moved by effectDistance and tinted with effectColor.
    public class Shadow : BaseMeshEffect
    {
        [SerializeField]
        private Color m_EffectColor = new Color(0f, 0f, 0f, 0.5f);
        [SerializeField]
        private Vector2 m_EffectDistance = new Vector2(1f, -1f);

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

        public Vector2 effectDistance
        {
            get { return m_EffectDistance; }
            set
            {
                m_EffectDistance = value;
                if (graphic != null)
                {
                    graphic.SetVerticesDirty();
                }
            }
        }

        public bool useGraphicAlpha { get; set; } = true;

        protected void ApplyShadow(List<UIVertex> verts, Color32 color, float x, float y)
        {
            int count = verts.Count;
            List<UIVertex> shadow = new List<UIVertex>(count);
            for (int i = 0; i < count; i++)
            {
                UIVertex v = verts[i];
                v.position = new Vector3(v.position.x + x, v.position.y + y, v.position.z);
                Color32 c = color;
                if (useGraphicAlpha)
                {
                    c.a = (byte)(c.a * verts[i].color.a / 255);
                }
                v.color = c;
                shadow.Add(v);
            }
            verts.InsertRange(0, shadow);
        }

        public override void ModifyMesh(VertexHelper vh)
        {
            if (!IsActive())
            {
                return;
            }
            List<UIVertex> verts = new List<UIVertex>();
            vh.GetUIVertexStream(verts);
            ApplyShadow(verts, effectColor, effectDistance.x, effectDistance.y);
            vh.Clear();
            vh.AddUIVertexTriangleStream(verts);
        }
    }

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
            List<UIVertex> original = new List<UIVertex>(verts);
            List<UIVertex> result = new List<UIVertex>();
            float[][] offsets = { new[] { 1f, 1f }, new[] { 1f, -1f }, new[] { -1f, 1f }, new[] { -1f, -1f } };
            foreach (float[] o in offsets)
            {
                List<UIVertex> copy = new List<UIVertex>(original);
                ApplyShadow(copy, effectColor, effectDistance.x * o[0], effectDistance.y * o[1]);
                result.AddRange(copy.GetRange(0, original.Count));
            }
            result.AddRange(original);
            vh.Clear();
            vh.AddUIVertexTriangleStream(result);
        }
    }

    public class PositionAsUV1 : BaseMeshEffect
    {
        public override void ModifyMesh(VertexHelper vh)
        {
            UIVertex v = new UIVertex();
            for (int i = 0; i < vh.currentVertCount; i++)
            {
                vh.PopulateUIVertex(ref v, i);
                v.uv1 = new Vector2(v.position.x, v.position.y);
                vh.SetUIVertex(v, i);
            }
        }
    }

    [RequireComponent(typeof(RectTransform))]
    public class Mask : UIBehaviour
    {
        public bool showMaskGraphic { get; set; } = true;

        public RectTransform rectTransform
        {
            get { return transform as RectTransform; }
        }
    }

    [RequireComponent(typeof(RectTransform))]
    public class RectMask2D : UIBehaviour
    {
        public RectTransform rectTransform
        {
            get { return transform as RectTransform; }
        }
    }
}
