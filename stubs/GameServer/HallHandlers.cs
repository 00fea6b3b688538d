// Stand-in for the game's hall server: the hall requests a logged-in client sends (safe box,
// user info, mail, sign-in, rank, shop, rooms; the JSON jobs of HallJobs.cs), answered from each
// account's purse and hall state.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using Eldeto.Common;

namespace GameServer
{
    public partial class HallServer
    {
        private const int SIGN_ROUND_DAYS = 7;
        private const int SIGN_AWARD_PER_DAY = 1000;
        private const int DEFAULT_FRAME = 700;

        private readonly Dictionary<uint, HallUserState> mHallStates = new Dictionary<uint, HallUserState>();
        private readonly Dictionary<NetworkStream, HallAccount> mSessions = new Dictionary<NetworkStream, HallAccount>();

        /// <summary>
        /// The rooms players can be seated in.
        /// </summary>
        public readonly List<HallRoom> Rooms = new List<HallRoom>();

        /// <summary>
        /// Shop item id to its price in gold.
        /// </summary>
        public readonly Dictionary<int, int> ShopPrices = new Dictionary<int, int>();

        /// <summary>
        /// Picture id to its url.
        /// </summary>
        public readonly Dictionary<int, string> PictureUrls = new Dictionary<int, string>();

        /// <summary>
        /// The avatar frames on offer; frame 700 is everyone's default.
        /// </summary>
        public readonly List<AvatarFrameDataManager.AvatarFrameItem> AvatarFrames = new List<AvatarFrameDataManager.AvatarFrameItem>();

        /// <summary>
        /// Common data type to the version the server holds; a type not listed is taken as up to
        /// date with the client.
        /// </summary>
        public readonly Dictionary<int, int> CommonVersions = new Dictionary<int, int>();

        public HallUserState HallStateOf(uint userId)
        {
            lock (mHallStates)
            {
                HallUserState state;
                if (!mHallStates.TryGetValue(userId, out state))
                {
                    state = new HallUserState();
                    mHallStates[userId] = state;
                }
                return state;
            }
        }

