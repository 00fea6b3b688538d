/*
 * Runs the confirmation panel shown before leaving the game. The instance registers itself as a
 * static singleton in Start and hides itself at once. The static Show and Hide methods do nothing
 * until Start has run. Showing the panel closes the help and settings panels and binds Escape to
 * hide it. Hiding the panel removes that key binding. Confirm forces an exit from the game scene,
 * while "leave for now" and cancel both only hide the panel.
 */
using UnityEngine;
using RenbeRio.Helper;

/// <summary>
/// 支援玩法离开游戏之前提示
/// </summary>
public class LeftTipPan : MonoBehaviour
{
    static LeftTipPan Singleton;

    public GameObject Btn_cancel;
    public GameObject Btn_confirm;
    public GameObject Btn_left;
    void Start()
    {
        // Only the most recent instance to run Start is reachable from the static methods.
        Singleton = this;    
        gameObject.SetActive(false);
    }

    public static void HideLeftTipPan()
    {
        if(Singleton != null)
        {
            Singleton.gameObject.SetActive(false);
            // The key name must match the one passed to Regist in ShowLeftTipPan, or the Escape
            // handler stays registered.
            HelperKeyEvent.Remove("XLPanel_LeftTip", KeyCode.Escape);
        }

    }
	 public static void ShowLeftTipPan()
	 {
			if(Singleton != null)
			{
				Singleton.gameObject.SetActive(true);
                helpPan.Hide();
                HidePanelUtil.HideSettingPanel();
				// Escape routes to HideLeftTipPan, so it both hides the panel and unregisters
				// itself.
				HelperKeyEvent.Regist(Singleton.gameObject, "XLPanel_LeftTip", KeyCode.Escape, () =>
				{
					HideLeftTipPan();
				});
			}
	}
    //确定
    public void ClickConfirm()
    {
	        // Leaving is forced through the scene manager with true; this panel makes no leave
	        // request of its own.
	        XLCH_SceneManage.Instance.ForceExitGameScene(true);
    }
    //暂时离开
    public void ClickLeft()
    {
        HideLeftTipPan();
    }
    //取消
    public void ClickCancel()
    {
        HideLeftTipPan();
    }
}
