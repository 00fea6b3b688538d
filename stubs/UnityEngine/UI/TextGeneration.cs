// Stand-in for the Unity engine: text layout values (TextAnchor, TextGenerationSettings, UIVertex) and a TextGenerator with
// plain fixed metrics: a CJK character is fontSize wide, any other character half of it, a line is fontSize * lineSpacing high.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TextAnchor
    {
        UpperLeft = 0,
        UpperCenter = 1,
        UpperRight = 2,
        MiddleLeft = 3,
        MiddleCenter = 4,
        MiddleRight = 5,
        LowerLeft = 6,
        LowerCenter = 7,
        LowerRight = 8
    }

    public enum HorizontalWrapMode
    {
        Wrap = 0,
        Overflow = 1
    }

    public enum VerticalWrapMode
    {
        Truncate = 0,
        Overflow = 1
    }

    public struct UIVertex
    {
        public Vector3 position;
        public Vector3 normal;
        public Vector4 tangent;
        public Color32 color;
        public Vector2 uv0;
        public Vector2 uv1;
        public Vector2 uv2;
        public Vector2 uv3;

        public static UIVertex simpleVert
        {
            get
            {
                UIVertex v = new UIVertex();
                v.normal = Vector3.back;
                v.tangent = new Vector4(1f, 0f, 0f, -1f);
                v.color = new Color32(255, 255, 255, 255);
                return v;
            }
        }
    }

    public struct TextGenerationSettings
    {
        public Font font;
        public Color color;
        public int fontSize;
        public float lineSpacing;
        public bool richText;
        public float scaleFactor;
        public FontStyle fontStyle;
        public TextAnchor textAnchor;
        public bool alignByGeometry;
        public bool resizeTextForBestFit;
        public int resizeTextMinSize;
        public int resizeTextMaxSize;
        public bool updateBounds;
        public VerticalWrapMode verticalOverflow;
        public HorizontalWrapMode horizontalOverflow;
        public Vector2 generationExtents;
        public Vector2 pivot;
        public bool generateOutOfBounds;
    }

    public struct UICharInfo
    {
        public Vector2 cursorPos;
        public float charWidth;
    }

    public struct UILineInfo
    {
        public int startCharIdx;
        public int height;
        public float topY;
    }

    public sealed class TextGenerator
    {
        private readonly List<UIVertex> m_Verts = new List<UIVertex>();
        private readonly List<UICharInfo> m_Chars = new List<UICharInfo>();
        private readonly List<UILineInfo> m_Lines = new List<UILineInfo>();
        private Rect m_Extents;

        public TextGenerator()
        {
        }

        public TextGenerator(int initialCapacity)
        {
        }

        public IList<UIVertex> verts
        {
            get { return m_Verts; }
        }

        public IList<UICharInfo> characters
        {
            get { return m_Chars; }
        }

        public IList<UILineInfo> lines
        {
            get { return m_Lines; }
        }

        public int vertexCount
        {
            get { return m_Verts.Count; }
        }

        public int characterCount
        {
            get { return m_Chars.Count; }
        }

        public int characterCountVisible
        {
            get { return Math.Max(0, m_Chars.Count - 1); }
        }

        public int lineCount
        {
            get { return m_Lines.Count; }
        }

        public Rect rectExtents
        {
            get { return m_Extents; }
        }

        public int fontSizeUsedForBestFit { get; private set; }

        internal static float CharWidth(char c, int fontSize)
        {
            return c >= 0x2E80 ? fontSize : fontSize * 0.5f;
        }

        private static int Size(TextGenerationSettings settings)
        {
            return settings.fontSize > 0 ? settings.fontSize : 14;
        }

        private static float LineHeight(TextGenerationSettings settings)
        {
            return Size(settings) * (settings.lineSpacing > 0f ? settings.lineSpacing : 1f);
        }

        private static List<string> Lines(string str, TextGenerationSettings settings)
        {
            int size = Size(settings);
            List<string> result = new List<string>();
            float limit = settings.horizontalOverflow == HorizontalWrapMode.Wrap && settings.generationExtents.x > 0f ? settings.generationExtents.x : float.MaxValue;
            foreach (string raw in (str ?? string.Empty).Split('\n'))
            {
                string line = string.Empty;
                float width = 0f;
                foreach (char c in raw)
                {
                    float w = CharWidth(c, size);
                    if (width + w > limit && line.Length > 0)
                    {
                        result.Add(line);
                        line = string.Empty;
                        width = 0f;
                    }
                    line += c;
                    width += w;
                }
                result.Add(line);
            }
            return result;
        }

        public float GetPreferredWidth(string str, TextGenerationSettings settings)
        {
            settings.horizontalOverflow = HorizontalWrapMode.Overflow;
            float max = 0f;
            foreach (string line in Lines(str, settings))
            {
                float w = 0f;
                foreach (char c in line)
                {
                    w += CharWidth(c, Size(settings));
                }
                max = Math.Max(max, w);
            }
            return max;
        }

        public float GetPreferredHeight(string str, TextGenerationSettings settings)
        {
            return Lines(str, settings).Count * LineHeight(settings);
        }

        // One quad per character, then the closing quad that ends the text, placed by the anchor inside the extents.
        public bool Populate(string str, TextGenerationSettings settings)
        {
            m_Verts.Clear();
            m_Chars.Clear();
            m_Lines.Clear();
            int size = Size(settings);
            fontSizeUsedForBestFit = size;
            float lineHeight = LineHeight(settings);
            List<string> lines = Lines(str, settings);
            Vector2 extents = settings.generationExtents;
            float blockHeight = lines.Count * lineHeight;
            int anchor = (int)settings.textAnchor;
            float top = anchor / 3 == 0 ? extents.y * (1f - settings.pivot.y) : anchor / 3 == 1 ? blockHeight / 2f + extents.y * (0.5f - settings.pivot.y) : blockHeight - extents.y * settings.pivot.y;
            Color32 color = settings.color;
            int charIndex = 0;
            float y = top;
            float minX = float.MaxValue, maxX = float.MinValue;
            for (int li = 0; li < lines.Count; li++)
            {
                string line = lines[li];
                float width = 0f;
                foreach (char c in line)
                {
                    width += CharWidth(c, size);
                }
                float left = anchor % 3 == 0 ? -extents.x * settings.pivot.x : anchor % 3 == 1 ? -width / 2f + extents.x * (0.5f - settings.pivot.x) : extents.x * (1f - settings.pivot.x) - width;
                m_Lines.Add(new UILineInfo { startCharIdx = charIndex, height = (int)lineHeight, topY = y });
                float x = left;
                foreach (char c in line)
                {
                    float w = CharWidth(c, size);
                    AddQuad(x, y - lineHeight, w, lineHeight, color);
                    m_Chars.Add(new UICharInfo { cursorPos = new Vector2(x, y), charWidth = w });
                    minX = Math.Min(minX, x);
                    maxX = Math.Max(maxX, x + w);
                    x += w;
                    charIndex++;
                }
                if (li < lines.Count - 1)
                {
                    AddQuad(x, y - lineHeight, 0f, lineHeight, color);
                    m_Chars.Add(new UICharInfo { cursorPos = new Vector2(x, y), charWidth = 0f });
                    charIndex++;
                }
                y -= lineHeight;
            }
            AddQuad(0f, y, 0f, 0f, color);
            m_Chars.Add(new UICharInfo { cursorPos = new Vector2(0f, y), charWidth = 0f });
            if (minX > maxX)
            {
                minX = maxX = 0f;
            }
            m_Extents = new Rect(minX, top - blockHeight, maxX - minX, blockHeight);
            return true;
        }

        private void AddQuad(float x, float y, float w, float h, Color32 color)
        {
            UIVertex v = UIVertex.simpleVert;
            v.color = color;
            v.position = new Vector3(x, y + h, 0f);
            v.uv0 = new Vector2(0f, 1f);
            m_Verts.Add(v);
            v.position = new Vector3(x + w, y + h, 0f);
            v.uv0 = new Vector2(1f, 1f);
            m_Verts.Add(v);
            v.position = new Vector3(x + w, y, 0f);
            v.uv0 = new Vector2(1f, 0f);
            m_Verts.Add(v);
            v.position = new Vector3(x, y, 0f);
            v.uv0 = new Vector2(0f, 0f);
            m_Verts.Add(v);
        }

        public void Invalidate()
        {
            m_Verts.Clear();
            m_Chars.Clear();
            m_Lines.Clear();
        }
    }

    public static class RectTransformUtility
    {
        // A camera-less (overlay) canvas uses screen pixels as world units.
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
        {
            if (cam == null)
            {
                return new Vector2(worldPoint.x, worldPoint.y);
            }
            return cam.WorldToScreenPoint(worldPoint);
        }

        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            if (cam == null)
            {
                worldPoint = new Vector3(screenPoint.x, screenPoint.y, rect.position.z);
                return true;
            }
            Ray ray = cam.ScreenPointToRay(screenPoint);
            Plane plane = new Plane(rect.rotation * Vector3.back, rect.position);
            float enter;
            if (!plane.Raycast(ray, out enter))
            {
                worldPoint = Vector3.zero;
                return false;
            }
            worldPoint = ray.GetPoint(enter);
            return true;
        }

        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            Vector3 world;
            if (!ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out world))
            {
                localPoint = Vector2.zero;
                return false;
            }
            localPoint = rect.InverseTransformPoint(world);
            return true;
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint)
        {
            return RectangleContainsScreenPoint(rect, screenPoint, null);
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            Vector2 local;
            if (!ScreenPointToLocalPointInRectangle(rect, screenPoint, cam, out local))
            {
                return false;
            }
            Rect r = rect.rect;
            return local.x >= r.xMin && local.x <= r.xMax && local.y >= r.yMin && local.y <= r.yMax;
        }

        public static Vector2 PixelAdjustPoint(Vector2 point, Transform elementTransform, Canvas canvas)
        {
            return new Vector2(Mathf.Round(point.x), Mathf.Round(point.y));
        }
    }
}
