// Stand-in for the game's hall server: the hall requests HallHandlers.cs and HallJobs.cs leave
// (mail attachments, VIP levels, real name and the rename check, user data, win-rate info, room
// head counts, finding, taking and leaving a seat, rank rewards and the gold a shop buy takes),
// answered from each account's state.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using Eldeto.Common;

namespace GameServer
{
    public partial class HallServer
    {
        private const int ID_CARD_LENGTH = 18;

        /// <summary>
        /// The VIP levels the hall lists.
        /// </summary>
        public readonly List<VipDataManager.VipItem> VipLevels = new List<VipDataManager.VipItem>();

        /// <summary>
        /// Gold for each place of a rank list, first place first; later places get none.
        /// </summary>
        public readonly List<int> RankRewardGold = new List<int>();

        /// <summary>
        /// User id to the real name the account registered.
        /// </summary>
        private readonly Dictionary<uint, string> mRealNames = new Dictionary<uint, string>();

        public bool HasRealName(uint userId)
        {
            lock (mRealNames)
            {
                return mRealNames.ContainsKey(userId);
            }
        }

        /// <summary>
        /// Answers the typed hall requests of this file and returns true; false for any other frame.
        /// </summary>
        private bool handleMoreHall(NetworkStream stream, HallAccount account, byte idMain, byte idSub, byte[] body)
        {
            BasePacker answer;
            if (isRequest<WPServer_UserData_Req>(idMain, idSub))
            {
                answer = userData(BitConverter.ToUInt32(body, 0));
            }
            else if (isRequest<WPServer_Get_CommonInfo>(idMain, idSub))
            {
                answer = commonInfo(BitConverter.ToUInt32(body, 0));
            }
            else if (isRequest<WPServer_GSUser_Req>(idMain, idSub))
            {
                answer = roomHeadCounts(unpack<WPServer_GSUser_Req>(body).gameId);
            }
            else if (isRequest<WP_WPServerFindSeatEx>(idMain, idSub))
            {
                answer = findSeat(account);
            }
            else if (isRequest<WPServer_RoomLeft>(idMain, idSub))
            {
                answer = leaveRoom(account);
            }
            else if (isRequest<WP_WPServer_ComeInRoom>(idMain, idSub))
            {
                answer = comeIn(account, BitConverter.ToUInt16(body, 0), body[2]);
            }
            else
            {
                return false;
            }
            if (answer != null)
            {
                sendAnswer(stream, answer);
            }
            return true;
        }

        /// <summary>
        /// A bought item's price leaves the purse; the client learns it from the wealth change.
        /// </summary>
        private void followAnswer(NetworkStream stream, HallAccount account, BasePacker answer)
        {
            WPServer_ShopBuyResult bought = answer as WPServer_ShopBuyResult;
            if (bought != null && bought.Success)
            {
                sendWealth(stream, account, -ShopPrices[bought.id], 0);
            }
            restoreTable(stream, account, answer as WPServer_EnterRoomResp);
        }

