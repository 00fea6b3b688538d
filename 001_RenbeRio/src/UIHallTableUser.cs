/*
 * Drives one seat slot on a hall table card. SetUserInfo reads the table_data for this slot's
 * chair and switches the slot between hidden, empty, find-seat preview and occupied states,
 * choosing the avatar image, frame, name colors, gray state and ready mark. The table data and
 * lock state it stores are what OnClick later hands to the table scene controller. The single
 * find-seat marker held by TableModel is moved into whichever slot matches the pending find-seat
 * target, and the other slots hide it.
 */
using Eldeto.Common;
using UnityEngine;
using UnityEngine.UI;
using RenbeRio;
using RenbeRio.Helper;
using RenbeRio.Helper.EventSystems;
using RenbeRio.Modules;
using DG.Tweening;

public class UIHallTableUser : MonoBehaviour
{
    /// <summary>
    /// Values 1 to 5 are the chair numbers. They are cast to byte for the user lookups and to int
    /// when compared with the find-seat chair or passed on click.
    /// </summary>
    public enum UserPosition : uint
    {
        Station_1 = 1U,
        Station_2 = 2U,
        Station_3 = 3U,
        Station_4 = 4U,
        Station_5 = 5U
    }

    private Eldeto.Common.table_data mTableData;
    private bool mIsLocked;
    /// <summary>
    /// SetUserInfo sets this only for a non-null table; it is true when neither a seated user nor a
    /// subscriber occupies the chair.
    /// </summary>
    public bool IsEmpty;
    public UserPosition UserPos;
    public Image EmptySymbol;
    public Text Name;
    public TextVerticalGradientTwoColor twoColor;                       //姓名渐变色
    public SeltanoTextOutLine outlineColor;                 //描边颜色
    public Image Avatar;
    public HelperWebImage ThirdAvatar;
    public Image AvatarBG;

    public Button Btn; //点击

    public Image Prepare; // 已准备

    public GameObject FindSeatSymbol;

    public HelperSetGray AvatarHelperSetGray;

    public HelperSetGray ThirdAvatarHelperSetGray;

    /// <summary>
    /// Guards against registering the click handler more than once if Start runs again.
    /// </summary>
    private bool mStarted = false;

    void Start()
    {
        if (!mStarted)
        {
            // In match rooms no click handler is attached, so the slot does nothing when clicked.
            if (!PermanentModel.IsMatchRoom)
            {
                Singleton<HelperClick>.Instance.AddOnClickEvent(this.gameObject, OnClick);
            }
            mStarted = true;
        }
    }

    void OnClick(params object[] args)
    {
        if (PermanentModel.CurrentRoom != null)
        {
            CommonManager.ButtonBuryingClickAccount<short>(BuryingID.EM_ModuleId.TABLE_LIST,BuryingID.EM_ViewId.TABLE,BuryingID.EM_ButtonId.TABLE_click_table,PermanentModel.CurrentRoom.GameID.ToString(),mTableData.TableLevel);
        }
        if (HelperScene.TableSceneControl != null)
        {
            // The value sent as isEmpty is the negation of IsEmpty, so OnClickTable receives true
            // when the chair holds a user.
            bool isEmpty = !IsEmpty;
            bool isLocked = mIsLocked;
            table_data tableData = mTableData;
            int userPos = (int)UserPos;
            bool subscribe = HallLogic.m_tableDataManager.m_GameServerInfo.IsSubscribeSeatGame();
            bool quene = HallLogic.m_tableDataManager.m_GameServerInfo.CanQuene();
            HelperScene.TableSceneControl.OnClickTable(isEmpty, isLocked, tableData, userPos, subscribe, quene);
        }
        else
        {
            DebugLog.LogErr("Table Click error: TableSceneControl is null");
        }
    }

