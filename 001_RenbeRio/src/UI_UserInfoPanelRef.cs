/*
 * Fills a player detail panel from a UserInfo and offers a kick button. SetUserInfo stores the
 * player's id in _UserID, which KickOutThisPeople later sends to CommModule.
 */
using UnityEngine;
using RenbeRio;
using RenbeRio.Helper;
using Vip;
using Eldeto.Common;

public class UI_UserInfoPanelRef : MonoBehaviour
{
    public UILabel UserName;
    public UILabel Coin;
    public UILabel Win;
    public UILabel GameNum;
    public UISprite Avatar;
    public UISprite Sex;
    public UISprite Vip;
    public GameObject KickOne;

    private uint _UserID;

    public void SetUserInfo(UserInfo userInfo)
    {
        UserName.text = userInfo.Nickname;

        // Match rooms drop the gold icon and prefix the money with the configured match_life text.
        if (HallLogic.CurrentRoom.isMatchRoom)
        {
            Transform gold_icon_trans = transform.Find("gold_icon");
            if (gold_icon_trans != null)
            {
                Destroy(gold_icon_trans.gameObject);
            }
            Coin.text = HelperConfig.Load("game").GetString("match_life") + userInfo.Money;
        }
        else
        {
            Coin.text = userInfo.Money + "";
        }
        _UserID = (uint)userInfo.Uid;

        Win.text = GameMain.Get("win") + userInfo.win;
        GameNum.text = GameMain.Get("totalgamenum") + userInfo.totalGameNumber;

        Avatar.spriteName = AvatarUtil.GetAvatar(userInfo.AvatarIndex);
        string sex = userInfo.Sex ? "man" : "woman";
        Sex.spriteName = sex;
        Sex.MakePixelPerfect();
        var tmpData = HallLogic.m_hallUserDataManager.GetUser(_UserID);
        // With no hall record the VIP badge is hidden and the method ends, so the kick button
        // update below is skipped.
        if (null == tmpData)
        {
            Vip.gameObject.SetActive(false);
            return;
        }

        var isActive = tmpData.IsNewVIPActive();
        isActive = true;
        var grade = tmpData.GetVIPGrade();
        var curGrade = (int)grade;
        // Grade 3, for example, selects sprite v3.
        Vip.spriteName = string.Format("v{0}", curGrade);
        Vip.transform.GetComponent<HelperSetNGUIGray>().Gray = !isActive;
        Vip.gameObject.SetActive(true);

        KickOne.gameObject.SetActive(false);
        // Kick is offered only when WatchMark is 0 and the panel shows someone other than the
        // local user.
        if (GamingData.WatchMark == 0 && _UserID != HallLogic.m_selfinfo.dwUserID)
        {
            KickOne.gameObject.SetActive(true);
        }
    }

    public void KickOutThisPeople()
    {
        uint code = CommModule.Singleton.KickUser(_UserID);

        // A nonzero result code is shown through its configured kick message; zero shows nothing.
        if (code != 0)
        {
            GameRootPanel.CreateMsgShowPanel(MsgInfoConfig.GetInstance().getKickMsgByIndex(code));
        }
    }

}
