/*
 * Resets the panel to fill its anchors. On notch screens it also copies the shared anchor range
 * and sets its Btn_bg child to stretch as a background.
 */
using UnityEngine;
using RenbeRio;
using RenbeRio.Helper;

class UIRef_ChatListPanel : MonoBehaviour
{

    public void AdjustPos()
    {
        RectTransform trans = GetComponent<RectTransform>();
        trans.offsetMax = Vector2.zero;
        trans.offsetMin = Vector2.zero;

        if(!SetCanvasBounds.IsNotchScreen)
        {
            return;
        }

        trans.anchorMin = SetCanvasBounds.PanelAnchorMin;
        trans.anchorMax = SetCanvasBounds.PanelAnchorMax;

        DebugLog.Log("UIRef_ChatListPanel isNotchScreen = true, trans.anchorMin ={0}, trans.anchorMax={1}",trans.anchorMin ,trans.anchorMax);

        var btn = trans.Find("Btn_bg");
        if(btn != null)
        {
            // A newly added component reads Adaption in its Start, which runs after this
            // assignment.
            btn.gameObject.GetOrAdd<SetFullScreen>().Adaption = SetFullScreen.AdaptType.BG;
        }
    }


}