        /// <summary>
        /// Answers the frame when it is a hall request of a logged-in connection and returns true;
        /// login frames only name the connection's account and go on to the login answer.
        /// </summary>
        private bool handleHall(NetworkStream stream, byte idMain, byte idSub, byte[] body)
        {
            if (idMain == Msg.WPMain && (idSub == Msg.WPServer_Login || idSub == Msg.WPServer_Login_MD5))
            {
                LoginRequest login = new LoginRequest();
                login.Unpack(body, body.Length, 0);
                HallAccount named;
                lock (mSessions)
                {
                    if (mAccounts.TryGetValue(login.Name, out named))
                    {
                        mSessions[stream] = named;
                    }
                    else
                    {
                        mSessions.Remove(stream);
                    }
                }
                return false;
            }
            if (handleRegisterSecurity(stream, idMain, idSub, body))
            {
                return true;
            }
            if (handleRegister(stream, idMain, idSub, body))
            {
                return true;
            }
            if (handleWechatLogin(stream, idMain, idSub, body))
            {
                return true;
            }

            HallAccount account;
            lock (mSessions)
            {
                if (!mSessions.TryGetValue(stream, out account))
                {
                    return false;
                }
            }
            if (handleAccountSecurity(stream, account, idMain, idSub, body))
            {
                return true;
            }

            if (handleTablePassword(stream, account, idMain, idSub, body)
                || handleTableRoom(stream, account, idMain, idSub, body) || handleQuickStart(stream, account, idMain, idSub, body)
                || handleMoreHall(stream, account, idMain, idSub, body)
                || handleChangeDesk(stream, account, idMain, idSub, body) || handleQueueRoom(stream, account, idMain, idSub, body)
                || handleCutGameServer(stream, account, idMain, idSub, body)
                || handleKickUser(stream, account, idMain, idSub, body))
            {
                return true;
            }
            BasePacker answer = null;
            if (isRequest<WPServer2_SafeboxState_Req>(idMain, idSub))
            {
                answer = answerSafeboxState(account);
            }
            else if (isRequest<WPServer2_SafeboxMoney_Req>(idMain, idSub))
            {
                answer = answerSafeboxMoney(account, unpack<WPServer2_SafeboxMoney_Req>(body));
            }
            else if (isRequest<WPServer2_SafeBox_Psw_Req>(idMain, idSub))
            {
                answer = answerSafeboxPsw(account, unpack<WPServer2_SafeBox_Psw_Req>(body));
            }
            else if (isRequest<WPServer2_Safebox_ResetPsw_Req>(idMain, idSub))
            {
                answer = answerSafeboxResetPsw(account);
            }
            else if (isRequest<WPServer_AutoSave_Req>(idMain, idSub))
            {
                answer = answerAutoSave(account, BitConverter.ToUInt32(body, 0), BitConverter.ToUInt32(body, 4));
            }
            else if (isRequest<WPServer_ChangeLogo>(idMain, idSub))
            {
                answer = answerChangeLogo(account, BitConverter.ToInt16(body, 0), BitConverter.ToInt16(body, 2));
            }
            else if (isRequest<WPServer2_Verification_Account_Req>(idMain, idSub))
            {
                string name = unpack<WPServer2_Verification_Account_Req>(body).loginName;
                bool known;
                lock (mSessions)
                {
                    known = mAccounts.ContainsKey(name);
                }
                answer = new WPServer2_Verification_Account_Resp(!known, known ? "账号已存在" : "");
            }
            else if (isRequest<WPServer_Modify_Info_Req>(idMain, idSub))
            {
                answer = answerModifyInfo(account, unpack<WPServer_Modify_Info_Req>(body));
            }
            else if (isRequest<WPServer_EnterRoomReq>(idMain, idSub))
            {
                answer = answerEnterRoom(account, unpack<WPServer_EnterRoomReq>(body));
                markCutReturn(account, (WPServer_EnterRoomResp)answer);
                sendTableStates(stream, (WPServer_EnterRoomResp)answer);
                sendTableLocks(stream, (WPServer_EnterRoomResp)answer);
                sendPlayingTables(stream, (WPServer_EnterRoomResp)answer);
                sendQueueRoomInfo(stream, (WPServer_EnterRoomResp)answer);
                sendRoomProperty(stream, (WPServer_EnterRoomResp)answer);
                sendUserComeInRoom(stream, account, (WPServer_EnterRoomResp)answer);
            }
            else if (isRequest<WPServer_ShopBuyReq>(idMain, idSub))
            {
                answer = answerShopBuy(account, unpack<WPServer_ShopBuyReq>(body));
            }
            else if (isRequest<WPServer_Picture_Req>(idMain, idSub))
            {
                answer = answerPicture(unpack<WPServer_Picture_Req>(body));
            }
            else if (isRequest<WPServer_Game_Check_Common_Version_Info_Req>(idMain, idSub))
            {
                answer = answerCommonVersion(unpack<WPServer_Game_Check_Common_Version_Info_Req>(body));
            }
            else if (isRequest<WP_WPServerGetWebSnReq>(idMain, idSub))
            {
                answer = webSn(account);
            }
            else if (isRequest<Msg_Json_CS_Req>(idMain, idSub))
            {
                answerJson(stream, account, body);
                return true;
            }
            else
            {
                return false;
            }

            sendAnswer(stream, answer);
            followAnswer(stream, account, answer);
            return true;
        }

        private WPServer2_SafeboxState_Resp answerSafeboxState(HallAccount account)
        {
            HallUserState state = HallStateOf(account.UserId);
            WPServer2_SafeboxState_Resp resp = new WPServer2_SafeboxState_Resp();
            lock (state)
            {
                resp.IsPswSet = state.SafeboxPassword.Length > 0;
                resp.Mobile = state.Mobile;
            }
            return resp;
        }

