/*
 * Detail popup for one match room. Init stores the room, titles the popup with the game's display
 * name and the room's server name, hides both tab objects and fills the info area. That area gets
 * award items in a scroll list and a description built from match time, fee and descriptive text
 * out of HallLogic. A REDRAW_VIEW notification, registered in OnCreate and removed in OnClose,
 * either reloads the Hall scene or runs Init again with fresh room data. The view also validates
 * name, identity, address and phone input fields, and builds a fixed table of rank awards and a
 * generated 100-row ranking list.
 */
using Eldeto.Common;
using Eldeto.Zeus;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using RenbeRio;
using RenbeRio.Helper;
using RenbeRio.Utility;
using Message;

namespace RenbeRio.Modules
{
    public class MatchRoomView : ZalnoDex
    {
        /// <summary>
        /// Component taken from the prefab in OnCreate that holds the UI references used by the
        /// area, title, award and validation methods.
        /// </summary>
        UIMatchRoomViewRef mReffer;

        /// <summary>
        /// Room being shown. Init sets it, and InitInfo, OnReDrawView and the Enter button all read
        /// mRoom.server_id, so Init must run before any of them.
        /// </summary>
        ServerRoom mRoom;

        MatchTime mStartTime;
        MatchTime mEndTime;
        MatchEntrySub mMatchEntrySub;

        /// <summary>
        /// Award units from every rank band flattened in band order; ReRankWardList rebuilds it.
        /// </summary>
        List<MatchAwardUnit> mRankAwardItems = new List<MatchAwardUnit>();
        /// <summary>
        /// Rank bands in ascending rank order, each with an inclusive rankMin..rankMax range and
        /// its award units; GetAwardInfoByRank searches this list.
        /// </summary>
        List<MatchAwardRankUnit> mOriRankAwardItems = new List<MatchAwardRankUnit>();
        /// <summary>
        /// Ranking rows filled by InitRankItems and bound to the rank scroll by InitRank.
        /// </summary>
        List<RankInfo> mRanks = new List<RankInfo>();

        public MatchRoomView(String name) : base(name)
        {
        }

        public override void OnCreate()
        {
            mReffer = mPrefab.GetComponent<UIMatchRoomViewRef>();
            Controller = HallController.Singleton;
            // OnClose removes this same handler with the same notify type, so the two
            // registrations must stay paired.
            this.AddNotifyHandler<bool>(NotifyType.REDRAW_VIEW, OnReDrawView);

            // The award list starts with no cells until InitInfo finds award data for a room.
            mReffer.AwardScroll.totalCount = 0;
        }

        protected override void RegistEscapeKey()
        {
            RegisterEscapeKey(true);
        }

        public override void OnClose()
        {
            this.DelNotifyHandler<bool>(NotifyType.REDRAW_VIEW, OnReDrawView);
        }

        public override void OnActive(bool v)
        {
            if (v)
            {

            }
            else
            {
                Singleton<UIViewManager>.Instance.ShowPop(this);
            }
        }

        /// <summary>
        /// Shows the info area through InitInfo. The title is GameCName, then a space, then
        /// server_name, with the game info looked up by the room's server_id.
        /// </summary>
        public void Init(ServerRoom room, MatchRoomTab tab)
        {
            mRoom = room;
            mReffer.Title.text = StringUtils.Contact(RoomManager.Instance.GetGameInfoByServerId(room.server_id).GameCName, " ", room.server_name);
            UtilGameObject.SetActiveself(mReffer.TabApply, false);
            UtilGameObject.SetActiveself(mReffer.TabParticipate, false);

            InitInfo();
        }

        /// <summary>
        /// Shows only the rank area and the start button, then binds the rank scroll to mRanks; if
        /// mRanks is empty the scroll shows zero cells.
        /// </summary>
        void InitRank()
        {
            UtilGameObject.SetActiveself(mReffer.RankArea, true);
            UtilGameObject.SetActiveself(mReffer.ApplyArea, false);
            UtilGameObject.SetActiveself(mReffer.InfoArea, false);
            UtilGameObject.SetActiveself(mReffer.BtnStartMatch, true);
            mReffer.RankScroll.totalCount = mRanks.Count;
            mReffer.RankScroll.SetObjectsToFill(mRanks);
            mReffer.RankScroll.RefillCells();
            mReffer.MineRank.SetMineRank();
        }

