/*
 * Drives one room entry in the hall in three modes chosen by RoomTypes: recommended, normal and
 * match. ScrollCellIndex and ScrollCellContent (or SetOneRoom) give it a position and a
 * ServerRoom. ScrollCellContent copies the room into the reusable RoomInfo and derives a crowd
 * state, and SetRoomInfo then picks the icon, state badge, suit effect or match details for the
 * mode. Start attaches the mode's click handlers, which either enter the room through
 * CommonManager or open the match room panel on its info tab.
 */
using UnityEngine;
using UnityEngine.UI;
using Eldeto.Common;
using RenbeRio;
using RenbeRio.Modules;
using RenbeRio.Helper.EventSystems;
using System;
using DG.Tweening;
using RenbeRio.Helper;

public class UIHallRoomItem : MonoBehaviour
{
    /// <summary>
    /// Only read in recommended mode, where it swaps the icon prefix to OneRoomIcon_.
    /// </summary>
    public bool IsOneRoom;
    [HideInInspector]
    public ServerRoom Room;
    [HideInInspector]
    public TRoomInfo RoomInfo;

    public RoomState RoomCurState;
    /// <summary>
    /// Chooses both the click wiring in Start and the layout in SetRoomInfo; the handlers reflect
    /// its value at the time Start runs.
    /// </summary>
    public RoomType RoomTypes;

    public Image RoomStateImage;
    public Text RoomName;
    public Image RoomIcon;
    public Eldeto.Common.EM_FIELD_TYPE FieldType;
    private int mLevel;
    private int mType;
    public int ServerId;
    private int mOnline;
    public Button Btn;
    public Button ItemButton;
    private int mBaseScore;
    [HideInInspector]
    public int Online
    {
        get { return mOnline; }
        set { mOnline = value; }
    }
    [HideInInspector]
    public int BaseScore
    {
        get { return mBaseScore; }
        set { mBaseScore = value; }
    }

    /// <summary>
    /// SetEffect activates at most one of these four suit objects, for recommended rooms only.
    /// </summary>
    public GameObject Spade;
    public GameObject Club;
    public GameObject Heart;
    public GameObject Diamond;
    /// <summary>
    /// Cell position from ScrollCellIndex, used only to pick the suit effect.
    /// </summary>
    private int mIndex;

    #region 比赛房相关UI
    public Image MatchIcon;

    public Image MatchName;

    public Text MatchNameText;

    public Text MatchTime;

    public Text MatchTimeTip;

    public Text MatchFee;

    [Tooltip("参赛按钮")]
    public Button MatchParticipateBtn;

    [Tooltip("报名按钮")]
    public Button MatchApplyBtn;

    public Button MatchInfoBtn;
    #endregion

    /// <summary>
    /// Stays true after the first Start, so handlers are never attached twice.
    /// </summary>
    private bool mStarted = false;
    void Start()
    {
        if (!mStarted)
        {
            switch (RoomTypes)
            {
                case RoomType.Recommend:
                    Singleton<HelperClick>.Instance.AddOnClickEvent(gameObject, OnClick);
                    break;
                case RoomType.Normal:
                    // Both buttons, when assigned, enter the room with the RoomInfo current at
                    // click time, not at Start.
                    if (Btn)
                    {
                        Btn.onClick.AddListener(() =>
                        {
                            CommonManager.EnterRoom(RoomInfo);
                        });
                    }
                    if (ItemButton)
                    {
                        ItemButton.onClick.AddListener(() =>
                        {
                            CommonManager.EnterRoom(RoomInfo);
                        });
                    }

                    break;

                // Match mode needs all three match buttons assigned, since each one gets a handler
                // without a null check.
                case RoomType.Match:
                    MatchApplyBtn.onClick.AddListener(OnClickApplyBtn);
                    MatchParticipateBtn.onClick.AddListener(OnClickParticipateBtn);
                    MatchInfoBtn.onClick.AddListener(() =>
                    {
                        MatchRoomListView view = Singleton<UIViewManager>.Instance.Get<MatchRoomListView>("Panel_MatchRoomList");
                        // If the match list panel is showing, it is pushed to the view manager
                        // before the match room panel is shown.
                        if (view != null && view.IsShowing())
                        {
                            Singleton<UIViewManager>.Instance.Push(view);
                        }
                        Singleton<UIViewManager>.Instance.ShowUI<MatchRoomView>("Panel_MatchRoom", false).Init(Room, MatchRoomTab.Info);
                    });
                    break;
            }
        }
        mStarted = true;
    }

