/*
 * Holds the inspector-bound UI references and the per-cell behaviour for the mail screens.
 * JYMailItem draws one mail row and tracks read state through a per-user key list in PlayerPrefs.
 * Either of its buttons opens the detail panel. JYPropItem draws one reward icon, using an atlas
 * sprite or falling back to a URL download. JYMailInfoRef and JYMailRef only expose scene objects
 * that the mail views read from their prefabs. The read keys written here are the ones SetRedPoint
 * and JYMailView.Sort look up later, so the key format must match in all three places.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UI.Common;
using Eldeto.Common;
using RenbeRio;
using RenbeRio.Helper;

public class JYMailInfoRef : MonoInject
{
    public Text Title;
    public Text Content_txt;

    public Text Text_sure;

    public LoopHorizontalScrollRect ScrollRect;
    public Button Button_Sure;

    [InspectorName("ScrollRect_Content")]
    public GameObject ScrollRectContent;
    [InspectorName("Content_Text")]
    public Text Content;
}

public class JYMailItem : MonoInject
{
    public Text Title;
    public Text Content;
    public Text Time;
    public Button Read_btn;
    public Button Get_btn;
    public GameObject RedPoint;

    /// <summary>
    /// Set by ScrollCellContent. Both button handlers and the read-state helpers dereference it, so
    /// a cell must be bound before it is clicked.
    /// </summary>
    MailDataManager.MailItem mailData;
    void Start()
    {
        // Opening a mail first marks it read and hides its red point, then shows the detail panel.
        // The read key suffix is KEY_EMAIL for attachment mail and KEY_NOTICE for every other
        // kind.
        Read_btn.onClick.AddListener(() =>
        {
            CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.MAIL, BuryingID.EM_ViewId.MAIL, BuryingID.EM_ButtonId.HALL_open_mail, string.Empty, mailData.Id);

            if (mailData is MailDataManager.MailAttachItem)
            {
                SetReadState(Contants.KEY_EMAIL);
            }
            else
            {
                SetReadState(Contants.KEY_NOTICE);
            }
            RedPoint.SetActive(false);

            // When the list panel is visible, it is pushed onto the view manager before the detail
            // panel is shown over it.
            JYMailView mailView = RenbeRio.Singleton<UIViewManager>.Instance.Get<JYMailView>("Panel_Mail");
            if (mailView != null && mailView.IsShowing())
            {
                RenbeRio.Singleton<UIViewManager>.Instance.Push(mailView);
            }
            RenbeRio.Singleton<UIViewManager>.Instance.ShowUI<JYMailInfoView>("Panel_MailInfo", false).SetData(mailData);
        });
        Get_btn.onClick.AddListener(() =>
        {
            // Same steps as the read button, except that the detail panel opens before the mail is
            // marked read.
            CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.MAIL, BuryingID.EM_ViewId.MAIL, BuryingID.EM_ButtonId.MAIL_open_mailinfobtn, string.Empty, mailData.Id);

            JYMailView mailView = RenbeRio.Singleton<UIViewManager>.Instance.Get<JYMailView>("Panel_Mail");
            if (mailView != null && mailView.IsShowing())
            {
                RenbeRio.Singleton<UIViewManager>.Instance.Push(mailView);
            }
            RenbeRio.Singleton<UIViewManager>.Instance.ShowUI<JYMailInfoView>("Panel_MailInfo", false).SetData(mailData);
            if (mailData is MailDataManager.MailAttachItem)
            {
                SetReadState(Contants.KEY_EMAIL);
            }
            else
            {
                SetReadState(Contants.KEY_NOTICE);
            }
            RedPoint.SetActive(false);
        });
    }
    /// <summary>
    /// Builds the key "&lt;userId&gt;_&lt;mailId&gt;&lt;suffix&gt;"; for example, user 1001 and
    /// mail 7 give "1001_7" followed by the suffix. The key is added to the KEY_MAIL list only if
    /// absent, so repeated clicks store it once. REFRESH_READ_POINT then makes JYMailController
    /// notify listeners to refresh the read-point cache.
    /// </summary>
    void SetReadState(string str)
    {
        string val = Eldeto.Common.HallLogic.m_selfinfo.dwUserID + "_" + mailData.Id + str;
        if (!HelperFile.IsContainsValueFromPlayerPrefs(Contants.KEY_MAIL, val))
            HelperFile.AddStringToPlayerPrefs(Contants.KEY_MAIL, val);
        RenbeRio.Modules.JYMailController.Singleton.DoTask(TaskType.REFRESH_READ_POINT);
    }
    void ScrollCellIndex(int index)
    {

    }

    /// <summary>
    /// Binds a mail to this cell. It stores the mail for the button handlers, fills the texts, and
    /// sets the red point using the suffix that matches the mail's kind.
    /// </summary>
    void ScrollCellContent(MailDataManager.MailItem data)
    {
        mailData = data;
        if (data is MailDataManager.MailAttachItem)
        {
            CommonSetData(data);
            SetRedPoint(Contants.KEY_EMAIL);
            //附件邮件  
        }
        else
        {
            SetRedPoint(Contants.KEY_NOTICE);
            CommonSetData(data);
        }

    }

    void CommonSetData(MailDataManager.MailItem data)
    {
        Title.text = data.Title;
        // Content longer than 13 characters is cut to its first 10 plus "...", so a 20-character
        // text shows 10 characters and the ellipsis. Content of 13 characters or fewer is shown
        // whole.
        if (data.Content.Length > 13)
        {
            Content.text = StringUtils.Contact(data.Content.Substring(0, 10), "...");
        }
        else
        {
            Content.text = data.Content;
        }

        // Round-tripping both times through the short date string drops the time of day, so c.Days
        // counts whole calendar days between the two dates.
        var a = Convert.ToDateTime(DateTime.Now.ToShortDateString());
        var b = Convert.ToDateTime(data.Time.ToShortDateString());
        var c = b.Subtract(a);

        // The absolute day count picks the label. 0 shows the within-one-day label, 1 to 29 shows
        // the count with a days-ago suffix, and 30 or more shows whole months by integer division;
        // for example, 45 days gives 45 / 30 = 1 month.
        if (Math.Abs(c.Days) < 1)
        {
            Time.text = "1天内";
        }
        else if (Math.Abs(c.Days) < 30)
        {
            Time.text = StringUtils.Contact(Math.Abs(c.Days), "天前");
        }
        else
        {
            Time.text = StringUtils.Contact(Math.Abs(Math.Abs(c.Days) / 30), "月前");
        }
    }

    /// <summary>
    /// Shows the red point only when the read key, built as in SetReadState, is not yet stored
    /// under KEY_MAIL.
    /// </summary>
    void SetRedPoint(string str)
    {
        string val = Eldeto.Common.HallLogic.m_selfinfo.dwUserID + "_" + mailData.Id + str;
        if (!HelperFile.IsContainsValueFromPlayerPrefs(Contants.KEY_MAIL, val))
            RedPoint.SetActive(true);
        else
            RedPoint.SetActive(false);
    }

}

public class JYMailRef : MonoInject
{
    public LoopVerticalScrollRect ScrollRect;
    public GridLayoutGroup Grid;
    //红点
    public GameObject RedPoint;

    public GameObject NoMailTip;

    public GameObject Waiting;
}

public class JYPropItem : MonoInject
{
    public Image Prop_icon;
    public Text Prop_num;

    public RenbeRio.Helper.HelperWebImage Prop_urlIcon;

    [InspectorName("Prop_icon")]
    public PropIconAdjuster CommonIconAdjuster;
    [InspectorName("Prop_urlIcon")]
    public PropIconAdjuster UrlIconAdjuster;
    void ScrollCellIndex(int index)
    {

    }

    /// <summary>
    /// The URL icon is hidden first so a reused cell does not keep a previous download. Reward
    /// types other than the three handled cases only update the count text.
    /// </summary>
    public void ScrollCellContent(PropItem data)
    {
        Prop_urlIcon.gameObject.SetActiveself(false);
        switch ((EM_RewardType)data.PropType)
        {
            //1是点券类型
            case EM_RewardType.PointCardType:
                Prop_icon.gameObject.SetActive(true);
                // Point-card icons use the atlas sprite named after the numeric type, with a size
                // limit scaled to 86% of the adjuster's LimitVect.
                UtilAtlas.SetSpriteName(Prop_icon, data.PropType.ToString(), "PropAtlas");
                CommonIconAdjuster.AdjustWithLimitParam(CommonIconAdjuster.LimitVect * 0.86f);
                break;

            //3是钻石类型
            case EM_RewardType.DiamondType:
            //6是公用道具
            case EM_RewardType.PropType:
                //图集中没有道具图片时，改用URL加载
                if (UtilAtlas.GetSprite(data.Id.ToString(), "PropAtlas") == null)
                {
                    //显示Url
                    Prop_urlIcon.gameObject.SetActive(true);
                    // The icon is resized only when the download reports success; a failed
                    // download leaves it unadjusted.
                    Prop_urlIcon.OnDoneCall = (state, download) =>
                    {
                        if (state)
                        {
                            UrlIconAdjuster.Adjust();
                        }
                    };
                    Prop_urlIcon.Replace(data.iconUrl);
                    Prop_icon.gameObject.SetActive(false);
                }
                else
                {
                    Prop_urlIcon.gameObject.SetActive(false);
                    Prop_icon.gameObject.SetActive(true);
                    //设置道具图片和容器
                    UtilAtlas.SetSpriteName(Prop_icon, data.Id.ToString(), "PropAtlas");
                    CommonIconAdjuster.Adjust();
                }
                break;
        }
        // mViewName supplies the displayed count text.
        Prop_num.text = data.mViewName.ToString();
    }

    //设置通用数据
    public void SetCommonRewardInfo(PropItem data)
    {
        // Follows the same layout rules as ScrollCellContent, but the branch comes from rewardType
        // and the atlas key from the numeric propIdType. CommonType takes both the sprite name and
        // the atlas name from the data.
        Prop_urlIcon.gameObject.SetActiveself(false);
        switch (data.rewardType)
        {

            //0是其他类型
            case EM_RewardType.CommonType:
                // This branch does not change Prop_icon's active state, so the icon keeps whatever
                // state the cell had before.
                UtilAtlas.SetSpriteName(Prop_icon, data.spriteName, data.atlasName);
                CommonIconAdjuster.Adjust();
                Prop_num.text = data.mViewName;
                break;
            //1是点券类型
            case EM_RewardType.PointCardType:
                Prop_icon.gameObject.SetActive(true);
                UtilAtlas.SetSpriteName(Prop_icon, ((int)data.rewardType).ToString(), "PropAtlas");
                Prop_num.text = data.mViewName;
                CommonIconAdjuster.AdjustWithLimitParam(CommonIconAdjuster.LimitVect * 0.86f);
                break;
            //道具
            //3是钻石类型
            case EM_RewardType.DiamondType:
            //6是公用道具
            case EM_RewardType.PropType:
                //图集中没有道具图片时，改用URL加载
                if (UtilAtlas.GetSprite(((int)data.propIdType).ToString(), "PropAtlas") == null)
                {
                    //显示Url
                    Prop_urlIcon.gameObject.SetActive(true);
                    Prop_urlIcon.OnDoneCall = (state, download) =>
                    {
                        if (state)
                        {
                            UrlIconAdjuster.Adjust();
                        }
                    };
                    Prop_urlIcon.Replace(data.iconUrl);
                    Prop_icon.gameObject.SetActive(false);
                }
                else
                {
                    Prop_icon.gameObject.SetActive(true);
                    UtilAtlas.SetSpriteName(Prop_icon, ((int)data.propIdType).ToString(), "PropAtlas");
                    CommonIconAdjuster.Adjust();
                }
                Prop_num.text = data.mViewName;
                break;
        }

    }
}