        /// <summary>
        /// Moves money between the purse and the safe box; a draw needs the safe box password and
        /// may not exceed the deposit, a save may not exceed the purse.
        /// </summary>
        private WPServer2_SafeboxMoney_Resp answerSafeboxMoney(HallAccount account, WPServer2_SafeboxMoney_Req req)
        {
            HallUserState state = HallStateOf(account.UserId);
            WPServer2_SafeboxMoney_Resp resp = new WPServer2_SafeboxMoney_Resp();
            resp.SafeboxOP = req.op;
            resp.iDepositNum = req.opNum;
            lock (state)
            {
                if (req.op == EM_SAFEBOX_OP.DRAW)
                {
                    if (state.SafeboxPassword.Length == 0)
                    {
                        resp.SafeboxOPResp = EM_SAFEBOX_MONEYOP_RESP.BANK_FAIL_FIRSTUSE_PSW_NULL;
                    }
                    else if (req.psw != state.SafeboxPassword)
                    {
                        resp.SafeboxOPResp = EM_SAFEBOX_MONEYOP_RESP.BANK_DRAWMONEY_FAIL_PASSWORD;
                    }
                    else if (req.opNum <= 0 || req.opNum > state.Deposit)
                    {
                        resp.SafeboxOPResp = EM_SAFEBOX_MONEYOP_RESP.BANK_DRAWMONEY_FAIL_MONEY_L;
                    }
                    else
                    {
                        state.Deposit -= req.opNum;
                        account.Money += (int)req.opNum;
                        resp.SafeboxOPResp = EM_SAFEBOX_MONEYOP_RESP.BANK_DRAWMONEY_SUCCESS;
                    }
                }
                else
                {
                    if (req.opNum <= 0 || req.opNum > account.Money)
                    {
                        resp.SafeboxOPResp = EM_SAFEBOX_MONEYOP_RESP.BANK_SAVEMONEY_FAIL_MONEY_L;
                    }
                    else
                    {
                        account.Money -= (int)req.opNum;
                        state.Deposit += req.opNum;
                        resp.SafeboxOPResp = EM_SAFEBOX_MONEYOP_RESP.BANK_SAVEMONEY_SUCCESS;
                    }
                }
            }
            bool done = resp.SafeboxOPResp == EM_SAFEBOX_MONEYOP_RESP.BANK_DRAWMONEY_SUCCESS
                || resp.SafeboxOPResp == EM_SAFEBOX_MONEYOP_RESP.BANK_SAVEMONEY_SUCCESS;
            resp.iRes = done ? 0 : 1;
            log("safe box {0} {1} {2}: {3}, purse {4}, deposit {5}", account.UserId, req.op, req.opNum, resp.SafeboxOPResp, account.Money, state.Deposit);
            return resp;
        }

        /// <summary>
        /// Sets the first password (old one empty) or changes it (old one must match); a new
        /// password needs six characters.
        /// </summary>
        private WPServer2_Safebox_Psw_Resp answerSafeboxPsw(HallAccount account, WPServer2_SafeBox_Psw_Req req)
        {
            HallUserState state = HallStateOf(account.UserId);
            EM_SAFEBOX_PSW_STATE result;
            lock (state)
            {
                if (req.oldPsw != state.SafeboxPassword)
                {
                    result = EM_SAFEBOX_PSW_STATE.BANK_CHGPSW_FAIL_OLD;
                }
                else if (req.newPsw.Length < 6)
                {
                    result = EM_SAFEBOX_PSW_STATE.BANK_CHGPSW_FAIL_NEW_MIN_SIX;
                }
                else
                {
                    state.SafeboxPassword = req.newPsw;
                    result = EM_SAFEBOX_PSW_STATE.BANK_CHGPSW_SUCCESS;
                }
            }
            return new WPServer2_Safebox_Psw_Resp(result);
        }

        /// <summary>
        /// Only an account with a bound mobile gets a new six-digit password, sent to the mobile by
        /// message; without one the message cannot be sent.
        /// </summary>
        private WPServer2_Safebox_ResetPsw_Resp answerSafeboxResetPsw(HallAccount account)
        {
            HallUserState state = HallStateOf(account.UserId);
            lock (state)
            {
                if (state.Mobile.Length == 0)
                {
                    return new WPServer2_Safebox_ResetPsw_Resp(EM_SAFEBOX_RSTPSW_RESULT.FAIL_MSG);
                }
                state.SafeboxPassword = new Random().Next(1000000).ToString("D6");
            }
            log("safe box password of {0} reset, sent to {1}", account.UserId, state.Mobile);
            return new WPServer2_Safebox_ResetPsw_Resp(EM_SAFEBOX_RSTPSW_RESULT.SUCCESS);
        }

