/*
 * Closes the user-info and ting panels after a tap elsewhere. A tap clears the show flags and
 * starts a 0.2-second timer. A panel opened by that same tap sets its flag back to true within the
 * window and survives; a panel whose flag is still false when the timer ends is hidden.
 */
using UnityEngine;
using Eldeto.Game.MaJiang.Base;

public class HidePanelUtil
{		
	public static bool showUserInfoPanel = false;
	public static bool showChaTingPanel = false;
	public static bool showChaHuPanel = false;
	private static bool hasClcik=false;
	private static float hideTime = 0;
	
	public static void ini(){
		showUserInfoPanel = false;
		showChaTingPanel = false;
		showChaHuPanel = false;
		hasClcik = false;
		hideTime = 0;
	}
	
	internal static void updateHidePanel()
	{
		if (hasClcik){
			hideTime+=Time.deltaTime;
			if (hideTime >= 0.2f) {
				//影藏头像
			    if(!showUserInfoPanel)
				{
					UserHeaderUtil.HideUserInfoPanel();
				}
				//影藏查听界面
				if (!showChaTingPanel) {
					ChaTingUtil.HideAndEndChaTing();
				}
				hasClcik=false;
			}
		}
		bool isClick = Input.GetMouseButtonDown(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began);
		// Taps during the pending window are ignored, so one tap starts only one timer.
		if(isClick && !hasClcik){
			hasClcik=true;
			showUserInfoPanel = false;
			showChaTingPanel = false;
			showChaHuPanel = false;
			hideTime = 0;
		}
	}
	
	public static void HideSettingPanel(){
		//当点击出现左上角所有按钮，玩家点击屏幕上任意位置，所有按钮均被收回
		GameObject setGrid=GameObject.Find("UI Root (2D)/Camera/AnchorCenter");
		Transform settingTrans = setGrid.transform.Find("Setting");
		GameObject SettingObj = settingTrans != null ? settingTrans.gameObject : null;
		
		if (SettingObj != null) {
			Setting setting = SettingObj.transform.GetComponent<Setting>();
            setting.OnClose(null);
		}
	}
}
