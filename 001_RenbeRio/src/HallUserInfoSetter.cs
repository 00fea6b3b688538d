/*
 * Drives a hall header that shows the player's avatar and name, shows one of four balances, and
 * opens or closes an expandable user info panel. Each balance setter activates its own row's
 * parent object and hides the other three. Init forces the closed state, OnClickUserInfoPanel
 * toggles between open and closed, and OnClickBackKeyCode only closes. All three share
 * mUserInfoIsOpen, so the arrow rotation, background alpha, blocker and optional View visibility
 * must change together with that flag.
 */
using DG.Tweening;
using RenbeRio;
using RenbeRio.Modules;
using System;
using UnityEngine;
using UnityEngine.UI;

public class HallUserInfoSetter : MonoBehaviour
{
    public GameObject BtnShare;
    public GameObject BtnCoupon;

    public Text UserMatchCoin;
    public Text UserGold;
    public Text UserGameCoin;
    public Text UserIntegral;
    public Text UserName;
    public Image UserAvatar;
    public Image UserAvatarBG;
    public GameObject View;
    public GameObject UserInfoPanel;
    public GameObject BtnOpenUserInfo;
    public RenbeRio.Helper.HelperSetAlpha SimpleUserInfoBG;
    public GameObject Blocker;
    public RectTransform SafeBoxBtn;
    public RectTransform CouponBtn;

    /// <summary>
    /// When true, View is deactivated while the panel is open and reactivated on close; Init only
    /// resets View's scale to one when this is false.
    /// </summary>
    public bool HideView;

    private bool mUserInfoIsOpen;

    /// <summary>
    /// Euler angles for the toggle button: zero when closed, and 180 degrees around Z when open to
    /// flip the arrow.
    /// </summary>
    private Vector3 mArrowUp = Vector3.zero;
    private Vector3 mArrowDown = new Vector3(0, 0, 180);

    public void SetInfo(string avatarSprite, string name)
    {
        // The background sprite is always the same; only the avatar sprite comes from the caller,
        // and both come from the same atlas.
        RenbeRio.Helper.UtilAtlas.SetSpriteName(UserAvatarBG, "Avatar_BGCommon", "UserHeadAtlas", true);
        RenbeRio.Helper.UtilAtlas.SetSpriteName(UserAvatar, avatarSprite, "UserHeadAtlas", true);

        UserName.text = name;
    }

    public void SetGold(long gold)
    {
        // For example, SetGold(500) leaves only the gold row visible, showing "500", and hides the
        // integral, game coin and match coin rows.
        UserIntegral.transform.parent.gameObject.SetActive(false);
        UserGameCoin.transform.parent.gameObject.SetActive(false);
        UserMatchCoin.transform.parent.gameObject.SetActive(false);
        UserGold.transform.parent.gameObject.SetActive(true);
        UserGold.text = gold.ToString();
    }

    public void SetGameCoin(long num)
    {
        UserIntegral.transform.parent.gameObject.SetActive(false);
        UserGameCoin.transform.parent.gameObject.SetActive(true);
        UserGold.transform.parent.gameObject.SetActive(false);
        UserMatchCoin.transform.parent.gameObject.SetActive(false);
        UserGameCoin.text = num.ToString();
    }

    public void SetMatchCoin(long num)
    {
        UserIntegral.transform.parent.gameObject.SetActive(false);
        UserGameCoin.transform.parent.gameObject.SetActive(false);
        UserGold.transform.parent.gameObject.SetActive(false);
        UserMatchCoin.transform.parent.gameObject.SetActive(true);
        UserMatchCoin.text = num.ToString();
    }

    public void SetIntegral(long num)
    {
        UserGameCoin.transform.parent.gameObject.SetActive(false);
        UserMatchCoin.transform.parent.gameObject.SetActive(false);
        UserGold.transform.parent.gameObject.SetActive(false);
        UserIntegral.transform.parent.gameObject.SetActive(true);
        UserIntegral.text = num.ToString();
    }

    public void Init()
    {
        // Init does not toggle the panel; it always puts it in the closed state, whatever the flag
        // held before.
        if (View != null && HideView == false)
            View.transform.localScale = Vector3.one;
        UserInfoPanel.SetActive(false);
        BtnOpenUserInfo.transform.eulerAngles = mArrowUp;
        SimpleUserInfoBG.Alpha = 1f;
        mUserInfoIsOpen = false;
        Blocker.SetActive(false);
    }

    public void OnClickBackKeyCode(out bool needContinue)
    {
        // needContinue stays true when the panel is closed, so the caller goes on handling the
        // back key. When the panel is open, this method closes it and sets needContinue to false.
        needContinue = true;
        if (mUserInfoIsOpen)
        {
            needContinue = false;
            if (View != null && HideView == true)
                RenbeRio.Helper.UtilGameObject.SetActiveself(View.gameObject, true);
            UserInfoPanel.SetActive(false);
            BtnOpenUserInfo.transform.eulerAngles = mArrowUp;
            SimpleUserInfoBG.Alpha = 1f;
            Blocker.SetActive(false);
            // This block only runs when the panel is open, so flipping the flag here always sets
            // it to false.
            mUserInfoIsOpen = !mUserInfoIsOpen;
        }
    }

    public void OnClickUserInfoPanel()
    {
        if (mUserInfoIsOpen)
        {
            if (View != null && HideView == true)
            {
                RenbeRio.Helper.UtilGameObject.SetActiveself(View.gameObject, true);
                // When View is shown again, a TableView is refreshed with the shared table model.
                // Any exception is logged and swallowed so the panel still closes.
                try
                {
                    BaseView activeView = View.GetComponent<ViewHolder>().View;
                    if (activeView is RenbeRio.Modules.TableView)
                    {
                        ((RenbeRio.Modules.TableView)activeView).OnRefreshView(RenbeRio.Modules.TableModel.Singleton);
                    }
                }
                catch (Exception ex)
                {
                    DebugLog.LogException(string.Empty, ex);
                }
            }
            UserInfoPanel.SetActive(false);
            BtnOpenUserInfo.transform.eulerAngles = mArrowUp;
            SimpleUserInfoBG.Alpha = 1f;
            Blocker.SetActive(false);
        }
        else
        {
            if (View != null && HideView == true)
                RenbeRio.Helper.UtilGameObject.SetActiveself(View.gameObject, false);
            UserInfoPanel.SetActive(true);
            BtnOpenUserInfo.transform.eulerAngles = mArrowDown;
            SimpleUserInfoBG.Alpha = 0f;
            Blocker.SetActive(true);
        }
        // Flipping the flag once after either branch keeps it matching the state the visuals were
        // just set to.
        mUserInfoIsOpen = !mUserInfoIsOpen;
    }
}
