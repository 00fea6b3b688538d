/*
 * Handles presses and clicks on a player's head icon. A press shows or hides the pressed
 * highlight, but only when Enable is set. A click toggles the info panel: clicking the head whose
 * panel is already open closes it. Otherwise the click looks up the player at index direction in
 * GamingData.CardPlayers, and for a present player closes any other panel, fills this one and
 * records it as the current panel in UserHeaderUtil.
 */
using UnityEngine;

public class HeadClick : MonoBehaviour
{

    /// <summary>
    /// This holds the UI references for this head: the pressed-state object and the info panel.
    /// </summary>
    public UI_UserHeadRef Reffer;
    //16个头像对应的方向，0左1右2围观3上
    public byte direction;

    //show用于判断是否显示信息面板
    	public bool show;

    //Enable:自己的头像没有赋值时还是账号，点击会报空指向错误，所以是否响应点击操作
    public bool Enable;

    void Start()
    {

    }

    void Update()
    {

    }
    void OnPress(bool isDown)
    {
        if (!Enable)
        {
            return;
        }
        // The highlight follows the press state directly: it shows while the head is held down and
        // hides when released.
        Reffer.HeaderPress.SetActive(isDown);
    }
    void OnClick()
    {
        //是当前显示的用户头像信息面板则点击关闭
        if (UserHeaderUtil.getCurrentUserInfoPanelIndex() == direction)
        {
            UserHeaderUtil.HideUserInfoPanel();
            return;
        }

        UserInfo userinfo = GamingData.CardPlayers[(int)direction];
        if (userinfo != null)
        {
            // Seats marked as left, including Init's placeholders, get no panel.
            if (!userinfo.leave)
            {
                UserHeaderUtil.HideUserInfoPanel();
                this.Reffer.UserInfoPanel.SetActive(true);

                UI_UserInfoPanelRef reffer = Reffer.UserInfoPanel.GetComponent<UI_UserInfoPanelRef>();
                if (reffer == null)
                {
                    return;
                }
                reffer.SetUserInfo(userinfo);

                HidePanelUtil.showUserInfoPanel = true;

                // Recording the panel here is what lets a second click on the same head close it.
                UserHeaderUtil.setCurrentUserInfoPanel(Reffer.UserInfoPanel, direction);
            }
        }



    }


}