    public void HideRoomState()
    {
        RoomStateImage.gameObject.SetActiveself(false);
    }

    /// <summary>
    /// Takes the same path as a scroll update, for a single room shown outside a list; mIndex keeps
    /// its current value.
    /// </summary>
    public void SetOneRoom(ServerRoom roomInfo)
    {
        ScrollCellContent(roomInfo);
    }

    void ScrollCellIndex(int index)
    {
        mIndex = index;
    }

    void ScrollCellContent(ServerRoom roomInfo)
    {
        FieldType = roomInfo.FieldType;
        ServerId = roomInfo.server_id;
        RoomName.gameObject.SetActiveself(false);
        Room = roomInfo;
        if (RoomInfo == null)
        {
            RoomInfo = new TRoomInfo();
        }
        // The cast keeps only the low 16 bits, so for ids above 65535 RoomInfo.ServerId differs
        // from the ServerId field.
        RoomInfo.ServerId = (ushort)roomInfo.server_id;
        RoomInfo.FieldType = roomInfo.FieldType;
        RoomInfo.RoomName = roomInfo.server_name;
        RoomInfo.RuleType = roomInfo.nnRuleID;
        RoomInfo.condition = roomInfo.iLowLimit;
        RoomInfo.MoneyType = (EM_MONEY_TYPE)roomInfo.money_type;
        RoomInfo.GameId = roomInfo.GameID;
        // Example: 30 of 100 users gives 0.3, so Crowd; 10 of 100 gives 0.1, so Common; 9 gives
        // Spare. When max_users is 0 the rate is NaN or infinite, but the users >= max_users test
        // runs first and yields Full.
        float crowdRate = (float)roomInfo.users / (float)roomInfo.max_users;
        if (roomInfo.users >= roomInfo.max_users)
        {
            RoomCurState = RoomState.Full;
        }
        else if (crowdRate >= 0.3f)
        {
            RoomCurState = RoomState.Crowd;
        }
        else if (crowdRate >= 0.1f)
        {
            RoomCurState = RoomState.Common;
        }
        else
        {
            RoomCurState = RoomState.Spare;
        }

        SetRoomInfo();
    }

    /// <summary>
    /// Registered only for recommended rooms. Match rooms open the match panel, and other rooms are
    /// entered by server id.
    /// </summary>
    void OnClick(params object[] args)
    {
        if (Room.isMatchRoom)
        {
            MatchRoomListView view = Singleton<UIViewManager>.Instance.Get<MatchRoomListView>("Panel_MatchRoomList");
            if (view != null && view.IsShowing())
            {
                Singleton<UIViewManager>.Instance.Push(view);
            }
            Singleton<UIViewManager>.Instance.ShowUI<MatchRoomView>("Panel_MatchRoom", false).Init(Room, MatchRoomTab.Info);
        }
        else
        {
            CommonManager.DoEnterRoom(RoomInfo.ServerId);
        }
    }

    void SetRoomInfo()
    {
        // The room name fallback label in SetIcon is shown only when the config is not outer-net.
        var innerNet = !InitModel.GameConfigInstance.IsOutterNet;
        string iconPref = "RoomIcon_";
        // Recommended rooms get icon, badge and suit effect; normal rooms get icon and badge;
        // match rooms use their own layout.
        switch (RoomTypes)
        {
            case RoomType.Recommend:
                if (IsOneRoom)
                {
                    iconPref = "OneRoomIcon_";
                }
                SetIcon(innerNet, iconPref, "common_backup");
                SetRoomState();
                SetEffect();
                break;
            case RoomType.Normal:
                iconPref = "NormalRoom_";
                SetIcon(innerNet, iconPref, "common_backup");
                SetRoomState();
                break;
            case RoomType.Match:
                SetMacthRoomInfo();
                break;
            default:
                break;
        }
    }

