/*
 * Fills a small user-info panel with the user's name, VIP badge, avatar and avatar frame, gold and
 * coupon counters, and one switchable currency readout. The avatar is either a built-in sprite on
 * Button_Avatar or a web image on Button_ThirdAvatar, and showing one hides the other. The gold
 * and coupon counters go through UGUITextChangeEffect, whose Text is looked up the first time it
 * is needed. Gold, game coin, match coin and score share one currency icon and one Text.
 * HideCurrency hides that group until one of those setters shows it again.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using RenbeRio.Helper;


/// <summary>
/// 用户简易信息界面.
/// </summary>
public class UIUserSimpleInfo : MonoInject
{
    public Text Title;
    public Image Button_Avatar;
    public HelperWebImage Button_ThirdAvatar;
    public Text UserName;
    [NotInjectField]
    public Image Vip;
    public HelperSetGray VipSetGray;
    public UGUITextChangeEffect GoldNum;
    public UGUITextChangeEffect QuanNum;
    [NotInjectField]
    public Image CurrencyIcon;
    [NotInjectField]
    public Text CurrencyNum;
    [NotInjectField]
    public GameObject BtnSet;
    [NotInjectField]
    public GameObject BtnSafeBox;
    [NotInjectField]
    public GameObject BtnRecharge;
    [NotInjectField]
    public GameObject BtnBack;
    [NotInjectField]
    public RectTransform NameRectTrans;
    [NotInjectField]
    public RectTransform NameBGRectTrans;
    [SerializeField]
    private Image Avatar_BG;

    /// <summary>
    /// 设置用户默认头像.
    /// </summary>
    public void SetAvatar()
    {
        // Only one avatar object is visible at a time, so the web image is hidden before the
        // built-in sprite is set.
        Button_Avatar.gameObject.SetActiveself(true);
        Button_ThirdAvatar.gameObject.SetActiveself(false);
        
        UtilAtlas.SetSpriteName(Button_Avatar, UtilAtlas.GetUserAvatarSpriteName(), "UserHeadAtlas", true, string.Empty);
    }

    /// <summary>
    /// 设置三方登录用户头像.
    /// </summary>
    /// <param name="url">URL.</param>
    public void SetThirdAvatar(string url)
    {
        // A null or empty URL falls back to the built-in avatar.
        if (string.IsNullOrEmpty(url))
        {
            SetAvatar();
            return;
        }

        Button_Avatar.gameObject.SetActiveself(false);
        Button_ThirdAvatar.gameObject.SetActiveself(true);

        // Loads the image at url into the third-party avatar, which is now the visible one.
        Button_ThirdAvatar.Replace(url);
        
    }

    #region UIMainScene.cs
    public void SetInfo(string userName, int vip, bool valid)
    {
        UserName.text = userName;
        // Vip is marked NotInjectField and may be unassigned; when it is null, both the badge
        // sprite and its grey state are skipped.
        if (null != Vip)
        {
            UtilAtlas.SetSpriteName(Vip, "vip_" + vip, "CommonLandAtlas", true, string.Empty);
            // The badge sprite is named "vip_" plus the level, and it is greyed out when valid is
            // false.
            VipSetGray.Gray = !valid;
        }
    }

    public void SetAvatarFrame(string icon)
    {
        UtilAtlas.SetSpriteName(Avatar_BG , icon, "PropAtlas", true , string.Empty);
    }
    #endregion

    public void SetGold(long gold)
    {
        // The Text is fetched from the same object on first use and reused after that.
        if(GoldNum.NumText == null)
        {
            GoldNum.NumText = GoldNum.GetComponent<Text>();
        }
        // Passing gold as both arguments sets the number directly instead of moving from an
        // earlier value.
        GoldNum.SetChangeText(gold, gold);
    }

    public void SetCoupon(long coupon)
    {
        if (QuanNum.NumText == null)
        {
            QuanNum.NumText = QuanNum.GetComponent<Text>();
        }
        QuanNum.SetChangeText(coupon, coupon);
    }

    public void SetGoldTween(long gold)
    {
        if (GoldNum.NumText == null)
        {
            GoldNum.NumText = GoldNum.GetComponent<Text>();
        }
        if (!string.IsNullOrEmpty(GoldNum.NumText.text))
        {
            long thisNum = 0;
            // Starts from the number currently displayed; for example a shown 500 and a new gold
            // of 800 pass 500 and 800. If the text does not parse as a long, gold is passed as
            // both arguments.
            GoldNum.SetChangeText(long.TryParse(GoldNum.NumText.text, out thisNum) ? thisNum : gold, gold);
        }
        else
        {
            GoldNum.SetChangeText(gold, gold);
        }
    }

    public void SetCouponTween(long coupon)
    {
        if (QuanNum.NumText == null)
        {
            QuanNum.NumText = QuanNum.GetComponent<Text>();
        }
        if (!string.IsNullOrEmpty(QuanNum.NumText.text))
        {
            long thisNum = 0;
            // Same as SetGoldTween: starts from the coupon text already shown, or uses coupon for
            // both arguments when that text is empty or not a number.
            QuanNum.SetChangeText(long.TryParse(QuanNum.NumText.text, out thisNum) ? thisNum : coupon, coupon);
        }
        else
        {
            QuanNum.SetChangeText(coupon, coupon);
        }
    }
    /// <summary>
    /// 显示隐藏设置按钮.
    /// </summary>
    /// <param name="show">If set to <c>true</c> show.</param>
    public void ShowSetBtn(bool show)
    {
        BtnSet.SetActiveself(show);
    }

    /// <summary>
    /// 隐藏货币.
    /// </summary>
    public void HideCurrency()
    {
        // Hides the parent group, which holds CurrencyIcon; SetCurrencyNum shows it again.
        CurrencyIcon.transform.parent.gameObject.SetActiveself(false);
    }

    /// <summary>
    /// 设置金币数量.
    /// </summary>
    /// <param name="num">Number.</param>
    public void SetGoldCoin(long num)
    {
        SetCurrencyNum(num);
        
        // Each currency setter writes the number first, then swaps the shared icon's sprite name.
        UtilAtlas.SetSpriteName(CurrencyIcon, "gold", "CommonLandAtlas", true, string.Empty);
    }

    public void SetGameCoin(long num)
    {
        SetCurrencyNum(num);

        UtilAtlas.SetSpriteName(CurrencyIcon, "jetton", "CommonLandAtlas", true, string.Empty);
    }

    public void SetMatchCoin(long num)
    {
        SetCurrencyNum(num);

        UtilAtlas.SetSpriteName(CurrencyIcon, "match", "CommonLandAtlas", true, string.Empty);
    }

    public void SetIntegral(long num)
    {
        SetCurrencyNum(num);
        
        UtilAtlas.SetSpriteName(CurrencyIcon, "score", "CommonLandAtlas", true, string.Empty);
    }

    private void SetCurrencyNum(long num)
    {
        // Shows the group again, so every currency setter undoes HideCurrency.
        CurrencyIcon.transform.parent.gameObject.SetActiveself(true);
        CurrencyNum.text = num.ToString();
    }
}
