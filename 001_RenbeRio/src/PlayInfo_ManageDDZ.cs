/*
 * Fills a player info panel from a User record: name, formatted money and score, win rate, game
 * count and avatar. The reward count is read from the local prop map only when the shown user is
 * the local player; anyone else sees "???". A lookup in the hall user data then decides whether
 * the VIP badge and the kick button appear. The user id stored here is what KickOutThisPeople
 * later sends to CommModule, and CloseBtnAddOnClickListener must be called separately to wire the
 * Close button.
 */
using UnityEngine;
using UnityEngine.UI;
using Eldeto.Common;
using RenbeRio.Helper;
using DG.Tweening;

public class PlayInfo_ManageDDZ : MonoBehaviour
{

    public Text UserName;
    public Text Gold;
    public Text Win;
    public Text GameNum;
    public Text RewardNum;
    public Text ScoreNum;

    public Image Avatar;
    public Image Vip;

    private uint _UserID;

    public void SetUserInfo(User userInfo)
    {
        UserName.text = userInfo.Username;
        Gold.text = PlayControl.GetInstance().FormatNumsToString(userInfo.Money);
        ScoreNum.text = PlayControl.GetInstance().FormatNumsToString(userInfo.Score);
        Win.text      = userInfo.winRate;
        GameNum.text  = userInfo.TotalNum.ToString();
        Avatar.sprite =  UtilAtlas.GetUserAvatarById(userInfo.HeadLogo);

        // Kept so the kick button acts on the user shown most recently; it stays zero until
        // SetUserInfo runs.
        _UserID = userInfo.userId;

        if (userInfo.userId == HallLogic.m_selfinfo.dwUserID)
        {
            int rewardNum = PropModule.Singleton.m_MyPropInfoMap.GetPropNum(562);
            RewardNum.text = rewardNum.ToString();
        }
        else
        {
            RewardNum.text = "???";
        }

        HallLogic.UserData user = HallLogic.m_hallUserDataManager.GetUser(userInfo.userId);

        // A user missing from the hall data manager gets neither the VIP badge nor the kick
        // button, and the VIP setup below is skipped.
        if (user == null)
        {
            Vip.gameObject.SetActive(false);
            transform.Find("Btn_Kick").gameObject.SetActive(false);
            return;
        }

        Vip.gameObject.SetActive(true);

        // Net effect: the kick button shows only for another player, and only when the local
        // client is not a watcher.
        if (userInfo.userId == HallLogic.m_selfinfo.dwUserID)
        {
            if (!PlayControl.GetInstance()._IS_WATCHER_)
            {
                transform.Find("Btn_Kick").gameObject.SetActive(false);
            }
            else
            {
                transform.Find("Btn_Kick").gameObject.SetActive(false);
            }
        }
        else
        {
            if (!PlayControl.GetInstance()._IS_WATCHER_)
            {
                transform.Find("Btn_Kick").gameObject.SetActive(true);
            }
            else
            {
                transform.Find("Btn_Kick").gameObject.SetActive(false);
            }
        }

        bool   active = user.IsNewVIPActive();

        active = true;

        var level = user.GetVIPGrade();

        Vip.gameObject.SetActive(true);

        // The grade's integer value picks the sprite key, e.g. grade 3 gives "v3".
        int nIndex = (int)level;
        string strVip = string.Format("v{0}", nIndex);
        Vip.sprite = PlayControl.GetInstance().CardImage.transform.GetComponent<RenbeRio.Modules.ImageTitle>().Get(strVip);
        Vip.transform.GetComponent<RenbeRio.Helper.HelperSetGray>().Gray = !active;
    }

    public void KickOutThisPeople()
    {
        uint nReturnErr = CommModule.Singleton.KickUser(_UserID);

        // A non-zero return is an error index that MsgInfoConfig turns into the message shown in
        // the panel.
        if (nReturnErr != 0)
        {
            PlayControl.GetInstance()._script_panel.CreateMsgShowPanel(MsgInfoConfig.GetInstance().getKickMsgByIndex(nReturnErr), 0f, null);
        }
    }

    public void CloseBtnAddOnClickListener()
    {
        // The Close child's click destroys the whole panel object, and each call adds another
        // listener.
        Button PiCloseBtn = transform.transform.transform.Find("Close").GetComponent<Button>();
        PiCloseBtn.onClick.AddListener(delegate ()
        {
            Destroy(this.gameObject);

        });
    }
}