        /// <summary>
        /// WPServer_AutoSave_Req body: u32 user id, u32 flags (bank/wallet auto-save on or off).
        /// </summary>
        private WPServer_AutoSave_Resp answerAutoSave(HallAccount account, uint userId, uint flag)
        {
            HallUserState state = HallStateOf(account.UserId);
            if (userId != account.UserId)
            {
                return new AutoSaveAnswer(false, userId, flag, false, false, "用户不符");
            }
            lock (state)
            {
                if ((flag & (uint)WPServer_AutoSave_Req.FLAG.enSaveBank) != 0)
                {
                    state.AutoSaveBank = true;
                }
                if ((flag & (uint)WPServer_AutoSave_Req.FLAG.enUnSaveBank) != 0)
                {
                    state.AutoSaveBank = false;
                }
                if ((flag & (uint)WPServer_AutoSave_Req.FLAG.enSaveWallet) != 0)
                {
                    state.AutoSaveWallet = true;
                }
                if ((flag & (uint)WPServer_AutoSave_Req.FLAG.enUnSaveWallet) != 0)
                {
                    state.AutoSaveWallet = false;
                }
                return new AutoSaveAnswer(true, userId, flag, state.AutoSaveBank, state.AutoSaveWallet);
            }
        }

        /// <summary>
        /// WPServer_ChangeLogo body: i16 head, i16 frame; a zero frame changes the head. A frame
        /// must be owned, or be the default one.
        /// </summary>
        private WPServer_ChangeLogo_Resp answerChangeLogo(HallAccount account, short logo, short logoFrame)
        {
            HallUserState state = HallStateOf(account.UserId);
            lock (state)
            {
                if (logoFrame != 0)
                {
                    if (logoFrame != DEFAULT_FRAME && !state.OwnedFrames.Contains(logoFrame))
                    {
                        return new ChangeLogoAnswer(false, logo, logoFrame);
                    }
                    state.LogoFrame = logoFrame;
                }
                else
                {
                    state.Logo = logo;
                }
            }
            return new ChangeLogoAnswer(true, logo, logoFrame);
        }

        /// <summary>
        /// Changes the nickname and/or the password; a request that changes nothing (an empty
        /// nickname and no password) is refused.
        /// </summary>
        private WPServer_Modify_Info_Resp answerModifyInfo(HallAccount account, WPServer_Modify_Info_Req req)
        {
            byte step = 0;
            string fail = "";
            lock (account)
            {
                if (req.password.Length > 0)
                {
                    if (req.oldpassword == account.Password || req.oldpassword == MD5Helper.GetMD5Str(account.Password))
                    {
                        account.Password = req.password;
                        step |= (byte)WPServer_Modify_Info_Res._STEP.enPassword;
                    }
                    else
                    {
                        fail = "原密码错误";
                    }
                }
                if (req.nickname.Trim().Length > 0)
                {
                    account.NickName = req.nickname;
                    step |= (byte)WPServer_Modify_Info_Res._STEP.enNickname;
                }
                else if (req.password.Length == 0)
                {
                    fail = "昵称不能为空";
                }
            }
            bool success = fail.Length == 0;
            log("modify info {0}: step {1}, {2}", account.UserId, step, success ? "ok" : fail);
            return new WPServer_Modify_Info_Resp(success ? step : (byte)WPServer_Modify_Info_Res._STEP.enNone, success, fail);
        }