    public void SetUserInfo(table_data table)
    {
        // A null table hides every part of the slot and clears the stored data and lock flag.
        if (null == table)
        {
            UtilGameObject.SetActiveself(EmptySymbol.gameObject, false);
            UtilGameObject.SetActiveself(Avatar.transform.parent.gameObject, false);
            Name.text = string.Empty;
            mTableData = null;
            mIsLocked = false;
            UtilGameObject.SetActiveself(Prepare.gameObject, false);

            if (EmptySymbol.transform.childCount != 0)
            {
                UtilGameObject.SetActiveself(TableModel.Singleton.FindSeatSymbol, false);
            }
        }
        else
        {
            mIsLocked = table.IsLocked();
            mTableData = table;
            HallLogic.UserData userData = table.GetGameUserData((byte)UserPos);
            // Seated players are looked up first, then subscribers (spectators) in the same chair.
            if (userData == null) // 旁观角色
                userData = table.GetSubscribeUserData((byte)UserPos);
            IsEmpty = (null == userData);
            if (null == userData) //空座位
            {
                UtilGameObject.SetActiveself(EmptySymbol.gameObject, true);
                // Section class 0 maps to sprite empty_1, and any other class n maps to empty_n;
                // for example, class 3 gives empty_3.
                Sprite emptySprite = UtilAtlas.GetSprite("empty_" + ((table.TableSectionClass == 0) ? 1 : table.TableSectionClass), "TableAtlas");
                EmptySymbol.sprite = emptySprite;
                UtilGameObject.SetActiveself(Avatar.transform.parent.gameObject, false);
                Name.text = string.Empty;
                // The button's target graphic follows whichever image is visible, so its
                // transition tint lands on that image.
                Btn.targetGraphic = EmptySymbol;
                UtilGameObject.SetActiveself(Prepare.gameObject, false);

                if (TableModel.Singleton.FindSeatInfo.Found)
                {
                    // When the pending find-seat result points at this empty chair, the slot
                    // previews the local player. The marker moves under AvatarBG with unit scale
                    // and zero offset, and the player's own avatar, frame, nickname and name
                    // colors are shown.
                    if (TableModel.Singleton.FindSeatInfo.Table == table.TableID && TableModel.Singleton.FindSeatInfo.Chair == (int)UserPos)
                    {
                        TableModel.Singleton.FindSeatSymbol.transform.SetParent(AvatarBG.transform);
                        TableModel.Singleton.FindSeatSymbol.transform.localScale = Vector3.one;
                        TableModel.Singleton.FindSeatSymbol.transform.localPosition = Vector3.zero;
                        UtilGameObject.SetActiveself(TableModel.Singleton.FindSeatSymbol, true);

                        UtilGameObject.SetActiveself(Avatar.transform.parent.gameObject, true);
                        // The WeChat avatar is used only when the account is bound and has a URL;
                        // otherwise the atlas logo for LogoID is shown.
                        if (PermanentModel.SelfInfo.IsBindWechat && !string.IsNullOrEmpty(PermanentModel.SelfInfo.ThirdAvatarUrl))
                        {
                            ThirdAvatarHelperSetGray.Gray = false;
                            UtilGameObject.SetActiveself(Avatar.gameObject, false);
                            UtilGameObject.SetActiveself(ThirdAvatar.gameObject, true);
                            ThirdAvatar.Replace(PermanentModel.SelfInfo.ThirdAvatarUrl);
                        }
                        else
                        {
                            AvatarHelperSetGray.Gray = false;
                            UtilGameObject.SetActiveself(ThirdAvatar.gameObject, false);
                            UtilGameObject.SetActiveself(Avatar.gameObject, true);
                            Avatar.sprite = UtilAtlas.GetUserAvatarBySuffixForTable(PermanentModel.SelfInfo.LogoID);
                        }

                        // A frame id of 0 falls back to frame 700.
                        var frameId = (PermanentModel.SelfInfo.AvatarFrameId == 0) ? 700 : PermanentModel.SelfInfo.AvatarFrameId;
                        UtilAtlas.SetSpriteName(AvatarBG, frameId.ToString(), "TableAtlas");

                        Name.text = PermanentModel.SelfInfo.Nickname;

                        SetBeautifulUidInfo(HallLogic.m_selfinfo.BeautifulUid, PermanentModel.SelfInfo.CurVipLv);
                    }
                    else
                    {
                        // The marker is parented under AvatarBG when shown, so a nonzero child
                        // count here means this slot may be holding it; only then is it hidden.
                        if (AvatarBG.transform.childCount != 0)
                        {
                            UtilGameObject.SetActiveself(TableModel.Singleton.FindSeatSymbol, false);
                        }
                    }
                }
                else if (Avatar.transform.childCount != 0)
                {
                    UtilGameObject.SetActiveself(TableModel.Singleton.FindSeatSymbol, false);
                }
            }
            else
            {

                // Once the find-seat target chair is occupied, the pending result is cleared so no
                // later refresh previews it.
                if (TableModel.Singleton.FindSeatInfo.Found && TableModel.Singleton.FindSeatInfo.Table == table.TableID && TableModel.Singleton.FindSeatInfo.Chair == (int)UserPos)
                {
                    TableModel.Singleton.FindSeatInfo.Found = false;
                    TableModel.Singleton.FindSeatInfo.ShowAvatar = false;
                }
                if (AvatarBG.transform.childCount != 0)
                {
                    UtilGameObject.SetActiveself(TableModel.Singleton.FindSeatSymbol, false);
                }
                SetBeautifulUidInfo(userData.IsBeautifulUid(), userData.GetVIPGrade());

                if (PermanentModel.IsMatchRoom)
                {
                    Name.text = string.Empty;
                }
                else
                {
                    UtilGameObject.SetActiveself(Name.gameObject, true);
                    Name.text = userData.Name;

                    // A user with PropTypeId.None gets frame 700; any other value is used as the
                    // frame sprite name.
                    var frameId = (userData.AvatarLogoId == PropTypeId.None) ? 700 : (int)userData.AvatarLogoId;
                    UtilAtlas.SetSpriteName(AvatarBG, frameId.ToString(), "TableAtlas");
                }
                UtilGameObject.SetActiveself(EmptySymbol.gameObject, false);
                UtilGameObject.SetActiveself(Avatar.transform.parent.gameObject, true);
                // Subscribers are shown grayed only while the table is playing.
                if (table.IsPlaying() && userData.IsSubscriber())
                {
                    AvatarHelperSetGray.Gray = true;
                }
                else
                {
                    AvatarHelperSetGray.Gray = false;

                }
                // Without a third-party logo URL, the atlas avatar for userLogo is shown;
                // otherwise the web image loads the URL.
                if (string.IsNullOrEmpty(userData.ThirdLogoUrl))
                {
                    UtilGameObject.SetActiveself(ThirdAvatar.gameObject, false);
                    UtilGameObject.SetActiveself(Avatar.gameObject, true);
                    //设置用户头像
                    Avatar.sprite= UtilAtlas.GetUserAvatarBySuffixForTable(userData.userLogo);
                    Btn.targetGraphic = Avatar;
                }
                else
                {
                    UtilGameObject.SetActiveself(Avatar.gameObject, false);
                    UtilGameObject.SetActiveself(ThirdAvatar.gameObject, true);
                    ThirdAvatar.Replace(userData.ThirdLogoUrl);
                    Btn.targetGraphic = ThirdAvatar.TargetImage;
                }
                var fl = (userData.IsReady() && !table.IsPlaying()); // 没开战且准备
                UtilGameObject.SetActiveself(Prepare.gameObject, fl);
            }
        }
    }

