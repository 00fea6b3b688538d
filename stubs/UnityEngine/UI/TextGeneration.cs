// Stand-in for the Unity engine: text layout values (TextAnchor, TextGenerationSettings, UIVertex), a TextGenerator with
// plain fixed metrics (a CJK character is one font size wide, any other half of it, a line font size * lineSpacing high)
// and RectTransformUtility.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// TextGenerator keeps one vertex list that each Populate call clears and refills; the settings
    /// carry no font, word-wrap or overflow fields, so no line is ever wrapped to the extents.
    /// </summary>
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

    public struct UIVertex
    {
        public Vector3 position;
        public Vector3 normal;
        public Vector4 tangent;
        public Color32 color;
        public Vector2 uv0;
        public Vector2 uv1;

        internal static UIVertex simpleVert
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
        internal Color color;
        internal int fontSize;
        internal float scaleFactor;
        internal float lineSpacing;
        internal TextAnchor textAnchor;
        internal Vector2 generationExtents;
        internal Vector2 pivot;
    }

    public sealed class TextGenerator
    {
        private readonly List<UIVertex> m_Verts = new List<UIVertex>();

        public IList<UIVertex> verts
        {
            get { return m_Verts; }
        }

        private static float CharWidth(char c, int fontSize)
        {
            return c >= 0x2E80 ? fontSize : fontSize * 0.5f;
        }

        // The font size in pixels: the text's size times the canvas scale.
        private static int Size(TextGenerationSettings settings)
        {
            int size = settings.fontSize > 0 ? settings.fontSize : 14;
            return settings.scaleFactor > 0f ? (int)Math.Round(size * settings.scaleFactor) : size;
        }

        private static float LineHeight(TextGenerationSettings settings)
        {
            return Size(settings) * (settings.lineSpacing > 0f ? settings.lineSpacing : 1f);
        }

        private static float Width(string line, int size)
        {
            float w = 0f;
            foreach (char c in line)
            {
                w += CharWidth(c, size);
            }
            return w;
        }

        internal float GetPreferredWidth(string str, TextGenerationSettings settings)
        {
            float max = 0f;
            foreach (string line in (str ?? string.Empty).Split('\n'))
            {
                max = Math.Max(max, Width(line, Size(settings)));
            }
            return max;
        }

        internal float GetPreferredHeight(string str, TextGenerationSettings settings)
        {
            return (str ?? string.Empty).Split('\n').Length * LineHeight(settings);
        }

        // One quad per character (a line break gets an empty one), then the empty quad that ends the text,
        // placed by the anchor inside the extents.
        public bool Populate(string str, TextGenerationSettings settings)
        {
            m_Verts.Clear();
            int size = Size(settings);
            float lineHeight = LineHeight(settings);
            string[] lines = (str ?? string.Empty).Split('\n');
            Vector2 extents = settings.generationExtents;
            float blockHeight = lines.Length * lineHeight;
            int anchor = (int)settings.textAnchor;
            float top = anchor / 3 == 0 ? extents.y * (1f - settings.pivot.y)
                : anchor / 3 == 1 ? blockHeight / 2f + extents.y * (0.5f - settings.pivot.y)
                : blockHeight - extents.y * settings.pivot.y;
            Color32 color = settings.color;
            float y = top;
            for (int li = 0; li < lines.Length; li++)
            {
                string line = lines[li];
                float width = Width(line, size);
                float x = anchor % 3 == 0 ? -extents.x * settings.pivot.x
                    : anchor % 3 == 1 ? -width / 2f + extents.x * (0.5f - settings.pivot.x)
                    : extents.x * (1f - settings.pivot.x) - width;
                foreach (char c in line)
                {
                    float w = CharWidth(c, size);
                    AddQuad(x, y - lineHeight, w, lineHeight, color);
                    x += w;
                }
                if (li < lines.Length - 1)
                {
                    AddQuad(x, y - lineHeight, 0f, lineHeight, color);
                }
                y -= lineHeight;
            }
            AddQuad(0f, y, 0f, 0f, color);
            // Always true here, where Unity's Populate can return false when generation fails.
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
                // With no camera the point keeps the rect's z and the rect's rotation is ignored,
                // where Unity casts a ray along the z axis onto the rect's plane.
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

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            Vector3 world;
            if (!ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out world))
            {
                return false;
            }
            Vector2 local = rect.InverseTransformPoint(world);
            Rect r = rect.rect;
            return local.x >= r.xMin && local.x <= r.xMax && local.y >= r.yMin && local.y <= r.yMax;
        }
    }
}