        /// <summary>
        /// Seats the player in the asked room, or in the first room of the game whose minimum the
        /// purse reaches; a player holding a seat in one of them is seated at it again.
        /// </summary>
        private WPServer_EnterRoomResp answerEnterRoom(HallAccount account, WPServer_EnterRoomReq req)
        {
            HallUserState state = HallStateOf(account.UserId);
            WPServer_EnterRoomResp resp = new WPServer_EnterRoomResp();
            resp.userID = account.UserId;

            List<HallRoom> rooms;
            lock (Rooms)
            {
                rooms = Rooms.Where(r => req.serverID != 0 ? r.ServerId == req.serverID : r.GameId == req.sGameId).ToList();
            }
            if (rooms.Count == 0)
            {
                resp.iRes = (int)EM_ERR_ENTER_ROOM.NoGSSvr;
                resp.RetInfo = "没有可进入的房间";
                return resp;
            }
            List<HallRoom> held = rooms.Where(r => r.SeatOf(account.UserId, out _, out _)).ToList();
            List<HallRoom> affordable = held.Count > 0 ? held : rooms.Where(r => account.Money >= r.MinMoney).ToList();
            if (affordable.Count == 0)
            {
                resp.iRes = (int)EM_ERR_ENTER_ROOM.LoginGSFail;
                resp.RetInfo = string.Format("金币不足{0}，不能进入房间", rooms.Min(r => r.MinMoney));
                return resp;
            }
            foreach (HallRoom room in affordable)
            {
                byte table;
                byte chair;
                if (room.Enter(account.UserId, out table, out chair))
                {
                    resp.roomID = table;
                    resp.roomStation = chair;
                    lock (state)
                    {
                        state.Room = room;
                    }
                    fillEnterRoom(resp, account, room);
                    log("enter room {0}: server {1}, table {2}, chair {3}", account.UserId, room.ServerId, table, chair);
                    return resp;
                }
            }
            resp.iRes = (int)EM_ERR_ENTER_ROOM.FindSeateFail;
            resp.RetInfo = "房间已满";
            return resp;
        }

        private WPServer_ShopBuyResult answerShopBuy(HallAccount account, WPServer_ShopBuyReq req)
        {
            int price;
            if (!ShopPrices.TryGetValue(req.id, out price))
            {
                return new WPServer_ShopBuyResult(false, req.id, "没有这件商品");
            }
            lock (account)
            {
                if (account.Money < price)
                {
                    return new WPServer_ShopBuyResult(false, req.id, "金币不足");
                }
                account.Money -= price;
            }
            return new WPServer_ShopBuyResult(true, req.id);
        }

        private WPServer_Picture_Resp answerPicture(WPServer_Picture_Req req)
        {
            string url;
            if (!PictureUrls.TryGetValue(req.iPicID, out url))
            {
                return new WPServer_Picture_Resp(false, req.iPicID, "");
            }
            return new WPServer_Picture_Resp(true, req.iPicID, url);
        }

        private WPServer_Game_Check_Common_Version_Info_Resp answerCommonVersion(WPServer_Game_Check_Common_Version_Info_Req req)
        {
            int server;
            lock (CommonVersions)
            {
                if (!CommonVersions.TryGetValue(req.dataType, out server))
                {
                    server = req.dataClient;
                }
            }
            return new WPServer_Game_Check_Common_Version_Info_Resp(req.dataType, req.dataClient, server);
        }

        /// <summary>
        /// Msg_Json_Req body: u16 request type, u32 message id, i16 length, then the GBK text.
        /// </summary>
        private void answerJson(NetworkStream stream, HallAccount account, byte[] body)
        {
            EM_JsonReqMsgType type = (EM_JsonReqMsgType)BitConverter.ToUInt16(body, 0);
            int len = BitConverter.ToInt16(body, 6);
            byte[] text = new byte[Math.Max(0, Math.Min(len, body.Length - 8))];
            Array.Copy(body, 8, text, 0, text.Length);
            string json = Utils.GBKBytesToUtf8String(text).TrimEnd('\0');
            log("json {0} {1}: {2}", account.UserId, type, json);

            switch (type)
            {
                case EM_JsonReqMsgType.GetMailListReq:
                    sendJson(stream, EM_JsonMsgType.GetMailListResp, mailList(account));
                    break;
                case EM_JsonReqMsgType.GetSignListReq:
                    sendJson(stream, EM_JsonMsgType.GetSignListResp, signList(account));
                    break;
                case EM_JsonReqMsgType.SignInReq:
                    {
                        Json_SignInResp signed = signIn(account);
                        sendJson(stream, EM_JsonMsgType.SignInResp, signed);
                        if (signed.amount != 0)
                        {
                            sendWealth(stream, account, signed.amount, 0);
                        }
                        break;
                    }
                case EM_JsonReqMsgType.SendReNameReq:
                    sendJson(stream, EM_JsonMsgType.ReNameResp, rename(account, JsonUtils.ToObject<Json_Req_ReName>(json)));
                    break;
                case EM_JsonReqMsgType.GetAvatarFrameReq:
                    sendJson(stream, EM_JsonMsgType.GetAvatarFrameResp, avatarFrameList(account));
                    break;
                case EM_JsonReqMsgType.BindWechat:
                case EM_JsonReqMsgType.WechatBindCode:
                    answerWechatJson(stream, account, type, json);
                    break;
                case EM_JsonReqMsgType.RankingList:
                    sendJson(stream, EM_JsonMsgType.GetRankingList, rankList(JsonUtils.ToObject<Json_Req_RankingList>(json)));
                    break;
                default:
                    answerJsonJob(stream, account, type, json);
                    break;
            }
        }