        /// <summary>
        /// Shows the info area first, so the layout switches even when HallLogic has no match info
        /// for the room. In that case the method returns early, and the award cells and description
        /// text keep whatever they showed before.
        /// </summary>
        void InitInfo()
        {
            UtilGameObject.SetActiveself(mReffer.InfoArea, true);
            UtilGameObject.SetActiveself(mReffer.RankArea, false);
            UtilGameObject.SetActiveself(mReffer.ApplyArea, false);
            UtilGameObject.SetActiveself(mReffer.BtnStartMatch, true);
            var info = HallLogic.GetMatchSimpleInfoByServerId(mRoom.server_id);
            if (info == null)
            {
                return;
            }
            var matchAward = HallLogic.GetMatchRoomAwardInfo(info.AwardId);
            // Award items from all rank bands are joined in band order, e.g. bands with 3 and 2
            // items give 5 cells. If the award record is missing or has no bands, the award scroll
            // and the stored reward rate keep their earlier values.
            if (matchAward!=null&&matchAward.RankItems.Count!=0)
            {
                List<AwardInfo> items = new List<AwardInfo>();
                for (int i = 0; i < matchAward.RankItems.Count; i++)
                {
                    items.AddRange(matchAward.RankItems[i].AwardItems);
                }
                JYHallModel.Singleton.MatchRoomRewardRate = info.AwardRate;
                mReffer.AwardScroll.totalCount = items.Count;
                mReffer.AwardScroll.SetObjectsToFill(items);
                mReffer.AwardScroll.RefillCells();
            }


            // A fee of 0 gives the free label; any other fee, e.g. 500, becomes "500金币".
            string fee = info.MatchFee == 0 ? "免费" : (info.MatchFee + "金币");
            Json_MatchDes matchDes = HallLogic.GetMatchDesByServerId(mRoom.server_id);

            // The "match_simple_info" config template gets match time, fee text and description,
            // with an empty string when HallLogic has no description for the server.
            string desc = HelperConfig.Get("match_simple_info", info.MatchTime, fee, matchDes == null ? string.Empty : matchDes.Des);
            mReffer.MatchInfo.text = desc;
        }

        /// <summary>
        /// Shows only the apply area and hides the start button, which the info and rank layouts
        /// show.
        /// </summary>
        void InitApply()
        {
            UtilGameObject.SetActiveself(mReffer.ApplyArea, true);
            UtilGameObject.SetActiveself(mReffer.RankArea, false);
            UtilGameObject.SetActiveself(mReffer.InfoArea, false);
            UtilGameObject.SetActiveself(mReffer.BtnStartMatch, false);
        }

        /// <summary>
        /// Does nothing while the view is hidden. With true it loads the Hall scene; with false it
        /// fetches the room again by the current server_id and reruns Init, which always returns to
        /// the info area.
        /// </summary>
        void OnReDrawView(bool returnToHall)
        {
            if (!IsShowing())
                return;
            if (returnToHall)
            {
                HelperScene.LoadScenes("Hall");
            }
            else
            {
                var room = RoomManager.Instance.GetRoomById(mRoom.server_id);
                Init(room, MatchRoomTab.Info);
            }
        }

        public override void OnClick(GameObject obj, BaseEventData eventData)
        {
            // Buttons are matched by GameObject name, so renaming one in the prefab silently
            // disables its case.
            switch (obj.name)
            {
                case "Button_Enter":
                    CommonManager.DoEnterRoom((ushort)mRoom.server_id);
                    break;
                case "Button_Apply":
                    break;
                case "Button_Close":
                    this.Show(false);
                    break;
            }
        }

        /// <summary>
        /// Each end-edit handler revalidates its field with showError set, so a tip appears as soon
        /// as the user leaves an invalid field; the validators read the field text themselves
        /// instead of using the passed string.
        /// </summary>
        void OnNameEndEdit(string name)
        {
            ValidateName(true);
        }

        void OnIdentityEndEdit(string id)
        {
            ValidateIdentity(true);
        }

        void OnAddressEndEdit(string adress)
        {
            ValidateAddress(true);
        }

        void OnPhoneNumEndEdit(string phone)
        {
            ValidatePhoneNum(true);
        }

