/*
 * Stretches its RectTransform past the adapted panel area by mirroring the SetCanvasBounds
 * anchors. For example, panel anchors 0.05 and 0.95 give -0.05 and 1.05.
 */
using UnityEngine;

internal class IgnoreScreenAdaptation : MonoBehaviour
{
    void Start()
    {
        RectTransform trans = GetComponent<RectTransform>();

        Vector2 anchorMin = Vector2.zero;
        Vector2 anchorMax = Vector2.one;

        anchorMin.x -= SetCanvasBounds.PanelAnchorMin.x;
        anchorMin.y -= SetCanvasBounds.PanelAnchorMin.y;

        anchorMax.x = 2f - SetCanvasBounds.PanelAnchorMax.x;
        anchorMax.y = 2f - SetCanvasBounds.PanelAnchorMax.y;

        trans.anchorMin = anchorMin;
        trans.anchorMax = anchorMax;
    }
}
