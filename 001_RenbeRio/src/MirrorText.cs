/*
 * Adds a reflection under UI text by appending a mirrored copy of every vertex, flipped about the
 * lowest y and pushed down by distance. Alpha fades from the text colour next to the text to fully
 * transparent at the far end.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 镜面文字
/// </summary>
[AddComponentMenu("UI/Effects/MirrorText")]
public class MirrorText : BaseMeshEffect
{
    [Range(0, 30)]
    public float distance;
    public MirrorText() { }
    public override void ModifyMesh(VertexHelper vh)
    {
        // vertexList[0] below needs at least one vertex, so inactive effects and empty meshes
        // return early.
        if (!IsActive() || vh.currentVertCount == 0) return;
        // 获取所有顶点信息
        List<UIVertex> vertexList = new List<UIVertex>();
        vh.GetUIVertexStream(vertexList);
        UIVertex vertex;
        int count = vertexList.Count;
        float min_y = vertexList[0].position.y;
        float max_y = vertexList[0].position.y;
        for (int i = 1; i < count; i++)
        {
            if (vertexList[i].position.y < min_y)
                min_y = vertexList[i].position.y;
            else if (vertexList[i].position.y > max_y)
                max_y = vertexList[i].position.y;
        }
        float heightAmount = max_y - min_y;
        // offsetAmount is where max_y lands after mirroring, the far edge of the reflection. With
        // min_y 0, max_y 20 and distance 5, y 20 maps to -25 and y 0 maps to -5, so the lerp
        // factor runs from 0 at -25 to 1 at -5.
        float offsetAmount = -max_y + 2 * min_y - distance;
        // Requires a Text component on the same GameObject; its colour replaces the per-vertex
        // colours in the reflection.
        Color32 color = GetComponent<Text>().color;
        Color32 transColor = new Color(color.r, color.g, color.b, 0);//透明色
        for (int i = 0; i < count; i++)
        {
            vertex = vertexList[i];
            // Appending grows the list to 2*count while the loop bound stays at the original
            // count; slot i+count is then overwritten with the mirrored vertex, so the originals
            // come first and the reflections follow in the same triangle order.
            vertexList.Add(vertex);
            Vector3 pos = vertex.position;
            pos.y = -pos.y + 2 * min_y - distance;
            vertex.position = pos;
            vertex.color = Color32.Lerp(transColor, color, (vertex.position.y - offsetAmount) / heightAmount); ;
            vertexList[i + count] = vertex;
        }
        vh.Clear();
        // GetUIVertexStream yields a plain triangle list, so every three vertices still form one
        // triangle when re-added.
        vh.AddUIVertexTriangleStream(vertexList);
    }
}