        /// <summary>
        /// The JSON hall jobs of this file; false for a type it does not know.
        /// </summary>
        private bool answerMoreJsonJob(NetworkStream stream, HallAccount account, EM_JsonReqMsgType type, string json)
        {
            switch (type)
            {
                case EM_JsonReqMsgType.GetMailRewardReq:
                    {
                        Json_Req_GetMailReward req = JsonUtils.ToObject<Json_Req_GetMailReward>(json);
                        int gold;
                        sendJson(stream, EM_JsonMsgType.GetMailRewardResp, mailReward(account, req == null ? 0 : req.MailId, out gold));
                        if (gold != 0)
                        {
                            sendWealth(stream, account, gold, 0);
                        }
                        return true;
                    }
                case EM_JsonReqMsgType.GetVipListReq:
                    lock (VipLevels)
                    {
                        sendJson(stream, EM_JsonMsgType.GetVipListResp, new Json_VipResp { vip = new List<VipDataManager.VipItem>(VipLevels) });
                    }
                    return true;
                case EM_JsonReqMsgType.CanModifyNameReq:
                    {
                        bool named = HasRealName(account.UserId);
                        sendJson(stream, EM_JsonMsgType.CanModifyNameResp, new Json_CanModifyNameResp { Status = named ? 1 : 0, errorStr = named ? "" : "请先完成实名认证" });
                        return true;
                    }
                case EM_JsonReqMsgType.RealNameReq:
                    sendJson(stream, EM_JsonMsgType.RealNameResp, realName(account, JsonUtils.ToObject<Json_Req_RealName>(json)));
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Takes a mail's attachment: the mail leaves the box and its gold goes into the purse.
        /// </summary>
        private Json_GetMailRewardResp mailReward(HallAccount account, int mailId, out int gold)
        {
            HallUserState state = HallStateOf(account.UserId);
            Json_GetMailRewardResp resp = new Json_GetMailRewardResp();
            gold = 0;
            MailDataManager.MailAttachItem mail;
            lock (state)
            {
                mail = state.Mails.Find(m => m.Id == mailId);
                if (mail == null)
                {
                    resp.ErrorStr = "邮件不存在或已领取";
                    return resp;
                }
                state.Mails.Remove(mail);
            }
            gold = mail.GoldNum;
            lock (account)
            {
                account.Money += gold;
            }
            resp.Status = 1;
            resp.MailId = mail.Id;
            log("mail reward {0} {1}: {2} gold, purse {3}", account.UserId, mail.Id, gold, account.Money);
            return resp;
        }

        /// <summary>
        /// Registers the account's real name once; the ID number has 18 characters, digits but
        /// for a last X.
        /// </summary>
        private Json_RealNameResp realName(HallAccount account, Json_Req_RealName req)
        {
            Json_RealNameResp resp = new Json_RealNameResp();
            string id = req == null || req.Id == null ? "" : req.Id.ToUpperInvariant();
            if (req == null || string.IsNullOrEmpty(req.RealName) || req.RealName.Trim().Length == 0)
            {
                resp.Status = 1;
                resp.errorStr = "姓名不能为空";
            }
            else if (id.Length != ID_CARD_LENGTH || !id.Take(ID_CARD_LENGTH - 1).All(char.IsDigit) || !(char.IsDigit(id[ID_CARD_LENGTH - 1]) || id[ID_CARD_LENGTH - 1] == 'X'))
            {
                resp.Status = 2;
                resp.errorStr = "身份证号码不正确";
            }
            else
            {
                lock (mRealNames)
                {
                    if (mRealNames.ContainsKey(account.UserId))
                    {
                        resp.Status = 3;
                        resp.errorStr = "已经实名认证";
                    }
                    else
                    {
                        mRealNames[account.UserId] = req.RealName;
                    }
                }
            }
            log("real name {0}: {1}", account.UserId, resp.Status);
            return resp;
        }

        private HallAccount accountOf(uint userId)
        {
            HallAccount account;
            lock (mSessions)
            {
                return mAccounts.TryGetValue(userId.ToString(), out account) ? account : null;
            }
        }

        /// <summary>
        /// The asked user's head and what the account has filled in; nothing for an unknown user.
        /// </summary>
        private UserDataAnswerEx userData(uint userId)
        {
            HallAccount account = accountOf(userId);
            if (account == null)
            {
                return null;
            }
            HallUserState state = HallStateOf(userId);
            UserDataAnswerEx answer = new UserDataAnswerEx();
            answer.UserId = userId;
            lock (state)
            {
                answer.Logo = state.Logo;
                answer.MobileBound = state.Mobile.Length > 0 ? 1 : 0;
            }
            answer.NickNameSet = string.IsNullOrEmpty(account.NickName) ? 0 : 1;
            answer.PasswordSet = string.IsNullOrEmpty(account.Password) ? 0 : 1;
            return answer;
        }

        /// <summary>
        /// The asked user's purse and safe box; the stand-in keeps no game record.
        /// </summary>
        private CommonInfoAnswer commonInfo(uint userId)
        {
            CommonInfoAnswer answer = new CommonInfoAnswer();
            answer.iUserID = (int)userId;
            HallAccount account = accountOf(userId);
            if (account == null)
            {
                answer.iRes = (int)WPServer_CommonInfo_Res._RES.eFail;
                return answer;
            }
            HallUserState state = HallStateOf(userId);
            answer.iMoney = account.Money;
            lock (state)
            {
                answer.iBankMoney = (int)state.Deposit;
            }
            return answer;
        }

        /// <summary>
        /// The players seated in each room of the game.
        /// </summary>
        private GSUserAnswer roomHeadCounts(int gameId)
        {
            List<HallRoom> rooms;
            lock (Rooms)
            {
                rooms = Rooms.Where(r => r.GameId == gameId).ToList();
            }
            GSUserAnswer answer = new GSUserAnswer();
            answer.iGameID = gameId;
            int count = Math.Min(rooms.Count, answer.listInfo.Length / GSUserNum._SIZE);
            answer.bNum = (byte)count;
            for (int i = 0; i < count; i++)
            {
                BitConverter.GetBytes((int)rooms[i].ServerId).CopyTo(answer.listInfo, i * GSUserNum._SIZE);
                BitConverter.GetBytes(rooms[i].Players).CopyTo(answer.listInfo, i * GSUserNum._SIZE + 4);
            }
            return answer;
        }

        /// <summary>
        /// The seat the account holds in the room it entered; table and chair 0 when it is in no
        /// room or the room is full.
        /// </summary>
        private FindSeatAnswer findSeat(HallAccount account)
        {
            HallRoom room = roomOf(account);
            FindSeatAnswer answer = new FindSeatAnswer();
            if (room != null && !room.SeatOf(account.UserId, out answer.byRoomID, out answer.byRoomStation))
            {
                seatFree(account, room, 0, out answer.byRoomID, out answer.byRoomStation);
            }
            log("find seat {0}: table {1}, chair {2}", account.UserId, answer.byRoomID, answer.byRoomStation);
            return answer;
        }

        /// <summary>
        /// Frees the seat the account holds; it is then in no room. He leaves a queue room as a match
        /// (reason 1, which the mahjong table takes for a leave of his own), any other room normally.
        /// </summary>
        private WPServer_YouLeftRoom leaveRoom(HallAccount account)
        {
            HallRoom room = roomOf(account, true);
            bool left = room != null && room.Leave(account.UserId);
            log("room left {0}: {1}", account.UserId, left);
            WPServer_YouLeftRoom answer = new WPServer_YouLeftRoom();
            answer.LeftReson = room != null && room.QueueRoom ? EM_YOU_LEFT_ROOM.Match : EM_YOU_LEFT_ROOM.Normal;
            return answer;
        }

        /// <summary>
        /// WP_WPServer_ComeInRoom body: u16 table, u8 chair. Sits the account at that chair of the
        /// room it entered, unless another player holds it.
        /// </summary>
        private BasePacker comeIn(HallAccount account, ushort table, byte chair)
        {
            HallRoom room = roomOf(account);
            short logo = logoOf(account);
            EM_COME_IN_ROOM_STATE result = room == null ? EM_COME_IN_ROOM_STATE.FAIL_NOPLAYING
                : table < 1 || table > room.Tables || chair < 1 || chair > room.Chairs ? EM_COME_IN_ROOM_STATE.FAIL_SITDOWN_FAIL
                : room.SeatAt(account.UserId, table, chair) ? EM_COME_IN_ROOM_STATE.SUCCESS
                : EM_COME_IN_ROOM_STATE.FAIL_ALREADYUSER;
            log("come in {0}: table {1}, chair {2}, {3}", account.UserId, table, chair, result);
            if (result != EM_COME_IN_ROOM_STATE.SUCCESS)
            {
                return new ComeInFailAnswer((byte)result);
            }
            return new UserComeInRoomAnswer(account, table, chair, logo);
        }

        /// <summary>
        /// The reward of a rank place (counted from 1), as the rank list carries it.
        /// </summary>
        private PropItem rankReward(int rank)
        {
            int gold;
            lock (RankRewardGold)
            {
                gold = rank <= RankRewardGold.Count ? RankRewardGold[rank - 1] : 0;
            }
            return new PropItem(EM_RewardType.Gold, PropTypeId.PROP_ID_NONE, "金币", "", gold);
        }

        /// <summary>
        /// Plugin_UserData's 40 bytes at the head of the reply's 1000.
        /// </summary>
        private class UserDataAnswerEx : WPServer_UserData_Resp
        {
            public uint UserId;
            public int Logo;
            public int NickNameSet;
            public int PasswordSet;
            public int MobileBound;

            protected override void packMsgBody()
            {
                byte[] data = new byte[_SIZE];
                int[] fields = { (int)UserId, Logo, 1, NickNameSet, PasswordSet, MobileBound, 0, 0, 0, 0 };
                for (int i = 0; i < fields.Length; i++)
                {
                    BitConverter.GetBytes(fields[i]).CopyTo(data, i * 4);
                }
                packField(data);
            }
        }

        private class CommonInfoAnswer : WPServer_CommonInfo_Res
        {
            protected override void packMsgBody()
            {
                packField(iRes);
                packField(iUserID);
                packField(iMoney);
                packField(iBankMoney);
                packField(iScore);
                packField(iWin);
                packField(iLose);
                packField(iDraw);
                packField(iRunAway);
                packField(iDrop);
            }
        }

        private class FindSeatAnswer : WP_WPServerFindSeatRes
        {
            protected override void packMsgBody()
            {
                packField(byRoomID);
                packField(byRoomStation);
                packField(dwReserved1);
                packField(dwReserved2);
            }
        }

        private class ComeInFailAnswer : WPServer_ComeInRoomFail
        {
            public ComeInFailAnswer(byte state)
            {
                bState = state;
            }

            protected override void packMsgBody()
            {
                packField(bState);
            }
        }

        private class GSUserAnswer : WPServer_GSUser_Resp
        {
            protected override void packMsgBody()
            {
                packField(iGameID);
                packField(bNum);
                packField(listInfo);
            }
        }
    }
}
