// Stand-in for the Unity engine: textures, sprites, materials, shaders, fonts and text assets as plain holders of their values.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public enum TextureFormat
    {
        RGB24 = 3,
        RGBA32 = 4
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
    }

    // Pixels are kept as Color32 values; encoding gives the size and the raw pixels, not an image file format.
    public sealed class Texture2D : Texture
    {
        private Color32[] m_Pixels;
        private readonly TextureFormat m_Format;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true)
        {
        }

        /// <summary>
        /// Both the mipChain argument and the stored format are ignored here: pixels are always
        /// kept as one level of Color32, while Unity builds mipmaps when mipChain is true and
        /// stores the pixels in the given format.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            m_Width = width;
            m_Height = height;
            m_Format = format;
            m_Pixels = new Color32[Math.Max(0, width * height)];
        }

        // Takes the size from a PNG (IHDR) or JPEG (SOF) header; the pixels stay blank, as nothing is drawn.
        public bool LoadImage(byte[] data)
        {
            if (data == null || data.Length < 24)
            {
                return false;
            }
            if (data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
            {
                Resize((data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19], (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23]);
                return true;
            }
            for (int i = 2; data[0] == 0xFF && data[1] == 0xD8 && i + 8 < data.Length; i += 2 + ((data[i + 2] << 8) | data[i + 3]))
            {
                if (data[i] == 0xFF && data[i + 1] >= 0xC0 && data[i + 1] <= 0xC3)
                {
                    Resize((data[i + 7] << 8) | data[i + 8], (data[i + 5] << 8) | data[i + 6]);
                    return true;
                }
            }
            return false;
        }

        private void Resize(int width, int height)
        {
            m_Width = width;
            m_Height = height;
            m_Pixels = new Color32[Math.Max(0, width * height)];
        }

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

        private Color32 GetPixel(int x, int y)
        {
            return m_Pixels.Length == 0 ? new Color32() : m_Pixels[Mathf.Clamp(y, 0, m_Height - 1) * m_Width + Mathf.Clamp(x, 0, m_Width - 1)];
        }

        private void SetPixel(int x, int y, Color32 color)
        {
            if (x >= 0 && y >= 0 && x < m_Width && y < m_Height)
            {
                m_Pixels[y * m_Width + x] = color;
            }
        }

        /// <summary>
        /// The body is empty. In Unity, Apply uploads the changed pixels to the GPU.
        /// </summary>
        public void Apply()
        {
        }

        // Copies from the active render texture; the stand-in renders nothing, so the pixels read are clear.
        public void ReadPixels(Rect source, int destX, int destY)
        {
            for (int y = 0; y < (int)source.height; y++)
            {
                for (int x = 0; x < (int)source.width; x++)
                {
                    SetPixel(destX + x, destY + y, new Color32());
                }
            }
        }

        // Lays the textures out in shelves, left to right, and gives each one's rectangle in UV space.
        public Rect[] PackTextures(Texture2D[] textures, int padding, int maximumAtlasSize)
        {
            // Here a row that runs past maximumAtlasSize starts a new row, and the atlas may grow
            // taller than that size. Unity scales the textures down so that the atlas fits.
            Rect[] rects = new Rect[textures.Length];
            int x = 0, y = 0, shelf = 0, width = 0;
            int[][] places = new int[textures.Length][];
            for (int i = 0; i < textures.Length; i++)
            {
                Texture2D t = textures[i];
                if (x > 0 && x + t.width > maximumAtlasSize)
                {
                    x = 0;
                    y += shelf + padding;
                    shelf = 0;
                }
                places[i] = new[] { x, y };
                x += t.width + padding;
                shelf = Math.Max(shelf, t.height);
                width = Math.Max(width, x - padding);
            }
            m_Width = Math.Max(1, width);
            m_Height = Math.Max(1, y + shelf);
            m_Pixels = new Color32[m_Width * m_Height];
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

        public byte[] EncodeToJPG()
        {
            // The first 8 bytes are the width and height as BitConverter ints, followed by 4 bytes
            // per pixel in r, g, b, a order. Unity gives a JPEG file instead.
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
    }

    public sealed class RenderTexture : Texture
    {
        private readonly int m_Depth;

        public RenderTexture(int width, int height, int depth)
        {
            m_Width = width;
            m_Height = height;
            m_Depth = depth;
        }

        public static RenderTexture active { get; set; }
    }

    public sealed class Sprite : Object
    {
        private Texture2D m_Texture;
        private Rect m_Rect;
        private Vector2 m_Pivot;

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            Sprite s = new Sprite();
            s.m_Texture = texture;
            s.m_Rect = rect;
            s.m_Pivot = pivot;
            return s;
        }

        public Texture2D texture
        {
            get { return m_Texture; }
        }

        public Texture2D associatedAlphaSplitTexture
        {
            // This is always null, where Unity gives the sprite's alpha texture when it has one.
            get { return null; }
        }

        public Rect rect
        {
            get { return m_Rect; }
        }
    }

    public sealed class Shader : Object
    {
        private static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();

        // Every shader name is known; the same name gives the same shader.
        public static Shader Find(string name)
        {
            // Unity's Shader.Find gives null for a name it has no shader for.
            Shader shader;
            if (!s_Shaders.TryGetValue(name, out shader))
            {
                shader = new Shader();
                shader.name = name;
                s_Shaders[name] = shader;
            }
            return shader;
        }
    }

    public class Material : Object
    {
        private readonly Shader m_Shader;
        private readonly Dictionary<string, object> m_Properties = new Dictionary<string, object>();

        public Material(Shader shader)
        {
            m_Shader = shader;
            name = shader == null ? string.Empty : shader.name;
        }

        /// <summary>
        /// The queue starts at 2000 whatever the shader, where Unity takes the queue from the
        /// material's shader.
        /// </summary>
        public int renderQueue { get; set; } = 2000;

        public Texture mainTexture
        {
            get
            {
                object value;
                return m_Properties.TryGetValue("_MainTex", out value) ? (Texture)value : null;
            }
            set { m_Properties["_MainTex"] = value; }
        }

        public void SetFloat(string name, float value)
        {
            m_Properties[name] = value;
        }

        public void SetVector(string name, Vector4 value)
        {
            m_Properties[name] = value;
        }
    }

    public sealed class Font : Object
    {
    }

    public class TextAsset : Object
    {
        private readonly byte[] m_Bytes;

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
