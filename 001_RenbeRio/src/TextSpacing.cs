/*
 * Re-spaces Text glyphs so each character's centre sits _textSpacing to the right of the previous
 * one's centre, keeping every width. The first glyph stays put.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("UI/Effects/TextSpacing")]
public class TextSpacing : BaseMeshEffect
{
    private float delta = 0;

    public float _textSpacing = 1;

    private List<float> txtXSize = new List<float>();
    private List<UIVertex> vertexs = new List<UIVertex>();

    public override void ModifyMesh(VertexHelper vh)
    {
        if (!IsActive() || vh.currentVertCount == 0)
        {
            return;
        }

        vertexs.Clear();
        vh.GetUIVertexStream(vertexs);
        int length = vh.currentIndexCount;
        txtXSize.Clear();
        // Width of each glyph from its first two stream vertices, with six stream vertices per
        // glyph.
        for (int i = 0; i < length; i += 6)
        {
            txtXSize.Add(vertexs[i + 1].position.x - vertexs[i].position.x);
        }
        UIVertex tempVertex;
        for (int i = 6; i < length; i += 6)
        {
            for (int j = 0; j < 6; j++)
            {
                tempVertex = vertexs[i + j];

                // Slots 0, 4 and 5 are the left corners and 1 to 3 the right ones, each placed
                // from the previous glyph's already moved vertex. For example, previous left 0 and
                // width 10, this width 20, spacing 12: left = 0+12+5-10 = 7 and right = 10+12-5+10
                // = 27.
                if (j == 0 || j == 5 || j == 4)
                {
                    delta = _textSpacing + txtXSize[i / 6 - 1] * 0.5f - txtXSize[i / 6] * 0.5f;
                }
                else
                {
                    delta = _textSpacing - txtXSize[i / 6 - 1] * 0.5f + txtXSize[i / 6] * 0.5f;
                }

                tempVertex.position = new Vector3(vertexs[i + j - 6].position.x + delta, tempVertex.position.y, tempVertex.position.z);

                vertexs[i + j] = tempVertex;
                // Stream slots 0 to 2 and 4 map back to quad vertices 0 to 3.
                if (j <= 2)
                {
                    vh.SetUIVertex(tempVertex, i / 6 * 4 + j);
                }
                if (j == 4)
                {
                    vh.SetUIVertex(tempVertex, i / 6 * 4 + j - 1);
                }
            }
        }
    }
}