        private Json_GetMailListResp mailList(HallAccount account)
        {
            HallUserState state = HallStateOf(account.UserId);
            Json_GetMailListResp resp = new Json_GetMailListResp();
            lock (state)
            {
                foreach (MailDataManager.MailAttachItem mail in state.Mails)
                {
                    if (mail.PropItems == null && mail.GoldNum > 0)
                    {
                        mail.PropItems = new List<PropItem> { new PropItem(EM_RewardType.Gold, PropTypeId.PROP_ID_NONE, "金币", mail.Title, mail.GoldNum) };
                    }
                }
                resp.Email = new List<MailDataManager.MailAttachItem>(state.Mails);
            }
            resp.Notice = new List<MailDataManager.MailNoticeItem>();
            return resp;
        }

        /// <summary>
        /// A seven-day round: signed days are 2, today is 1 (or 3 once signed), days to come are 0.
        /// </summary>
        private Json_SignResp signList(HallAccount account)
        {
            HallUserState state = HallStateOf(account.UserId);
            Json_SignResp resp = new Json_SignResp();
            resp.signDetail = new List<SignDataManager.SignItem>();
            lock (state)
            {
                int today = state.SignedToday ? state.SignedDays : state.SignedDays % SIGN_ROUND_DAYS + 1;
                int done = state.SignedToday ? state.SignedDays - 1 : (state.SignedDays % SIGN_ROUND_DAYS);
                for (int day = 1; day <= SIGN_ROUND_DAYS; day++)
                {
                    SignDataManager.SignItem item = new SignDataManager.SignItem();
                    item.awardId = day;
                    item.dayFlag = day;
                    item.awardType = 1;
                    item.awardName = string.Format("{0}金币", day * SIGN_AWARD_PER_DAY);
                    item.vipPower = "";
                    item.isSign = day <= done ? 2 : day == today ? (state.SignedToday ? 3 : 1) : 0;
                    resp.signDetail.Add(item);
                }
            }
            return resp;
        }

        private Json_SignInResp signIn(HallAccount account)
        {
            HallUserState state = HallStateOf(account.UserId);
            Json_SignInResp resp = new Json_SignInResp();
            lock (state)
            {
                if (state.SignedToday)
                {
                    resp.Status = -1;
                    resp.Code = 1;
                    resp.ErrorStr = "今天已经签到过了";
                    return resp;
                }
                state.SignedDays = state.SignedDays % SIGN_ROUND_DAYS + 1;
                state.LastSignDate = DateTime.Today;
                resp.dayFlag = state.SignedDays;
                resp.amount = state.SignedDays * SIGN_AWARD_PER_DAY;
            }
            lock (account)
            {
                account.Money += resp.amount;
            }
            return resp;
        }

        private Json_RenameResp rename(HallAccount account, Json_Req_ReName req)
        {
            Json_RenameResp resp = new Json_RenameResp();
            if (req == null || string.IsNullOrEmpty(req.NickName) || req.NickName.Trim().Length == 0)
            {
                resp.Status = 1;
                resp.ErrorStr = "昵称不能为空";
                return resp;
            }
            lock (account)
            {
                account.NickName = req.NickName;
            }
            resp.Name = req.NickName;
            return resp;
        }

