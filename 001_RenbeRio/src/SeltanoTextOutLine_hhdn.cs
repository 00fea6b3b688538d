/*
 * A UI mesh effect that grows every triangle of its graphic outward and packs per-vertex data for
 * effectMat. ModifyMesh reads the triangle stream and derives a screen-to-reference scale from the
 * root canvas's scaler. It then moves each vertex effectDistance away from its triangle's centre
 * and extends uv0 by the matching amount in texture space. The original UV bounds go into tangent,
 * the colour's rgb into normal, and the packed UV shift and alpha into uv1, with canvas and
 * transform scale divided out in some modes. OnEnable installs effectMat, and the colour setter
 * and Update mark vertices dirty so the mesh is rebuilt.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
 

[AddComponentMenu("UI/Effects/SeltanoTextOutLine", 16)]
public class SeltanoTextOutLine_hhdn : BaseMeshEffect
{
    [SerializeField]
    private Color m_effectColor = new Color(0f, 0f, 0f, 1f);

    /// <summary>
    /// This offset, in local mesh units, is applied to every vertex on both axes; a value of 1
    /// pushes a 10-unit-wide triangle out to 12 units.
    /// </summary>
    public float effectDistance = 1f;

    public Material effectMat;

    public Color effectColor
    {
        get
        {
            return m_effectColor;
        }
        set
        {
            m_effectColor = value;
            // The colour is baked into vertex normals and uv1, so the mesh must be rebuilt before
            // a change shows.
            graphic.SetVerticesDirty();
        }
    }

    protected override void OnEnable()
    {
        base.OnEnable();

        if (effectMat != null && graphic.material != effectMat)
        {
            graphic.material = effectMat;
        }
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        // Setting null makes the Graphic fall back to its default material.
        graphic.material = null;
    }

    Vector3 lastLossyScale = Vector3.one;
    public bool isWillChangeLossyScale = false; 

    void Update()
    {
        // Scale values are baked into the vertices. When this option is on, a change of lossyScale
        // triggers a rebuild; otherwise the mesh keeps the scale seen at its last rebuild.
        if (isWillChangeLossyScale && lastLossyScale != transform.lossyScale)
        {
            graphic.SetVerticesDirty();
            lastLossyScale = transform.lossyScale;
        }
    }

    /// <summary>
    /// This list is shared by all instances and reused between calls. GetUIVertexStream refills it
    /// as a flat list in which every three entries form one triangle.
    /// </summary>
    static List<UIVertex> output = new List<UIVertex>();
    public override void ModifyMesh(VertexHelper vh)
    {
        if (!IsActive())
            return;

        vh.GetUIVertexStream(output);

        float scaleFactor = 1f;
        float width = 1f;
        float height = 1f;
        Transform parentTransform = this.transform.parent;
        Canvas rootCanvas = null;
        CanvasScaler canvasScaler = null;
        // Looks for an ancestor Canvas and the CanvasScaler on its root canvas, if any; the loop
        // stops at the first Canvas found.
        while (true)
        {
            if (parentTransform == null)
                break;
            rootCanvas = parentTransform.GetComponent<Canvas>();
            if (rootCanvas != null)
            {
                rootCanvas = rootCanvas.rootCanvas;
                canvasScaler = rootCanvas.GetComponent<CanvasScaler>();
                // If the canvas has no CanvasScaler, scaleFactor stays 1 and canvasScaler is null,
                // so the vertex loop takes its unscaled branches.
                if (canvasScaler == null)
                    break;
                // Scales by the limiting axis. A 1280x720 reference on a 1920x1080 screen gives
                // value equal to value2, so scaleFactor = 720/1080 ≈ 0.667. On a portrait
                // 1080x1920 screen, value is 0.5625, below 1.78, so scaleFactor = 1280/1080 ≈
                // 1.185.
                float value = (float)Screen.width / Screen.height;
                float value2 = canvasScaler.referenceResolution.x / canvasScaler.referenceResolution.y;
                width = canvasScaler.referenceResolution.x / Screen.width;
                height = canvasScaler.referenceResolution.y / Screen.height;
                if (value >= value2)
                    scaleFactor = height;
                else
                    scaleFactor = width;
                break;
            }
            parentTransform = parentTransform.parent;
        }


        // Steps one whole triangle at a time; an empty stream skips the loop entirely.
        for (int i = 0; i <= output.Count - 3; i += 3)
        {
            UIVertex v0 = output[i];
            UIVertex v1 = output[i + 1];
            UIVertex v2 = output[i + 2];

            Vector2 pos0 = new Vector2(v0.position.x, v0.position.y);
            Vector2 pos1 = new Vector2(v1.position.x, v1.position.y);
            Vector2 pos2 = new Vector2(v2.position.x, v2.position.y);

            Vector2 tmp = (pos1 - pos0).normalized;
            Vector2 tmp2 = (pos2 - pos1).normalized;
            Vector2 side, forward;
            Vector2 side2, forward2;
            // Picks the more horizontal of the edges pos0→pos1 and pos1→pos2 as side and the other
            // as side2, each paired with its uv0 change. Horizontal displacement is then mapped
            // through the horizontal edge's texture rate, and vertical displacement through the
            // other edge's rate.
            if (Mathf.Abs(Vector2.Dot(tmp, Vector2.right)) > Mathf.Abs(Vector2.Dot(tmp2, Vector2.right)))
            {
                side = pos1 - pos0;
                side2 = pos2 - pos1;
                forward = v1.uv0 - v0.uv0;
                forward2 = v2.uv0 - v1.uv0;
            }
            else
            {
                side = pos2 - pos1;
                side2 = pos1 - pos0;
                forward = v2.uv0 - v1.uv0;
                forward2 = v1.uv0 - v0.uv0;
            }

            Vector2 min_uv = Min(v0.uv0, v1.uv0, v2.uv0);
            Vector2 max_uv = Max(v0.uv0, v1.uv0, v2.uv0);

            float min_x = Min(v0.position.x, v1.position.x, v2.position.x);
            float min_y = Min(v0.position.y, v1.position.y, v2.position.y);
            float max_x = Max(v0.position.x, v1.position.x, v2.position.x);
            float max_y = Max(v0.position.y, v1.position.y, v2.position.y);

            Vector2 min = new Vector2(min_x, min_y);
            Vector2 max = new Vector2(max_x, max_y);

            float showWidth = 0;
            float showHeight = 0;
            float showScale = 1;
            // tangent becomes (min u, min v, max u, max v) of the original UVs. The first three
            // are divided by lossy scale and then, under ScaleWithScreenSize, divided by
            // scaleFactor in overlay mode or multiplied by the root canvas's local scale
            // otherwise. Max v is never scaled.
            if (canvasScaler != null && canvasScaler.uiScaleMode == CanvasScaler.ScaleMode.ScaleWithScreenSize)
            {
                if (rootCanvas.renderMode == RenderMode.ScreenSpaceOverlay)
                {
                    showWidth = min_uv.x / transform.lossyScale.x / scaleFactor;
                    showHeight = min_uv.y / transform.lossyScale.y / scaleFactor;
                    showScale = max_uv.x / transform.lossyScale.z / scaleFactor;
                }
                else
                {
                    showWidth = min_uv.x / transform.lossyScale.x * rootCanvas.transform.localScale.x;
                    showHeight = min_uv.y / transform.lossyScale.y * rootCanvas.transform.localScale.y;
                    showScale = max_uv.x / transform.lossyScale.z * rootCanvas.transform.localScale.z;
                }
            }
            else if (canvasScaler != null && canvasScaler.uiScaleMode == CanvasScaler.ScaleMode.ConstantPixelSize)
            {
                showWidth = min_uv.x / transform.lossyScale.x;
                showHeight = min_uv.y / transform.lossyScale.y;
                showScale = max_uv.x / transform.lossyScale.z;
            }
            else
            {
                showWidth = min_uv.x;
                showHeight = min_uv.y;
                showScale = max_uv.x;
            }
            float edge = max_uv.y;
            Vector4 tangent = new Vector4(showWidth, showHeight, showScale, edge);

            Vector2 center = (min + max) * 0.5f;

            float side_len = side.magnitude;
            float side2_len = side2.magnitude;

            for (int j = 0; j < 3; ++j)
            {
                UIVertex v = output[i + j];
                Vector2 pos = new Vector2(v.position.x, v.position.y);
                Vector2 _pos = pos;
                // Each vertex moves away from the triangle's bounding-box centre. If x spans 0 to
                // 10 the centre is 5, so with effectDistance 1 a vertex at 10 goes to 11 and one
                // at 0 goes to -1. z is reset to 0.
                float displacement_x = v.position.x > center.x ? effectDistance : -effectDistance;
                float displacement_y = v.position.y > center.y ? effectDistance : -effectDistance;

                // The signs flip the UV step when the chosen edge runs left or down, so the UV
                // moves the same way as the vertex.
                float sign1 = Vector2.Dot(side, Vector2.right) > 0 ? 1 : -1;
                float sign2 = Vector2.Dot(side2, Vector2.up) > 0 ? 1 : -1;

                _pos.x += displacement_x;
                _pos.y += displacement_y;
                v.position = new Vector3(_pos.x, _pos.y, 0);

                Vector2 uv = v.uv0;
                // forward / side_len is the UV change per unit of mesh length along that edge. An
                // edge 20 units long whose uv0 changes by (0.1, 0) shifts uv0 by (0.005, 0) for a
                // displacement of 1.
                v.uv0 = v.uv0 + forward / side_len * displacement_x * sign1;
                v.uv0 = v.uv0 + forward2 / side2_len * displacement_y * sign2;
                v.tangent = tangent;
                if (canvasScaler != null && canvasScaler.uiScaleMode == CanvasScaler.ScaleMode.ScaleWithScreenSize)
                {
                    if (rootCanvas.renderMode == RenderMode.ScreenSpaceOverlay)
                    {
                        // normal carries the colour's rgb with the same scale division or
                        // multiplication as tangent, so the stored values depend on the current
                        // canvas and transform scale.
                        v.normal.x = m_effectColor.r / transform.lossyScale.x / scaleFactor;
                        v.normal.y = m_effectColor.g / transform.lossyScale.y / scaleFactor;
                        v.normal.z = m_effectColor.b / transform.lossyScale.z / scaleFactor;
                    }
                    else
                    {
                        v.normal.x = m_effectColor.r / transform.lossyScale.x * rootCanvas.transform.localScale.x;
                        v.normal.y = m_effectColor.g / transform.lossyScale.y * rootCanvas.transform.localScale.y;
                        v.normal.z = m_effectColor.b / transform.lossyScale.z * rootCanvas.transform.localScale.z;
                    }
                }
                else if (canvasScaler != null && canvasScaler.uiScaleMode == CanvasScaler.ScaleMode.ConstantPixelSize)
                {
                    v.normal.x = m_effectColor.r / transform.lossyScale.x;
                    v.normal.y = m_effectColor.g / transform.lossyScale.y;
                    v.normal.z = m_effectColor.b / transform.lossyScale.z;
                }
                else
                {
                    v.normal.x = m_effectColor.r;
                    v.normal.y = m_effectColor.g;
                    v.normal.z = m_effectColor.b;
                }
                // uv1.x packs the absolute UV shift as int(1000000·|du|) + |dv|, so du = 0.005 and
                // dv = 0.003 give 5000.003. uv1.y holds the colour's alpha.
                v.uv1 = v.uv0 - uv;
                v.uv1.x = Mathf.Abs(v.uv1.x);
                v.uv1.y = Mathf.Abs(v.uv1.y);
                float xx = ((int)(1000000 * v.uv1.x) + v.uv1.y);
                v.uv1.x = xx;
                v.uv1.y = m_effectColor.a;
                output[i + j] = v;
            }

        }

        // The modified stream replaces the whole mesh in its original triangle order.
        vh.Clear();

        vh.AddUIVertexTriangleStream(output);
    }

    private static float Min(float _a, float _b, float _c)
    {
        return Mathf.Min(_a, Mathf.Min(_b, _c));
    }
    private static float Max(float _a, float _b, float _c)
    { 
        return Mathf.Max(_a, Mathf.Max(_b, _c));
    }
    private static Vector2 Min(Vector2 _a, Vector2 _b, Vector2 _c)
    {
        return new Vector2(Min(_a.x, _b.x, _c.x), Min(_a.y, _b.y, _c.y));
    }

    private static Vector2 Max(Vector2 _a, Vector2 _b, Vector2 _c)
    {
        return new Vector2(Max(_a.x, _b.x, _c.x), Max(_a.y, _b.y, _c.y));
    }
}