    /// <summary>
    /// Turns on gradient and outline so the name uses the given top, bottom and outline colors.
    /// </summary>
    private void SetBeautifulNameColor(Color upColor, Color downColor, Color outline)
    {
        twoColor.enabled = true;     //启用渐变色 
        outlineColor.enabled = true; //是否启用外边描边

        twoColor.colorTop = upColor;
        twoColor.colorBottom = downColor;
        outlineColor.effectColor = outline;
    }

    /// <summary>
    /// Turns gradient and outline off and sets a single text color, which is the given color and
    /// not necessarily white.
    /// </summary>
    private void SetNameColorWhite(Text text, Color col)
    {
        twoColor.enabled = false;
        outlineColor.enabled = false;

        text.color = col;
    }

    /// <summary>
    /// Beautiful-uid users get three colors from GameObjectUtil: the first becomes the outline, the
    /// second the gradient top and the third the gradient bottom, each staying white when its
    /// string is empty. Other users get one plain color chosen by VIP level, or white if none is
    /// returned.
    /// </summary>
    private void SetBeautifulUidInfo(bool isBeautifulUid, int vipLevel)
    {

        if (isBeautifulUid)
        {

            var nicknameColor = Color.white;
            var nicknameUpper = Color.white;
            var nicknameDowner = Color.white;
            string beautifulColor;
            string beautifulColor2;
            string beautifulColor3;
            GameObjectUtil.GetBeautifulColor(out beautifulColor, out beautifulColor2, out beautifulColor3);
            if (!string.IsNullOrEmpty(beautifulColor))
            {
                ColorUtility.TryParseHtmlString(beautifulColor, out nicknameColor);
            }

            if (!string.IsNullOrEmpty(beautifulColor2))
            {
                ColorUtility.TryParseHtmlString(beautifulColor2, out nicknameUpper);
            }

            if (!string.IsNullOrEmpty(beautifulColor3))
            {
                ColorUtility.TryParseHtmlString(beautifulColor3, out nicknameDowner);
            }

            SetBeautifulNameColor(nicknameUpper, nicknameDowner, nicknameColor);
        }
        else
        {
            var nicknameColor = Color.white;
            var nickNameHtmlColorStr = GameObjectUtil.GetNickNameColorByVipLevel(vipLevel);
            if (!string.IsNullOrEmpty(nickNameHtmlColorStr))
            {
                ColorUtility.TryParseHtmlString(nickNameHtmlColorStr, out nicknameColor);
            }
            SetNameColorWhite(Name,nicknameColor);
        }
    }
}