        /// <summary>
        /// The frames on offer, marked -1 for the default one, 1 when the account owns it, else 0.
        /// </summary>
        private Json_AvatarFrameResp avatarFrameList(HallAccount account)
        {
            HallUserState state = HallStateOf(account.UserId);
            Json_AvatarFrameResp resp = new Json_AvatarFrameResp();
            resp.avatarFrame = new List<AvatarFrameDataManager.AvatarFrameItem>();
            lock (state)
            {
                foreach (AvatarFrameDataManager.AvatarFrameItem frame in AvatarFrames)
                {
                    AvatarFrameDataManager.AvatarFrameItem item = new AvatarFrameDataManager.AvatarFrameItem();
                    item.Id = frame.Id;
                    item.date = frame.date;
                    item.level = frame.level;
                    item.name = frame.name;
                    item.isOwn = frame.Id == DEFAULT_FRAME ? -1 : state.OwnedFrames.Contains(frame.Id) ? 1 : 0;
                    resp.avatarFrame.Add(item);
                }
            }
            return resp;
        }

        /// <summary>
        /// Every account, richest first.
        /// </summary>
        private Json_RankListResp rankList(Json_Req_RankingList req)
        {
            Json_RankListResp resp = new Json_RankListResp();
            resp.RankType = req == null ? default(EM_HallRankType) : (EM_HallRankType)req.reqType;
            resp.SubType = req == null ? 0 : req.subType;
            resp.UserInfo = new List<HallRankUserInfo>();
            int rank = 0;
            foreach (HallAccount account in mAccounts.Values.Distinct().OrderByDescending(a => a.Money))
            {
                HallRankUserInfo info = new HallRankUserInfo();
                info.rankNo = ++rank;
                info.userId = account.UserId;
                info.nickName = account.NickName;
                info.money = account.Money;
                info.reward = rankReward(rank);
                resp.UserInfo.Add(info);
            }
            return resp;
        }

        private bool isRequest<T>(byte idMain, byte idSub)
        {
            Pub.TMsgIds ids;
            return Dicts.Singleton.GetMsgIds(typeof(T).FullName, out ids) && ids.idMain == idMain && ids.idSub == idSub;
        }

        private static T unpack<T>(byte[] body) where T : BasePacker, new()
        {
            T msg = new T();
            msg.Unpack(body, body.Length, 0);
            return msg;
        }

        /// <summary>
        /// Sends a reply under the ids Dicts gives its type.
        /// </summary>
        private void sendAnswer(NetworkStream stream, BasePacker answer)
        {
            Type type = answer.GetType();
            while (type.Namespace != "Eldeto.Common")
            {
                type = type.BaseType;
            }
            Pub.TMsgIds ids;
            if (!Dicts.Singleton.GetMsgIds(type.FullName, out ids))
            {
                log("no ids for {0}", type);
                return;
            }
            byte[] body = answer.ToBytes();
            byte[] frame = MsgPacket.Frame(ids.idMain, ids.idSub, body, body.Length);
            lock (stream)
            {
                stream.Write(frame, 0, frame.Length);
            }
            log("==> ({0},{1}) {2} {3} bytes", ids.idMain, ids.idSub, type.Name, body.Length);
        }

        /// <summary>
        /// Sends the object as JSON in GBK, cut into chunks numbered from 1.
        /// </summary>
        private void sendJson(NetworkStream stream, EM_JsonMsgType type, object obj)
        {
            int len;
            byte[] text = Utils.Utf8StringToGBKBytes(JsonUtils.ToJson(obj), 0x7FFF, out len);
            int count = Math.Max(1, (len + JsonAnswer.CHUNK_LEN - 1) / JsonAnswer.CHUNK_LEN);
            for (int i = 0; i < count; i++)
            {
                int offset = i * JsonAnswer.CHUNK_LEN;
                int chunk = Math.Min(JsonAnswer.CHUNK_LEN, len - offset);
                sendAnswer(stream, new JsonAnswer(type, (byte)(i + 1), (byte)count, text, offset, Math.Max(0, chunk)));
            }
        }
    }
}
