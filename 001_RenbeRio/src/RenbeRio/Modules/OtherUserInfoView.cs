/*
 * Fills and drives a popup showing another player's profile, taken either from a hall ranking
 * entry or from a player seated at a table. Callers use one of two setters, SetCommonUserInfo or
 * SetChairUserInfo. Each setter resizes the layout, stores its source data and records mViewType,
 * which OnClick later reads to decide whose nickname the copy button copies. The watch button
 * reads the stored chair data and checks the table through TableModel. A locked table is sent to
 * RoomLockView in input mode; any other playing table is joined as a watcher through CommModule.
 */
using Eldeto.Common;
using RenbeRio.Helper;

namespace RenbeRio.Modules
{
    public class OtherUserInfoView : ModuleView
    {
        /// <summary>
        /// Widget references from the prefab, fetched in OnCreate; both setters and every click
        /// handler dereference it.
        /// </summary>
        private UIUserInfoViewRef mRef;
        /// <summary>
        /// Set only by SetChairUserInfo; the watch handler and the ChairUser copy branch read it.
        /// </summary>
        private HallLogic.UserData mUserData;
        /// <summary>
        /// Set only by SetCommonUserInfo and read only by the RankUser copy branch.
        /// </summary>
        private HallRankUserInfo mHallRankUserInfo;
        private int mTableId;
        private int mChairId;
        /// <summary>
        /// Records which setter ran last; the copy handler switches on it and throws for any other
        /// value.
        /// </summary>
        private EM_OtherUserInfoViewType mViewType;

        public OtherUserInfoView(string name) : base(name)
        {
        }

        public override void OnCreate()
        {
            Controller = TableController.Singleton;
            mRef = mPrefab.GetComponent<UIUserInfoViewRef>();
        }
        
        public void SetCommonUserInfo(HallRankUserInfo info)
        {
            // The rank layout moves the info block to y=-88 and sets the background height to 350,
            // keeping x and width. The chair layout uses -40 and 400, since it also shows the Down
            // section.
            mRef.UserInfoRectTrans.anchoredPosition = new UnityEngine.Vector2(mRef.UserInfoRectTrans.anchoredPosition.x, -88);
            mRef.BG.sizeDelta = new UnityEngine.Vector2(mRef.BG.sizeDelta.x, 350);

            mViewType = EM_OtherUserInfoViewType.RankUser;
            mHallRankUserInfo = info;
            
            // The Down section is hidden for ranking entries and turned back on by
            // SetChairUserInfo, so each setter leaves it in its own state.
            UtilGameObject.SetActiveself(mRef.Down, false);
            ExtentionText.SetText(mRef.Name, info.nickName);
            ExtentionText.SetText(mRef.ID, "ID：{0:id}", info.userId.ToString());

            // A logoFrame of 0 falls back to frame sprite "700". Any other value becomes the
            // sprite name, e.g. 705 becomes "705".
            var frameId = info.logoFrame == 0 ? 700 : info.logoFrame;
            UtilAtlas.SetSpriteName(mRef.Frame_Avatar, frameId.ToString(), "PropAtlas");

            // A userLogo that parses as an integer picks a built-in avatar. A null or empty logo
            // takes the same branch with id left at 0 by TryParse, so GetUserAvatarSpriteName(0)
            // is used. Any other text is loaded into the third-party avatar image.
            var isLocalAvatar = int.TryParse(info.userLogo, out int id);
            if (string.IsNullOrEmpty(info.userLogo) || isLocalAvatar)
            {
                UtilGameObject.SetActiveself(mRef.Button_Avatar.gameObject, true);
                UtilGameObject.SetActiveself(mRef.Button_ThirdAvatar.gameObject, false);
                UtilAtlas.SetSpriteName(mRef.Button_Avatar, UtilAtlas.GetUserAvatarSpriteName(id), "UserHeadAtlas");
            }
            else
            {
                UtilGameObject.SetActiveself(mRef.Button_Avatar.gameObject, false);
                UtilGameObject.SetActiveself(mRef.Button_ThirdAvatar.gameObject, true);
                mRef.Button_ThirdAvatar.Replace(info.userLogo);
            }
            
            // The badge is shown only when vip is above 0. Its sprite name is "vip_" plus the
            // level, e.g. vip 3 gives "vip_3", and the image is resized to the sprite's native
            // size.
            mRef.CurVip.gameObject.SetActive(true);
            mRef.CurVip.gameObject.SetActive(info.vip > 0 ? true : false);
            UtilAtlas.SetSpriteName(mRef.CurVip, StringUtils.Contact("vip_", info.vip), "CommonLandAtlas");
            mRef.CurVip.SetNativeSize();

            mRef.Female.transform.gameObject.SetActive(true);
            // sex 0 turns on the female toggle; any other value turns on the male toggle.
            mRef.Female.isOn = info.sex == 0;
            mRef.Male.isOn = !(info.sex == 0);
        }

