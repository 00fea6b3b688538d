/*
 * Recolours a UI text mesh with a two-colour vertical gradient. ModifyMesh runs when Unity
 * rebuilds the graphic's mesh: it first scans every vertex for the lowest and highest y, then
 * lerps each vertex colour by its height within that range.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Colours a text from colorTop at its highest vertex to colorBottom at its lowest.
/// </summary>
public class TextVerticalGradientTwoColor : BaseMeshEffect
{
    public Color colorTop = Color.white;
    public Color colorBottom = Color.white;

    public override void ModifyMesh(VertexHelper vh)
    {
        if (!IsActive() || vh.currentVertCount == 0) return;
        UIVertex vertex = new UIVertex();
        int count = vh.currentVertCount;
        vh.PopulateUIVertex(ref vertex, 0);
        float min_y = vertex.position.y;
        float max_y = vertex.position.y;
        for (int i = 1; i < count; i++)
        {
            vh.PopulateUIVertex(ref vertex, i);
            if (vertex.position.y < min_y)
                min_y = vertex.position.y;
            else if (vertex.position.y > max_y)
                max_y = vertex.position.y;
        }
        float height = max_y - min_y;
        for (int i = 0; i < count; i++)
        {
            vh.PopulateUIVertex(ref vertex, i);
            // With a flat mesh (all y equal) every vertex gets colorTop; with min -10 and max 30,
            // a vertex at 10 gets t 0.5, the midpoint colour.
            float t = height > 0 ? (vertex.position.y - min_y) / height : 1f;
            vertex.color = Color.Lerp(colorBottom, colorTop, t);
            vh.SetUIVertex(vertex, i);
        }
    }
}