        /// <summary>
        /// Returns the UserInputValidator result. On failure with showError set, the empty and
        /// bad-format codes map to config messages and a TipView appears at the field's
        /// placeholder. Any other code still shows the tip, but with an empty message.
        /// </summary>
        bool ValidatePhoneNum(bool showError)
        {
            string phoneStr = mReffer.PhoneInputField.text;
            UserInputValidator.PhoneNumberErrorCode phoneError;
            bool ret = UserInputValidator.ValidatePhoneNumber(phoneStr, out phoneError);
            if (!ret && showError)
            {
                string error = string.Empty;
                switch (phoneError)
                {
                    case UserInputValidator.PhoneNumberErrorCode.PhoneNumberEmpty:
                        error = HelperConfig.Get("input_phone_empty");
                        break;
                    case UserInputValidator.PhoneNumberErrorCode.PhoneNumberFormatIncorrect:
                        error = HelperConfig.Get("input_phone_error");
                        break;
                }
                TipView tip = Singleton<UIViewManager>.Instance.ShowUI<TipView>("Panel_Tip",false);
                tip.SetInfo(mReffer.PhoneInputField.placeholder.gameObject, error);
            }
            return ret;
        }

        /// <summary>
        /// Only emptiness is checked, so any non-empty text, including whitespace alone, passes.
        /// </summary>
        bool ValidateAddress(bool showError)
        {
            string addr = mReffer.AddressInputField.text;

            if (string.IsNullOrEmpty(addr))
            {
                if (showError)
                {
                    TipView tip = Singleton<UIViewManager>.Instance.ShowUI<TipView>("Panel_Tip",false);
                    tip.SetInfo(mReffer.AddressInputField.placeholder.gameObject, HelperConfig.Get("input_address_empty"));
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// A tip appears only when validation fails, showError is set and the validator returned a
        /// message; a failure with no message stays silent.
        /// </summary>
        bool ValidateIdentity(bool showError)
        {
            string id = mReffer.IdInputField.text;
            string error = string.Empty;
            bool ret = UserInputValidator.ValidateIdentification(id, out error);
            if (!string.IsNullOrEmpty(error) && !ret && showError)
            {
                TipView tip = Singleton<UIViewManager>.Instance.ShowUI<TipView>("Panel_Tip",false);
                tip.SetInfo(mReffer.IdInputField.placeholder.gameObject, error);
            }
            return ret;
        }

        /// <summary>
        /// Same display rule as ValidateIdentity: a failing name with an empty error message shows
        /// no tip but still returns false.
        /// </summary>
        bool ValidateName(bool showError)
        {
            string nameStr = mReffer.NameInputField.text;
            string error = string.Empty;
            bool ret = UserInputValidator.ValidateRealName(nameStr, out error);
            if (showError && !ret)
            {
                if (!string.IsNullOrEmpty(error))
                {
                    TipView tip = Singleton<UIViewManager>.Instance.ShowUI<TipView>("Panel_Tip",false);
                    tip.SetInfo(mReffer.NameInputField.placeholder.gameObject, error);
                }
            }
            return ret;
        }

        /// <summary>
        /// Builds nine rank bands (i from 1 to 9) with contiguous inclusive ranges that cover ranks
        /// 1 to 100, e.g. band 4 covers 4 to 5 and band 5 covers 6 to 10, then flattens them with
        /// ReRankWardList. mOriRankAwardItems is not cleared first, so each call appends nine more
        /// bands.
        /// </summary>
        void InitRanKAwardData()
        {
            for (int i = 1; i < 10; i++)
            {
                MatchAwardRankUnit item = new MatchAwardRankUnit();
                mOriRankAwardItems.Add(item);
                item.Awards.Clear();
                switch (i)
                {
                    case 1:
                        item.rankMin = 1;
                        item.rankMax = 1;
                        // index numbers the awards within one band from 0, and each unit repeats
                        // its band's rankMin and rankMax.
                        CreateAward("iPhoneX", 1, MatchAwardType.RealAward, 0, 1, 1, item);
                        CreateAward("1000奖券", 1000, MatchAwardType.Tick, 1, 1, 1, item);
                        CreateAward("1000000金币", 1000000, MatchAwardType.Money, 2, 1, 1, item);
                        break;
                    case 2:
                        item.rankMin = 2;
                        item.rankMax = 2;
                        CreateAward("100元话费", 1000, MatchAwardType.RealAward, 0, 2, 2, item);
                        CreateAward("1000奖券", 1000, MatchAwardType.Tick, 1, 2, 2, item);
                        break;
                    case 3:
                        item.rankMin = 3;
                        item.rankMax = 3;

                        CreateAward("1000奖券", 1000, MatchAwardType.Tick, 0, 3, 3, item);
                        CreateAward("1000000金币", 1000000, MatchAwardType.Money, 1, 3, 3, item);
                        break;
                    case 4:
                        item.rankMin = 4;
                        item.rankMax = 5;

                        CreateAward("5000奖券", 5000, MatchAwardType.Tick, 0, 4, 5, item);
                        break;
                    case 5:
                        item.rankMin = 6;
                        item.rankMax = 10;
                        CreateAward("200000金币", 200000, MatchAwardType.Money, 0, 6, 10, item);
                        break;
                    case 6:
                        item.rankMin = 11;
                        item.rankMax = 20;
                        CreateAward("150000金币", 150000, MatchAwardType.Money, 0, 11, 20, item);
                        break;
                    case 7:
                        item.rankMin = 21;
                        item.rankMax = 40;
                        CreateAward("10000金币", 10000, MatchAwardType.Money, 0, 21, 40, item);
                        break;
                    case 8:
                        item.rankMin = 41;
                        item.rankMax = 70;
                        CreateAward("50000金币", 50000, MatchAwardType.Money, 0, 41, 70, item);
                        break;
                    case 9:
                        item.rankMin = 71;
                        item.rankMax = 100;
                        CreateAward("30000金币", 30000, MatchAwardType.Money, 0, 71, 100, item);
                        break;
                }
            }
            ReRankWardList();
        }

        /// <summary>
        /// Creates a unit, adds it to unit.Awards and returns it; the award type is stored as its
        /// byte value.
        /// </summary>
        private MatchAwardUnit CreateAward(string des, int num, MatchAwardType type, ushort index, ushort rankMin, ushort rankMax, MatchAwardRankUnit unit)
        {
            MatchAwardUnit item = new MatchAwardUnit();
            item.Name = des;
            item.aNum = num;
            item.aType = (byte)type;
            item.index = index;
            item.rankMin = rankMin;
            item.rankMax = rankMax;
            unit.Awards.Add(item);
            return item;
        }

        /// <summary>
        /// Clears and refills the flat list in band order, so band 1's three awards take positions
        /// 0 to 2 and band 2's two awards take positions 3 to 4.
        /// </summary>
        void ReRankWardList()
        {
            mRankAwardItems.Clear();
            for (int i = 0; i < mOriRankAwardItems.Count; i++)
            {
                for (int j = 0; j < mOriRankAwardItems[i].Awards.Count; j++)
                {
                    mRankAwardItems.Add(mOriRankAwardItems[i].Awards[j]);
                }
            }
        }

        /// <summary>
        /// Takes the first band whose inclusive range contains rank and joins its award names with
        /// commas, trimming the trailing one. For example, rank 7 falls in 6 to 10 and gives
        /// "200000金币". A rank outside every band, or an empty band list, returns the literal string
        /// "null".
        /// </summary>
        String GetAwardInfoByRank(int rank)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < mOriRankAwardItems.Count; i++)
            {
                if (mOriRankAwardItems[i].rankMin <= rank && rank <= mOriRankAwardItems[i].rankMax)
                {
                    for (int j = 0; j < mOriRankAwardItems[i].Awards.Count; j++)
                    {
                        sb.Append(mOriRankAwardItems[i].Awards[j].Name).Append(",");
                    }
                    return sb.ToString().TrimEnd(',');
                }
            }
            return "null";
        }

        /// <summary>
        /// Start is 15:00 and end is 16:00, with year, month and day left at 0; the sign-up count
        /// is fixed at 1232.
        /// </summary>
        void InitRanKInfoData()
        {
            mStartTime = new MatchTime();
            mStartTime.year = 0;
            mStartTime.month = 0;
            mStartTime.day = 0;
            mStartTime.hour = 15;
            mStartTime.minute = 0;
            mEndTime = new MatchTime();
            mEndTime.year = 0;
            mEndTime.month = 0;
            mEndTime.day = 0;
            mEndTime.minute = 0;
            mEndTime.hour = 16;

            mMatchEntrySub = new MatchEntrySub();
            mMatchEntrySub.signUpNum = 1232;
        }

        /// <summary>
        /// Rebuilds 100 rows for ranks 1 to 100. Money drops by 10000 per rank, from (101-1)*10000
        /// = 1000000 at rank 1 to 10000 at rank 100. Award text comes from GetAwardInfoByRank, so
        /// unless the bands are built first every row gets "null".
        /// </summary>
        void InitRankItems()
        {
            mRanks.Clear();
            for (int i = 1; i < 101; i++)
            {
                RankInfo item = new RankInfo();
                item.NickName = string.Format("这是第{0}名", i);
                item.dwMoney = (uint)((101 - i) * 10000);
                item.iRank = (ushort)i;
                item.Award = GetAwardInfoByRank(i);
                mRanks.Add(item);
            }
        }
    }
}
