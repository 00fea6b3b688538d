/*
 * Pushes the world-space rectangle of a RectMask2D into materials as _ClipRect, refreshing it each
 * time a LoopScrollRect changes value. Start fills missing references: materials come from child
 * Images when none are set, and the mask and scroll come from ancestors. Without a scroll rect no
 * listener is added and the clip is never set.
 */
using UnityEngine;
using UnityEngine.UI;

class ShaderMask : MonoBehaviour
{
    public RectMask2D mask;
    public Material[] mts;
    public LoopScrollRect scroll;
    public RectTransform maskTrans;

    void Start()
    {
        if (mts == null || mts.Length <= 0)
        {
            Image[] images = GetComponentsInChildren<Image>();
            mts = new Material[images.Length];
            for (int i = 0; i < images.Length; i++)
            {
                mts[i] = images[i].material;
            }
        }

        if (mask == null)
            mask = GetComponentInParent<RectMask2D>();

        if (mask != null)
            maskTrans = mask.GetComponent<RectTransform>();

        if (scroll == null)
            scroll = GetComponentInParent<LoopScrollRect>();

        if (scroll == null)
            return;

        scroll.onValueChanged.AddListener((e) =>
        {
            SetClip();
        });
        SetClip();
    }

    private void SetClip()
    {
        if (mts == null || mts.Length <= 0 || mask == null)
            return;
        Vector3[] corners = new Vector3[4];
        maskTrans.GetWorldCorners(corners);
        // World corners 0 and 2 are bottom-left and top-right, giving (minX, minY, maxX, maxY).
        Vector4 clip = new Vector4(corners[0].x, corners[0].y, corners[2].x, corners[2].y);

        for (int i = 0; i < mts.Length; i++)
        {
            if (mts[i] == null)
                continue;
            mts[i].SetVector("_ClipRect", clip);
            mts[i].SetFloat("_UseClipRect", 1f);
        }
    }
}