    void SetMacthRoomInfo()
    {
        // Match entries never show the crowd badge.
        RoomStateImage.gameObject.SetActiveself(false);

        string iconPref = "MatchRoom_";

        MatchIcon.gameObject.SetActiveself(true);
        // Match details come from HallLogic by server id. Without them, the icon falls back to
        // match_phone and the fee to Room.GameFee.
        var matchSelfInfo = HallLogic.GetMatchSimpleInfoByServerId(Room.server_id);
        if (matchSelfInfo != null)
        {
            MatchIcon.gameObject.SetActiveself(true);
            MatchTime.text = matchSelfInfo.Confition;
            MatchTimeTip.text = matchSelfInfo.Period;

            // Other match types keep whatever sprite the Image already had.
            switch (matchSelfInfo.MatchType)
            {
                case EM_MatchType.Coupon:
                    MatchIcon.SetSpriteName("match_coupon", "RoomsAtlas");
                    break;
                case EM_MatchType.Gold:
                    MatchIcon.SetSpriteName("match_gold", "RoomsAtlas");
                    break;
                case EM_MatchType.PhoneFee:
                    MatchIcon.SetSpriteName("match_phonefee", "RoomsAtlas");
                    break;
                case EM_MatchType.RealAward:
                    MatchIcon.SetSpriteName("match_phone", "RoomsAtlas");
                    break;
			    default:
				    break;
            }

            // A fee of zero or less shows the free label; otherwise the amount is followed by the
            // gold label.
            if (matchSelfInfo.MatchFee <= 0)
            {
                MatchFee.SetText("免费");
            }
            else
            {
                MatchFee.SetText(matchSelfInfo.MatchFee + "金币");
            }
        }
        else
        {
            MatchIcon.SetSpriteName("match_phone", "RoomsAtlas");

            if (Room.GameFee <= 0)
            {
                MatchFee.SetText("免费");
            }
            else
            {
                MatchFee.SetText(Room.GameFee + "金币");

            }
        }
        MatchNameText.text = Room.server_name;
    }

    void SetRoomState()
    {
        // With no badge image assigned, the state is simply not shown.
        if (RoomStateImage == null)
        {
            return;
        }
        RoomStateImage.gameObject.SetActiveself(true);
        switch (RoomCurState)
        {
            case RoomState.Full:
                RoomStateImage.SetSpriteName("Image_Full", "RoomsAtlas");
                break;
            case RoomState.Crowd:
                RoomStateImage.SetSpriteName("Image_Crowd", "RoomsAtlas");
                break;
            case RoomState.Spare:
                RoomStateImage.SetSpriteName("Image_Spare", "RoomsAtlas");
                break;
            case RoomState.Common:
                RoomStateImage.SetSpriteName("Image_Common", "RoomsAtlas");
                break;
        }
    }

    void SetIcon(bool isInnerNet, string iconPrefix, string commonIcon)
    {
        // The sprite name is built from the prefix and ServerId and looked up in the atlas for
        // this room's GameId.
        var name = StringUtils.Contact(iconPrefix, ServerId);
        RoomIcon.type = Image.Type.Simple;
        var ok = RoomIcon.SetSpriteName(name, UtilAtlas.GetRoomAtlasName(RoomInfo.GameId), false);
        // If that sprite cannot be set, the sliced common_backup sprite is used instead. On inner
        // net the room name text is also shown, since ScrollCellContent hid it.
        if (!ok)
        {
            RoomIcon.type = Image.Type.Sliced;
            RoomIcon.SetSpriteName(commonIcon, "RoomsAtlas");
            if (isInnerNet)
            {
                RoomName.gameObject.SetActiveself(true);
                RoomName.text = RoomInfo.RoomName;
            }
            else
            {
                RoomName.gameObject.SetActiveself(false);
            }
        }
    }

    void SetEffect()
    {
        // Example: mIndex 2 and GameId 5 give 7 % 4 = 3, so the suit whose EM_PookerType value is
        // 3 is shown. Consecutive cells of one game therefore differ, and a value matching no case
        // leaves all four objects as they were.
        var type = (mIndex + RoomInfo.GameId) % 4;
        switch ((EM_PookerType)type)
        {
            case EM_PookerType.Spade:
                Spade.SetActiveself(true);
                Club.SetActiveself(false);
                Diamond.SetActiveself(false);
                Heart.SetActiveself(false);
                break;
            case EM_PookerType.Diamond:
                Spade.SetActiveself(false);
                Club.SetActiveself(false);
                Diamond.SetActiveself(true);
                Heart.SetActiveself(false);
                break;
            case EM_PookerType.Club:
                Spade.SetActiveself(false);
                Club.SetActiveself(true);
                Diamond.SetActiveself(false);
                Heart.SetActiveself(false);
                break;
            case EM_PookerType.Heart:
                Spade.SetActiveself(false);
                Club.SetActiveself(false);
                Diamond.SetActiveself(false);
                Heart.SetActiveself(true);
                break;
            default:
                break;
        }
    }

    void OnClickApplyBtn()
    {

    }

    /// <summary>
    /// Participation enters the room with the current RoomInfo, like the normal room buttons.
    /// </summary>
    void OnClickParticipateBtn()
    {
        CommonManager.EnterRoom(RoomInfo);
    }

    public enum RoomType
    {
        Recommend, Normal, Match
    }
}