        public void SetChairUserInfo(HallLogic.UserData info)
        {
            mRef.UserInfoRectTrans.anchoredPosition = new UnityEngine.Vector2(mRef.UserInfoRectTrans.anchoredPosition.x, -40);
            mRef.BG.sizeDelta = new UnityEngine.Vector2(mRef.BG.sizeDelta.x, 400);
            
            mViewType = EM_OtherUserInfoViewType.ChairUser;
            mUserData = info;
            // Table and chair ids are cached from the chair data as it stands at this call.
            mTableId = mUserData.tableID;
            mChairId = mUserData.chairID;

            UtilGameObject.SetActiveself(mRef.Down, true);

            mRef.Gold.text = mUserData.eMoney.ToString();

            // A non-empty ThirdLogoUrl takes priority over the numeric userLogo.
            var hasThirdLogo = !string.IsNullOrEmpty(mUserData.ThirdLogoUrl);
            if (hasThirdLogo)
            {
                mRef.Button_Avatar.gameObject.SetActive(false);
                mRef.Button_ThirdAvatar.gameObject.SetActive(true);
                mRef.Button_ThirdAvatar.Replace(mUserData.ThirdLogoUrl);
            }
            else
            {
                mRef.Button_Avatar.gameObject.SetActive(true);
                mRef.Button_ThirdAvatar.gameObject.SetActive(false);
                UtilAtlas.SetSpriteName(mRef.Button_Avatar,
                UtilAtlas.GetUserAvatarSpriteName((int) mUserData.userLogo), "UserHeadAtlas");
            }
            
            mRef.CurVip.gameObject.SetActive(true);
            var vipId = mUserData.GetVIPGrade();
            mRef.CurVip.gameObject.SetActive(vipId > 0);
            UtilAtlas.SetSpriteName(mRef.CurVip, StringUtils.Contact("vip_", vipId), "CommonLandAtlas");
            mRef.CurVip.SetNativeSize();
            ExtentionText.SetText(mRef.Name, mUserData.Name);
            ExtentionText.SetText(mRef.ID, "ID：{0:id}", mUserData._userID.ToString());

            // Same 700 fallback as the rank path, but here the frame sprite comes from TableAtlas
            // instead of PropAtlas.
            var frameId = mUserData.AvatarLogoId == 0 ? 700 : (int)mUserData.AvatarLogoId;
            UtilAtlas.SetSpriteName(mRef.Frame_Avatar, frameId.ToString(), "TableAtlas");

            mRef.Female.transform.gameObject.SetActive(true);
            mRef.Female.isOn = mUserData.bSex == 0;
            mRef.Male.isOn = !(mUserData.bSex == 0);
        }

        public override void OnClick(UnityEngine.GameObject obj, UnityEngine.EventSystems.BaseEventData eventData)
        {
            // Dispatches on the clicked object's name, so button names in the prefab must match
            // these strings exactly.
            switch (obj.name)
            {
                //closeTheView
                case "Button_Close":
                {
                    CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.PLAYERINFO, BuryingID.EM_ViewId.OTHER_USERINFO, BuryingID.EM_ButtonId.CHAIR_USERINFO_click_close);
                    Show(false);
                    break;
                }
                
                case "Button_Copy":
                {
                    // Copies the nickname from whichever source the last setter stored, then logs
                    // id plus nickname to click tracking.
                    switch (mViewType)
                    {
                        case EM_OtherUserInfoViewType.RankUser:
                        {
                            HelperPlatform.CopyToClipboard(mHallRankUserInfo.nickName);
                            ToastMgr.Show("复制成功");
                            CommonManager.ButtonBuryingClickAccount<string>(BuryingID.EM_ModuleId.PLAYERINFO, BuryingID.EM_ViewId.OTHER_USERINFO, BuryingID.EM_ButtonId.CHAIR_USERINFO_click_copy, "扩展参数：玩家id+昵称", mHallRankUserInfo.userId + "+" + mHallRankUserInfo.nickName);
                            break;
                        }
                        case EM_OtherUserInfoViewType.ChairUser:
                        {
                            HelperPlatform.CopyToClipboard(mUserData.Name);
                            ToastMgr.Show("复制成功");
                            CommonManager.ButtonBuryingClickAccount<string>(BuryingID.EM_ModuleId.PLAYERINFO, BuryingID.EM_ViewId.OTHER_USERINFO, BuryingID.EM_ButtonId.CHAIR_USERINFO_click_copy, "扩展参数：玩家id+昵称", mUserData._userID + "+" +mUserData.Name);
                            break;
                        }
                        default:
                            throw new System.ArgumentOutOfRangeException();
                    }
                    break;
                }
                
                case "Button_Watch":
                    CommonManager.ButtonBuryingClickAccount<string>(BuryingID.EM_ModuleId.PLAYERINFO, BuryingID.EM_ViewId.OTHER_USERINFO, BuryingID.EM_ButtonId.CHAIR_USERINFO_click_watch, "扩展参数：被旁观玩家的玩家id+昵称", mUserData._userID + "+" +mUserData.Name);

                    Show(false);
                    // The view is hidden before any check, so every branch below leaves it closed.
                    // A missing table, or one that is not playing, shows a config tip and stops.
                    var table = TableModel.Singleton.GetTableDataByTable((byte) mUserData.tableID);
                    if (table == null || !table.IsPlaying())
                    {
                        ToastMgr.Show(HelperConfig.Get("game_inGame_tip"));
                        return;
                    }

                    if (table.IsLocked())
                    {
                        // Opens the password keypad in input mode for this table and chair;
                        // RoomLockView.Enter then sends the enter-table request with Watcher taken
                        // from IsPlaying.
                        var lockView = Singleton<UIViewManager>.Instance.ShowUI<RoomLockView>("Panel_RoomPassword", false);
                        lockView.SetViewType(RoomLockView.EM_ViewType.Input, table, mUserData.chairID);
                        Show(false);
                        return;
                    }
                    // A waiting dialog with an 8 second value is shown before the request to join
                    // the stored table and chair as a watcher.
                    DialogMgr.ShowWaiting(8f, null, true);
                    CommModule.Singleton.WatcherComeinRoom(mUserData.tableID, mUserData.chairID);
                    Show(false);
                    break;
            }
        }
    }
}
