/*
 * Controls one player's seat head: avatar, name, money, banker marker and the info panel's
 * position. Init must run first, since it stores the Orien and SitDir that AdjustUserInfoPanel and
 * SetSelfBank compare against. ShowHead redraws the avatar for a seated or departed player, and
 * the banker marker shows when GamingData.Banker equals this seat.
 */
using UnityEngine;
using Eldeto.Game.MaJiang.Base;
using Eldeto.Common;
using RenbeRio.Helper;
using Vip;
using RenbeRio;
public class UI_UserHeadRef : MonoBehaviour
{
    public GameObject UserInfoPanel;
    public UILabel UserName;
    public UILabel UserMoney;
    public GameObject Maker;
    public GameObject HeaderPress;
    public UISprite HeadBG;
    public UISprite HeadImage;

    public Orientation Orien { get; private set; }
    public SitDirection SitDir { get; private set; }
    /// <summary>
    /// Keeps the panel's x and y but sets its depth to panelZ, hides the panel, and resets name,
    /// money and markers to their starting visibility.
    /// </summary>
    public void Init(Orientation orien, float panelZ, string usernickName, long money, byte direction)
    {
        Orien = orien;
        SitDir = (SitDirection)direction;
        UserInfoPanel.transform.localPosition = new Vector3(UserInfoPanel.transform.localPosition.x, UserInfoPanel.transform.localPosition.y, panelZ);
        UserInfoPanel.SetActive(false);

        UserName.gameObject.SetActive(true);

        UserHeaderUtil.GetSubStringWithDot(usernickName, UserName);
        
        UserMoney.transform.parent.gameObject.SetActive(true);
        UserMoney.text = money + "";
        // The click component is added if missing, then given the seat byte so a head click knows
        // its seat.
        RenbeRio.Helper.UtilGameObject.GetOrAdd<HeadClick>(HeadImage.gameObject).direction = direction;
        Maker.SetActive(false);
        HeaderPress.SetActive(false);
    }
    static AvatarUtil.AvatarProxy avatarProxy;
    public void AdjustUserInfoPanel(UserInfo userInfo, UserHeaderUtil.UserHeaderPositionType type, float panelZ)
    {
        // Right-facing heads move the panel to x -250 in both cases; the banker marker is only
        // turned on here, never off.
        switch (type)
        {
            case UserHeaderUtil.UserHeaderPositionType.prepare:
                if (Orien == Orientation.Right)
                {
                    UserInfoPanel.transform.localPosition = new Vector3(-250, UserInfoPanel.transform.localPosition.y, panelZ);
                }
                else if (Orien == Orientation.Left)
                {
                    // Left-facing heads keep their position and only take the new depth.
                    UserInfoPanel.transform.localPosition = new Vector3(UserInfoPanel.transform.localPosition.x, UserInfoPanel.transform.localPosition.y, panelZ);
                }
                if (SitDir == GamingData.Banker)
                {
                    Maker.SetActive(true);
                }
                break;
            case UserHeaderUtil.UserHeaderPositionType.gaming:
                // A player who has left loses the name and money display; the panel position is
                // handled separately below.
                if (userInfo.leave)
                {
                    UserName.gameObject.SetActive(false);
                    UserMoney.transform.parent.gameObject.SetActive(false);
                }
                if (Orien == Orientation.Right)
                {
                    UserInfoPanel.transform.localPosition = new Vector3(-250, UserInfoPanel.transform.localPosition.y, panelZ);
                }
                if (SitDir == GamingData.Banker)
                {
                    Maker.SetActive(true);
                }
                break;
        }
    }
    public void ShowHead(UserInfo userInfo, UserHeaderUtil.UserHeaderPositionType type)
    {
        // Any VipAvatar object from an earlier call is destroyed first, so repeated calls do not
        // stack them.
        Transform vipAvatarTrans = HeadImage.transform.parent.Find("VipAvatar");
        if (vipAvatarTrans != null)
        {
            Destroy(vipAvatarTrans.gameObject);
        }
        if(type == UserHeaderUtil.UserHeaderPositionType.prepare)
        {
            HeadImage.width = 94;
            HeadImage.height = 95;
            HeadBG.width = 122;
            HeadBG.height = 158;
        }
        else
        {
            HeadImage.width = 94;
            HeadImage.height = 95;
            HeadBG.width = 122;
            HeadBG.height = 158;
        }
        //如果离座，隐藏头像框
        if (userInfo.leave)
        {
            // A departed player has every head element hidden, the banker marker included.
            HeadBG.spriteName = "head_bg";
            HeadBG.gameObject.SetActive(false);
            HeadImage.gameObject.SetActive(false);
            UserName.gameObject.SetActive(false);
            UserMoney.transform.parent.gameObject.SetActive(false);
            Maker.gameObject.SetActive(false);
        }
        else
        {
            HeadBG.spriteName = "head_bg";
            DebugLog.UnityLogErr("Set Avatar {0}:{1}", userInfo.Uid, userInfo.AvatarIndex);
            // The avatar sprite comes from the stored index; VIP data is requested separately
            // through a callback.
            HeadImage.spriteName = AvatarUtil.GetAvatar(userInfo.AvatarIndex);
            AvatarUtil.SetVipLogo(userInfo.Uid, new AvatarUtil.AvatarProxy(delegate(string avatar, Plugin_UserData data)
            {
                if (data.IsVip)
                {
                }
            }));
            HeadBG.gameObject.SetActive(true);
            HeadImage.gameObject.SetActive(true);
        }
    }
    public void SetSelfBank(bool show)
    {
        // The marker shows only when asked and this seat is the banker; otherwise it is hidden.
        if (show && GamingData.Banker == SitDir)
        {
            Maker.SetActive(true);
        }
        else
        {
            Maker.SetActive(false);
        }
    }
}
