/*
 * Draws an outline around UI text by growing each mesh triangle outward by effectDistance on both
 * axes and stretching its UVs to match. It then packs data for the outline material into spare
 * vertex channels: the triangle's UV bounds go into the tangent, the outline color into the
 * normal, and the absolute UV shift with the alpha into uv1. OnEnable assigns effectMat and
 * OnDisable clears the material. Update rebuilds the mesh when world scale changes, because the
 * packed values are divided by lossyScale. The root canvas's CanvasScaler decides how those values
 * are scaled.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("UI/Effects/SeltanoTextOutLine", 16)]
public class SeltanoTextOutLine : BaseMeshEffect
{
    //描边用的材质
    public Material effectMat;

    /// <summary>
    /// Its rgb goes into every vertex normal and its alpha into uv1.y; change it through
    /// effectColor so the mesh is rebuilt.
    /// </summary>
    [UnityEngine.SerializeField]
    private Color m_effectColor = new Color(0f, 0f, 0f, 1f); 
    public float effectDistance = 1f; //separate the distance of outline
    /// <summary>
    /// When false, scale changes never trigger a rebuild, so the packed values keep the scale from
    /// the last one.
    /// </summary>
    public bool isWillChangeLossyScale = true;

    //缩放发生变化时，重新 描边
    private Vector3 lastLossyScale = Vector3.one; 

    public Color effectColor
    {
        get
        {
            return m_effectColor;
        }
        set
        {
            m_effectColor = value;
            // Marking the vertices dirty makes ModifyMesh run again, so the new color reaches the
            // normals.
            graphic.SetVerticesDirty();
        }
    }
  
    protected override void OnEnable()
    {
        base.OnEnable();
        // With no effectMat set, the graphic keeps whatever material it had.
        if (effectMat != null && graphic.material != effectMat)
        {
            graphic.material = effectMat;
        }
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        
        // Clears the material even if it was not assigned by this component.
        graphic.material = null;
    }

    private void Update()
    {
        if (isWillChangeLossyScale && lastLossyScale != transform.lossyScale)
        {
            graphic.SetVerticesDirty();
            lastLossyScale = transform.lossyScale;
        }
    }

    /// <summary>
    /// Makes the next Update rebuild the mesh unless the current world scale is exactly one.
    /// </summary>
    public void ResetLastLossyScale()
    {
        lastLossyScale = Vector3.one;
    }

    /// <summary>
    /// Scratch list shared by every instance; each ModifyMesh call fills it, edits it in place and
    /// writes it back.
    /// </summary>
    static List<UIVertex> output = new List<UIVertex>();

    //The mesh modification is based on UI/Effects/Outline
    public override void ModifyMesh(VertexHelper vh)
    {
        if (!IsActive())
        {
            return;
        }
        
        // The stream holds three vertices per triangle, which the loop below relies on.
        vh.GetUIVertexStream(output);

        float scalePx = 1;
        float scalePxX = 1;
        float scalePxY = 1;

        // The search starts at the parent and stops at the first Canvas, then uses its root. With
        // no scaler there, canvasScaler stays null and every later branch uses unscaled values.
        Transform transformCanvas = transform.parent;
        Canvas canvas = null;
        CanvasScaler canvasScaler = null;
        while (transformCanvas != null)
        {
            canvas = transformCanvas.GetComponent<Canvas>();
            if (canvas != null)
            {
                canvas = canvas.rootCanvas;
                canvasScaler = canvas.GetComponent<CanvasScaler>();

                if (canvasScaler == null)
                {
                    break;
                }

                float screenAspect = (float)Screen.width / (float)Screen.height;

                float canvasX = canvasScaler.referenceResolution.x;
                float canvasY = canvasScaler.referenceResolution.y;
                float canvasAspect = canvasX / canvasY;

                scalePxX = canvasScaler.referenceResolution.x / Screen.width;
                scalePxY = canvasScaler.referenceResolution.y / Screen.height;
                // Example with reference 1920x1080: a 2560x1080 screen (aspect 2.37 ≥ 1.78) gives
                // scalePx = 1080/1080 = 1, and a 1280x1024 screen (1.25) gives scalePx = 1920/1280
                // = 1.5.
                if (screenAspect >= canvasAspect)
                {
                    scalePx = scalePxY;
                }
                else
                {
                    scalePx = scalePxX;
                }

                break;
            }

            transformCanvas = transformCanvas.parent;
        }


        // Leftover vertices fewer than three at the end are not touched.
        for (int i = 0; i <= output.Count - 3; i += 3)
        {
            UIVertex vt1 = output[i];
            UIVertex vt2 = output[i + 1];
            UIVertex vt3 = output[i + 2];

            Vector2 pos1 = new Vector2(vt1.position.x, vt1.position.y);
            Vector2 pos2 = new Vector2(vt2.position.x, vt2.position.y);
            Vector2 pos3 = new Vector2(vt3.position.x, vt3.position.y);

            //Get the normalized of two line of traingle
            Vector2 line1 = (pos2 - pos1).normalized;
            Vector2 line2 = (pos3 - pos2).normalized;

            Vector2 line;
            Vector2 line_;

            Vector2 uvLine;
            Vector2 uvLine_;

            // The edge that runs more horizontally becomes line and the other becomes line_, with
            // the UV deltas matched to each, so the x offset maps along line and the y offset
            // along line_.
            if (Mathf.Abs(Vector2.Dot(line1, Vector2.right)) > Mathf.Abs(Vector2.Dot(line2, Vector2.right))
                )
            {
                line = pos2 - pos1;
                line_ = pos3 - pos2;

                uvLine = vt2.uv0 - vt1.uv0;
                uvLine_ = vt3.uv0 - vt2.uv0;
            }
            else
            {
                line = pos3 - pos2;
                line_ = pos2 - pos1;

                uvLine = vt3.uv0 - vt2.uv0;
                uvLine_ = vt2.uv0 - vt1.uv0;
            }

            // Per-triangle UV bounds, packed into the tangent below.
            Vector2 v3 = Min(vt1.uv0, vt2.uv0, vt3.uv0);
            Vector2 v4 =  Max( vt1.uv0, vt2.uv0  ,vt3.uv0 );

            float v5 = Min(vt1.position.x,vt2.position.x,vt3.position.x);
            float v6 = Min(vt1.position.y,vt2.position.y,vt3.position.y);
            float v7 = Max(vt1.position.x,vt2.position.x,vt3.position.x);
            float v8 = Max(vt1.position.y,vt2.position.y,vt3.position.y);

            Vector2 minPt = new Vector2(v5, v6);
            Vector2 maxPt = new Vector2(v7, v8);

            float uvMinX = 0;
            float uvMinY = 0;
            float uvMaxX = 1;


            // These branches scale the tangent values; the normal color below uses the same three
            // branches.
            if (canvasScaler != null && canvasScaler.uiScaleMode == CanvasScaler.ScaleMode.ScaleWithScreenSize)
            {
                if (canvas.renderMode == RenderMode.ScreenSpaceOverlay)
                {
                    uvMinX = v3.x / transform.lossyScale.x / scalePx;
                    uvMinY = v3.y / transform.lossyScale.y / scalePx;
                    uvMaxX = v4.x / transform.lossyScale.z / scalePx;
                }
                else
                {
                    uvMinX = v3.x / transform.lossyScale.x * canvas.transform.localScale.x;
                    uvMinY = v3.y / transform.lossyScale.y * canvas.transform.localScale.y;
                    uvMaxX = v4.x / transform.lossyScale.z * canvas.transform.localScale.z;
                }
            }
            else if (canvasScaler != null && canvasScaler.uiScaleMode == CanvasScaler.ScaleMode.ConstantPixelSize)
            {
                uvMinX = v3.x / transform.lossyScale.x;
                uvMinY = v3.y / transform.lossyScale.y;
                uvMaxX = v4.x / transform.lossyScale.z;
            }
            else
            {
                uvMinX = v3.x;
                uvMinY = v3.y;
                uvMaxX = v4.x;
            }

            // The max y is always packed unscaled.
            float uvMaxY = v4.y;

            Vector4 new_tangent = new Vector4(uvMinX, uvMinY, uvMaxX, uvMaxY);

            //sp1描边字 中心
            Vector2 crtPoint_1 = (minPt + maxPt) * 0.5f;

            //sp1描边字 边长
            float crtLen_1 = line.magnitude;
            float crtLen_2 = line_.magnitude;

            for (int v = 0; v < 3; v++)
            {
                UIVertex vTmp = output[i + v];

                Vector2 vPos = new Vector2(vTmp.position.x,vTmp.position.y);

                //sp1 乘概率确定你是边界矩形的上部或者下部或者左边或者右边
                float dis1 = vTmp.position.x> crtPoint_1.x ? effectDistance :-effectDistance;
                float dis2 = vTmp.position.y> crtPoint_1.y ? effectDistance :-effectDistance;


                //sp2左右概率
                int lr ;
                int tb ;

                // Flips the UV shift when the chosen edge points left or down, so UVs grow in the
                // same direction as the positions.
                lr = Vector2.Dot(line, Vector2.right) > 0 ? 1 : -1;
                tb = Vector2.Dot(line_, Vector2.up) > 0 ? 1 : -1;

                vPos.x += dis1;
                vPos.y += dis2;

                vTmp.position = new Vector3(vPos.x, vPos.y);
                Vector2 tmpUV = vTmp.uv0;
                
                // Converts the position shift into a UV shift along each edge. Example: a 20-unit
                // edge spanning 0.1 in UV with dis1 = 1 shifts the UV by 0.1 * 1/20 = 0.005.
                vTmp.uv0 += uvLine * dis1 / crtLen_1 * lr;
                vTmp.uv0 += uvLine_ * dis2 / crtLen_2 * tb;


                // All three vertices get the same tangent, so the material sees one set of UV
                // bounds per triangle.
                vTmp.tangent = new_tangent;

                if (canvasScaler != null && canvasScaler.uiScaleMode == CanvasScaler.ScaleMode.ScaleWithScreenSize)
                {
                    if (canvas.renderMode == RenderMode.ScreenSpaceOverlay)
                    {
                        vTmp.normal.x = m_effectColor.r / transform.lossyScale.x / scalePx;
                        vTmp.normal.y = m_effectColor.g / transform.lossyScale.y / scalePx;
                        vTmp.normal.z = m_effectColor.b / transform.lossyScale.z / scalePx;
                    }
                    else
                    {
                        vTmp.normal.x = m_effectColor.r / transform.lossyScale.x * canvas.transform.localScale.x;
                        vTmp.normal.y = m_effectColor.g / transform.lossyScale.y * canvas.transform.localScale.y;
                        vTmp.normal.z = m_effectColor.b / transform.lossyScale.z * canvas.transform.localScale.z;
                    }
                }
                else if (canvasScaler != null && canvasScaler.uiScaleMode == CanvasScaler.ScaleMode.ConstantPixelSize)
                {
                    vTmp.normal.x = m_effectColor.r / transform.lossyScale.x;
                    vTmp.normal.y = m_effectColor.g / transform.lossyScale.y;
                    vTmp.normal.z = m_effectColor.b / transform.lossyScale.z;
                }
                else
                {
                    vTmp.normal.x = m_effectColor.r;
                    vTmp.normal.y = m_effectColor.g;
                    vTmp.normal.z = m_effectColor.b;
                }

                // the normal record uv delta and out line color;
                vTmp.uv1 = vTmp.uv0 - tmpUV;
                vTmp.uv1.x = Mathf.Abs(vTmp.uv1.x);
                vTmp.uv1.y = Mathf.Abs(vTmp.uv1.y);
                // Packs both absolute deltas into one float: x = 0.005 and y = 0.002 give 5000 +
                // 0.002 = 5000.002. Float precision limits how many digits of y survive.
                float delta = (int)(1000000 * vTmp.uv1.x) + vTmp.uv1.y;
                vTmp.uv1.x = delta;
                vTmp.uv1.y = m_effectColor.a;

                output[i + v] = vTmp;
                
            }
        }


        // Replaces the whole mesh with the edited triangles.
        vh.Clear();
        vh.AddUIVertexTriangleStream(output);
    }

    /// <summary>
    /// These helpers return the smallest or largest of three values; the Vector2 forms work
    /// component by component.
    /// </summary>
    private static float Min(float _a, float _b, float _c)
    {
        return Mathf.Min(_a, Mathf.Min(_b,_c));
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
