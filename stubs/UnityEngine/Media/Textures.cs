// Stand-in for the Unity engine: textures, sprites, materials, shaders and fonts as plain holders of their values.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public enum TextureFormat
    {
        Alpha8 = 1,
        ARGB4444 = 2,
        RGB24 = 3,
        RGBA32 = 4,
        ARGB32 = 5,
        RGB565 = 7,
        ETC_RGB4 = 34
    }

    public enum FilterMode
    {
        Point = 0,
        Bilinear = 1,
        Trilinear = 2
    }

    public enum TextureWrapMode
    {
        Repeat = 0,
        Clamp = 1
    }

    public class Texture : Object
    {
        internal int m_Width;
        internal int m_Height;

        public virtual int width
        {
            get { return m_Width; }
            set { m_Width = value; }
        }

        public virtual int height
        {
            get { return m_Height; }
            set { m_Height = value; }
        }

        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;

        public TextureWrapMode wrapMode { get; set; }

        public int anisoLevel { get; set; } = 1;
    }

    // Pixels are kept as Color32 values; encoding gives the raw pixels, not an image file format.
    public sealed class Texture2D : Texture
    {
        private Color32[] m_Pixels;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true)
        {
        }

        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            m_Width = width;
            m_Height = height;
            this.format = format;
            m_Pixels = new Color32[Math.Max(0, width * height)];
        }

        public TextureFormat format { get; private set; }

        public Color32[] GetPixels32()
        {
            return (Color32[])m_Pixels.Clone();
        }

        public void SetPixels32(Color32[] colors)
        {
            if (colors == null || colors.Length != m_Pixels.Length)
            {
                throw new UnityException("Texture2D.SetPixels32: size of data to be filled was larger than the texture.");
            }
            Array.Copy(colors, m_Pixels, colors.Length);
        }

        public Color[] GetPixels()
        {
            Color[] result = new Color[m_Pixels.Length];
            for (int i = 0; i < result.Length; i++)
            {
                result[i] = m_Pixels[i];
            }
            return result;
        }

        public void SetPixels(Color[] colors)
        {
            Color32[] c32 = new Color32[colors.Length];
            for (int i = 0; i < colors.Length; i++)
            {
                c32[i] = colors[i];
            }
            SetPixels32(c32);
        }

        public Color GetPixel(int x, int y)
        {
            if (m_Pixels.Length == 0)
            {
                return Color.clear;
            }
            x = Mathf.Clamp(x, 0, m_Width - 1);
            y = Mathf.Clamp(y, 0, m_Height - 1);
            return m_Pixels[y * m_Width + x];
        }

        public void SetPixel(int x, int y, Color color)
        {
            if (x >= 0 && y >= 0 && x < m_Width && y < m_Height)
            {
                m_Pixels[y * m_Width + x] = color;
            }
        }

        public void Apply()
        {
        }

        public void Apply(bool updateMipmaps)
        {
        }

        public bool Resize(int width, int height)
        {
            m_Width = width;
            m_Height = height;
            m_Pixels = new Color32[width * height];
            return true;
        }

        // Copies from the active render texture; the stand-in renders nothing, so the pixels read are clear.
        public void ReadPixels(Rect source, int destX, int destY)
        {
            for (int y = 0; y < (int)source.height; y++)
            {
                for (int x = 0; x < (int)source.width; x++)
                {
                    SetPixel(destX + x, destY + y, Color.clear);
                }
            }
        }

        // Lays the textures out in one row per shelf, returning each one's rectangle in UV space.
        public Rect[] PackTextures(Texture2D[] textures, int padding, int maximumAtlasSize)
        {
            Rect[] rects = new Rect[textures.Length];
            int x = 0, y = 0, shelf = 0, width = 0;
            List<int[]> places = new List<int[]>();
            foreach (Texture2D t in textures)
            {
                if (x > 0 && x + t.width > maximumAtlasSize)
                {
                    x = 0;
                    y += shelf + padding;
                    shelf = 0;
                }
                places.Add(new[] { x, y });
                x += t.width + padding;
                shelf = Math.Max(shelf, t.height);
                width = Math.Max(width, x - padding);
            }
            int height = y + shelf;
            Resize(Math.Max(1, width), Math.Max(1, height));
            for (int i = 0; i < textures.Length; i++)
            {
                Texture2D t = textures[i];
                for (int ty = 0; ty < t.height; ty++)
                {
                    for (int tx = 0; tx < t.width; tx++)
                    {
                        SetPixel(places[i][0] + tx, places[i][1] + ty, t.GetPixel(tx, ty));
                    }
                }
                rects[i] = new Rect((float)places[i][0] / m_Width, (float)places[i][1] / m_Height, (float)t.width / m_Width, (float)t.height / m_Height);
            }
            return rects;
        }

        public byte[] EncodeToPNG()
        {
            return Encode();
        }

        public byte[] EncodeToJPG()
        {
            return Encode();
        }

        public byte[] EncodeToJPG(int quality)
        {
            return Encode();
        }

        private byte[] Encode()
        {
            byte[] data = new byte[8 + m_Pixels.Length * 4];
            BitConverter.GetBytes(m_Width).CopyTo(data, 0);
            BitConverter.GetBytes(m_Height).CopyTo(data, 4);
            for (int i = 0; i < m_Pixels.Length; i++)
            {
                data[8 + i * 4] = m_Pixels[i].r;
                data[9 + i * 4] = m_Pixels[i].g;
                data[10 + i * 4] = m_Pixels[i].b;
                data[11 + i * 4] = m_Pixels[i].a;
            }
            return data;
        }

        // Reads back what Encode wrote; other data (real image files) leaves the texture as it is and answers false.
        public bool LoadImage(byte[] data)
        {
            if (data == null || data.Length < 8)
            {
                return false;
            }
            int w = BitConverter.ToInt32(data, 0);
            int h = BitConverter.ToInt32(data, 4);
            if (w <= 0 || h <= 0 || data.Length != 8 + w * h * 4)
            {
                return false;
            }
            Resize(w, h);
            for (int i = 0; i < m_Pixels.Length; i++)
            {
                m_Pixels[i] = new Color32(data[8 + i * 4], data[9 + i * 4], data[10 + i * 4], data[11 + i * 4]);
            }
            return true;
        }

        public static Texture2D whiteTexture
        {
            get
            {
                Texture2D t = new Texture2D(4, 4);
                Color32[] white = new Color32[16];
                for (int i = 0; i < white.Length; i++)
                {
                    white[i] = new Color32(255, 255, 255, 255);
                }
                t.SetPixels32(white);
                return t;
            }
        }
    }

    public sealed class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth)
        {
            m_Width = width;
            m_Height = height;
            this.depth = depth;
        }

        public int depth { get; set; }

        public static RenderTexture active { get; set; }

        public bool Create()
        {
            return true;
        }

        public void Release()
        {
        }
    }

    public sealed class Sprite : Object
    {
        private Texture2D m_Texture;
        private Rect m_Rect;
        private Vector2 m_Pivot;

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return Create(texture, rect, pivot, 100f);
        }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            Sprite s = new Sprite();
            s.m_Texture = texture;
            s.m_Rect = rect;
            s.m_Pivot = pivot;
            s.pixelsPerUnit = pixelsPerUnit;
            return s;
        }

        public Texture2D texture
        {
            get { return m_Texture; }
        }

        public Texture2D associatedAlphaSplitTexture
        {
            get { return null; }
        }

        public Rect rect
        {
            get { return m_Rect; }
        }

        public Rect textureRect
        {
            get { return m_Rect; }
        }

        public Vector2 pivot
        {
            get { return m_Pivot; }
        }

        public float pixelsPerUnit { get; private set; } = 100f;

        public Vector4 border
        {
            get { return Vector4.zero; }
        }

        public Bounds bounds
        {
            get { return new Bounds(Vector3.zero, new Vector3(m_Rect.width / pixelsPerUnit, m_Rect.height / pixelsPerUnit, 0f)); }
        }
    }

    public sealed class Shader : Object
    {
        private static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();

        // Every shader name is known; the same name gives the same shader.
        public static Shader Find(string name)
        {
            Shader shader;
            if (!s_Shaders.TryGetValue(name, out shader))
            {
                shader = new Shader();
                shader.name = name;
                s_Shaders[name] = shader;
            }
            return shader;
        }

        public static int PropertyToID(string name)
        {
            return name.GetHashCode();
        }
    }

    public class Material : Object
    {
        private readonly Dictionary<string, object> m_Properties = new Dictionary<string, object>();

        public Material(Shader shader)
        {
            this.shader = shader;
            name = shader == null ? string.Empty : shader.name;
        }

        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            renderQueue = source.renderQueue;
            foreach (KeyValuePair<string, object> p in source.m_Properties)
            {
                m_Properties[p.Key] = p.Value;
            }
        }

        public Shader shader { get; set; }

        public int renderQueue { get; set; } = 2000;

        public Texture mainTexture
        {
            get { return GetTexture("_MainTex"); }
            set { SetTexture("_MainTex", value); }
        }

        public Color color
        {
            get { return GetColor("_Color"); }
            set { SetColor("_Color", value); }
        }

        public bool HasProperty(string name)
        {
            return m_Properties.ContainsKey(name);
        }

        private T Get<T>(string name, T fallback)
        {
            object value;
            return m_Properties.TryGetValue(name, out value) && value is T ? (T)value : fallback;
        }

        public void SetFloat(string name, float value) { m_Properties[name] = value; }
        public float GetFloat(string name) { return Get(name, 0f); }
        public void SetInt(string name, int value) { m_Properties[name] = (float)value; }
        public int GetInt(string name) { return (int)Get(name, 0f); }
        public void SetVector(string name, Vector4 value) { m_Properties[name] = value; }
        public Vector4 GetVector(string name) { return Get(name, Vector4.zero); }
        public void SetColor(string name, Color value) { m_Properties[name] = value; }
        public Color GetColor(string name) { return Get(name, Color.white); }
        public void SetTexture(string name, Texture value) { m_Properties[name] = value; }
        public Texture GetTexture(string name) { return Get<Texture>(name, null); }

        public void EnableKeyword(string keyword)
        {
            m_Properties["keyword:" + keyword] = true;
        }

        public void DisableKeyword(string keyword)
        {
            m_Properties.Remove("keyword:" + keyword);
        }
    }

    public enum FontStyle
    {
        Normal = 0,
        Bold = 1,
        Italic = 2,
        BoldAndItalic = 3
    }

    public sealed class Font : Object
    {
        public Font()
        {
        }

        public Font(string name)
        {
            this.name = name;
        }

        public Material material { get; set; }

        public int fontSize { get; set; }

        public bool dynamic
        {
            get { return true; }
        }

        public static event Action<Font> textureRebuilt;

        public static Font CreateDynamicFontFromOSFont(string fontname, int size)
        {
            Font f = new Font(fontname);
            f.fontSize = size;
            return f;
        }

        public void RequestCharactersInTexture(string characters)
        {
        }

        public void RequestCharactersInTexture(string characters, int size)
        {
        }

        public void RequestCharactersInTexture(string characters, int size, FontStyle style)
        {
        }
    }

    public class TextAsset : Object
    {
        private readonly byte[] m_Bytes;

        public TextAsset()
        {
            m_Bytes = new byte[0];
        }

        public TextAsset(string text)
        {
            m_Bytes = Encoding.UTF8.GetBytes(text ?? string.Empty);
        }

        internal TextAsset(byte[] bytes)
        {
            m_Bytes = bytes;
        }

        public byte[] bytes
        {
            get { return m_Bytes; }
        }

        // The file's text; a UTF-8 byte order mark is dropped.
        public string text
        {
            get
            {
                int start = m_Bytes.Length >= 3 && m_Bytes[0] == 0xEF && m_Bytes[1] == 0xBB && m_Bytes[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(m_Bytes, start, m_Bytes.Length - start);
            }
        }

        public override string ToString()
        {
            return text;
        }
    }
}
