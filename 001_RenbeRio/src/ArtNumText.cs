/*
 * A UI Text that builds its own glyph mesh: it fills the text generator, copies each four-vertex
 * glyph quad into the mesh and, when the anchor needs no pixel snapping, pushes every quad further
 * right by a step taken from lineSpacing, so that field works as letter spacing. For middle-centre
 * text it then moves its own RectTransform back to OriginalX and left by half the added width.
 * OnPopulateMesh runs on every rebuild of the graphic, so each rebuild starts again from
 * OriginalX.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class ArtNumText : Text
{

    /// <summary>
    /// Serialized x that the middle-centre branch resets localPosition.x to before shifting; a
    /// fixed base keeps repeated rebuilds from stacking their shifts.
    /// </summary>
    [SerializeField]
    [UnityEngine.Serialization.FormerlySerializedAs("m_OriginalX")]
    private float m_OriginalX;

    public float OriginalX
    {
        get
        {
            return m_OriginalX;
        }

        set
        {
            m_OriginalX = value;
        }
    }

    /// <summary>
    /// Scratch buffer for one glyph quad, reused across calls; slot i &amp; 3 fills in order and
    /// the quad is flushed when slot 3 is written.
    /// </summary>
    readonly UIVertex[] m_TempVerts = new UIVertex[4];

    RectTransform m_oriRt;
    protected override void OnPopulateMesh(VertexHelper toFill)
    {
        m_oriRt = rectTransform;
        if (font == null)
            return;

        // We don't care if we the font Texture changes while we are doing our Update.
        // The end result of cachedTextGenerator will be valid for this instance.
        // Otherwise we'd need a way to do this without setting this flag.
        m_DisableFontTextureRebuiltCallback = true;

        Vector2 extents = rectTransform.rect.size;

        var settings = GetGenerationSettings(extents);
        cachedTextGenerator.Populate(text, settings);

        // Apply the offset to the vertices
        IList<UIVertex> verts = cachedTextGenerator.verts;
        float unitsPerPixel = 1 / pixelsPerUnit;
        //Last 4 verts are always a new line... (\n)
        int vertCount = verts.Count - 4;

        toFill.Clear();
        Rect rect = rectTransform.rect;

        // Where anchored to
        Vector2 localPosition = GetTextAnchorPivot(alignment);

        Vector2 anchorOffset = Vector2.zero;
        anchorOffset.x = localPosition.x == 1 ? rect.xMax : rect.xMin;
        anchorOffset.y = localPosition.y == 0 ? rect.yMin : rect.yMax;

        // Difference between the anchor point and its pixel-snapped position; any nonzero value
        // selects the first branch, which snaps but adds no letter spacing.
        Vector2 roundingOffset = PixelAdjustPoint(anchorOffset) - anchorOffset;

        if (roundingOffset != Vector2.zero)
        {
            for (int i = 0; i < vertCount; ++i)
            {
                int tempVertsIndex = i & 3;
                m_TempVerts[tempVertsIndex] = verts[i];
                m_TempVerts[tempVertsIndex].position *= unitsPerPixel;
                m_TempVerts[tempVertsIndex].position.x += roundingOffset.x;
                m_TempVerts[tempVertsIndex].position.y += roundingOffset.y;
                if (tempVertsIndex == 3)
                    toFill.AddUIVertexQuad(m_TempVerts);
            }
        }
        else
        {
            // Truncated to an int, so a lineSpacing of 2.7 gives steps of 2. Quad k, counting from
            // 0, moves right by (k+1) steps: with step 10, glyphs shift by 10, 20, 30.
            int str_Distance = (int)lineSpacing;
            for (int i = 0; i < vertCount; ++i)
            {
                int tempVertsIndex = i & 3;
                m_TempVerts[tempVertsIndex] = verts[i];
                m_TempVerts[tempVertsIndex].position *= unitsPerPixel;
                m_TempVerts[tempVertsIndex].position += new Vector3(str_Distance, 0, 0);
                if (tempVertsIndex == 3)
                {
                    toFill.AddUIVertexQuad(m_TempVerts);
                    str_Distance += (int)lineSpacing;
                }
            }
            if (vertCount > 0 && alignment == TextAnchor.MiddleCenter)
            {
                int maxLength = text.Length;
                m_oriRt.localPosition = new Vector3(OriginalX, m_oriRt.localPosition.y, m_oriRt.localPosition.z);
                // Centres the widened run: for text "123" and step 10 the rect moves left by
                // (3+1)*10*0.5 = 20 from OriginalX.
                rectTransform.localPosition = m_oriRt.localPosition - new Vector3((maxLength + 1) * (int)lineSpacing * 0.5f, 0, 0);
            }
        }

        m_DisableFontTextureRebuiltCallback = false;
    }
}
