/*
 * Fills a player info panel from a User: name, formatted money and score, win rate, games played
 * and avatar. A reward count comes from the local player's props, and other players show "???".
 * Hall user data controls whether the VIP badge and kick button appear. SetUserInfo stores the
 * user id, which KickOutThisPeople later sends, so it must run first.
 */
using UnityEngine;
using UnityEngine.UI;

using Eldeto.Common;
using Eldeto.DDZ3P;

using RenbeRio.Modules;
using RenbeRio.Helper;

public class PlayInfo_ManageDDZ3P : MonoBehaviour {
    public Text UserName;
    public Text Gold;
    public Text Win;
    public Text GameNum;
    public Text RewardNum;
    public Text ScoreNum;
    public Image Avatar;
    public Image Vip;
    /// <summary>
    /// Id of the shown user, set by SetUserInfo and used by KickOutThisPeople.
    /// </summary>
    uint _UserID;

    public void SetUserInfo(User userInfo)
    {
        UserName.text = userInfo.Username;
        Gold.text = PlayControlDDZ3P.GetInstance().FormatNumsToString(userInfo.Money);
        ScoreNum.text = PlayControlDDZ3P.GetInstance().FormatNumsToString(userInfo.Score);
        Win.text = userInfo.winRate;
        GameNum.text = userInfo.TotalNum.ToString();
        Avatar.sprite = UtilAtlas.GetUserAvatarById(userInfo.HeadLogo);
        _UserID = userInfo.userId;

        if (userInfo.userId == HallLogic.m_selfinfo.dwUserID)
        {
            int _count = PropModule.Singleton.m_MyPropInfoMap.GetPropNum(562);
            RewardNum.text = _count.ToString();
        }
        else
        {
            RewardNum.text = "???";
        }



        Eldeto.Common.HallLogic.UserData uData = Eldeto.Common.HallLogic.m_hallUserDataManager.GetUser(userInfo.userId);
        // Without hall data for this user, the badge and kick button are hidden and the rest of
        // the setup is skipped.
        if (uData == null)
        {
            Vip.gameObject.SetActive(false);
            transform.Find("Btn_CickOut").gameObject.SetActive(false);
            Debug.Log("temp is null");
            return;
        }

        //权限控制
        Vip.gameObject.SetActive(true);
        transform.Find("Btn_CickOut").gameObject.SetActive(true);
        // On the local player's own panel the kick button stays hidden whether or not they are
        // watching. On others' panels it shows only for a seated, non-watching player.
        if (userInfo.userId == HallLogic.m_selfinfo.dwUserID)
        {
            if (!PlayControlDDZ3P.GetInstance()._IS_WATCHER_)
            {
                transform.Find("Btn_CickOut").gameObject.SetActive(false);
            }
            else//旁观
            {
                transform.Find("Btn_CickOut").gameObject.SetActive(false);
            }

        }
        else
        {
            if (!PlayControlDDZ3P.GetInstance()._IS_WATCHER_)//不是旁观者
            {
                transform.Find("Btn_CickOut").gameObject.SetActive(true);
            }

            else//旁观
            {
                transform.Find("Btn_CickOut").gameObject.SetActive(false);
            }
        }

        //VIP是否有效
        bool vipActive = uData.IsNewVIPActive();

        vipActive = true;
        byte vipGrade = uData.GetVIPGrade();

        Vip.gameObject.SetActive(true);
        int i = (int)vipGrade;

        // The badge sprite is looked up by name from the grade, for example grade 3 gives "v3".
        string str = string.Format("v{0}", i);
        Vip.sprite = PlayControlDDZ3P.GetInstance().CardImage.transform.GetComponent<ImageTitle>().Get(str);

        Vip.transform.GetComponent<HelperSetGray>().Gray = !vipActive;
    }

    public void KickOutThisPeople()
    {
        // A nonzero result is used as the index of the message shown in the message panel.
        uint kickResult = CommModule.Singleton.KickUser(_UserID);
        if(kickResult != 0)
        {
            PlayControlDDZ3P.GetInstance()._script_panel.CreateMsgShowPanel(MsgInfoConfig.GetInstance().getKickMsgByIndex(kickResult),0);
        }
    }
}
