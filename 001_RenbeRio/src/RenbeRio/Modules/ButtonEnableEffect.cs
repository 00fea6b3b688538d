/*
 * Switches a button between enabled and disabled in one call. It sets the Button's interactable
 * flag, turns each optional click listener on or off when it is present, and greys the button out
 * when it is disabled.
 */
using UnityEngine;
using UnityEngine.UI;
using RenbeRio;
using RenbeRio.Helper.EventSystems;
using RenbeRio.Helper;

namespace RenbeRio.Modules
{
    [RequireComponent(typeof(Button))]

    [RequireComponent(typeof(HelperSetGray))]

    public class ButtonEnableEffect : MonoBehaviour
    {
        public void SetInteractable(bool isInterActive)
        {
            Button button = GetComponent<Button>();
            button.interactable = isInterActive;
            // Each listener type is looked up on its own and skipped if absent, so the button may
            // carry any mix of them.
            UGUIClickTrigger clickLisenter = GetComponent<UGUIClickTrigger>();
            if (clickLisenter != null)
            {
                clickLisenter.OnListen = isInterActive;
            }
            EventTriggerListener eventLisenter = GetComponent<EventTriggerListener>();
            if (eventLisenter != null)
            {
                eventLisenter.enabled = isInterActive;
            }
            UGUIOnClick onClickLisenter = GetComponent<UGUIOnClick>();
            if (onClickLisenter != null)
            {
                onClickLisenter.OnLinsten = isInterActive;
            }
            HelperSetGray grayEffect = GetComponent<HelperSetGray>();
            // Gray is the inverse of the flag: SetInteractable(false) sets Gray to true, and
            // SetInteractable(true) clears it.
            if (grayEffect)
            {
                grayEffect.Gray = !isInterActive;
            }
        }
    }

}
