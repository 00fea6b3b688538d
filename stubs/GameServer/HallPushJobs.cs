// Stand-in for the game's hall server: what it pushes to an account's connections unasked. A
// second login of the account replaces the connections logged in before: each gets the hint (4,50)
// with the duplicate-login bit and its session ends. A VIP grade the account's recharges raised
// comes as the VIP info update (104) and the JSON push (23, flag 1); a mail added while the account
// is on line, as the push with flag 4. A hall that stops tells its clients the main server is cut
// (4,144) before it closes their connections.
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using Eldeto.Common;

namespace GameServer
{
    public partial class HallServer
    {
        private const string LOGIN_REPLACED_TEXT = "您的账号已在其他地方登录";
        private const int PUSH_VIP_UP = 1;
        private const int PUSH_NEW_MAIL = 4;

        private readonly Dictionary<uint, long> mRecharged = new Dictionary<uint, long>();

        /// <summary>
        /// The gold an account's recharges must reach, in all, for each VIP grade: the first item
        /// for grade 1, the next for grade 2…
        /// </summary>
        public readonly List<long> VipRecharges = new List<long>();

        /// <summary>
        /// Puts a mail in the account's mail box and tells its connections there is new mail.
        /// </summary>
        public void AddMail(uint userId, MailDataManager.MailAttachItem mail)
        {
            HallUserState state = HallStateOf(userId);
            lock (state)
            {
                state.Mails.Add(mail);
            }
            pushMessage(userId, PUSH_NEW_MAIL);
        }

        private void pushMessage(uint userId, int flag)
        {
            Json_Get_PushMessageResp push = new Json_Get_PushMessageResp { PushType = flag };
            foreach (NetworkStream stream in sessionsOf(userId))
            {
                sendJson(stream, EM_JsonMsgType.PushMessageResp, push);
            }
        }

        /// <summary>
        /// Adds a recharge's gold to the account's total; a total that reaches a higher grade than
        /// the account's makes it a VIP of that grade and tells its connections.
        /// </summary>
        private void raiseVip(HallAccount account, int gold)
        {
            long total;
            lock (mRecharged)
            {
                mRecharged.TryGetValue(account.UserId, out total);
                total += gold;
                mRecharged[account.UserId] = total;
            }
            byte grade = 0;
            lock (VipRecharges)
            {
                while (grade < VipRecharges.Count && VipRecharges[grade] <= total)
                {
                    grade++;
                }
            }
            if (grade <= vipGrade(account.UserId))
            {
                return;
            }
            SetVip(account.UserId, grade);
            log("vip {0}: grade {1}, recharged {2}", account.UserId, grade, total);
            foreach (NetworkStream stream in sessionsOf(account.UserId))
            {
                sendAnswer(stream, new NewVipInfoAnswer(account.UserId, grade));
            }
            pushMessage(account.UserId, PUSH_VIP_UP);
        }

        /// <summary>
        /// Ends the sessions of the account other than the new login's, with the duplicate-login hint.
        /// </summary>
        private void replaceSessions(NetworkStream stream, HallAccount account)
        {
            foreach (NetworkStream other in sessionsOf(account.UserId))
            {
                if (other == stream)
                {
                    continue;
                }
                lock (mSessions)
                {
                    mSessions.Remove(other);
                }
                log("session of {0} replaced", account.UserId);
                try
                {
                    sendAnswer(other, new HintMsgExAnswer((ushort)EM_HTEX_OP.HTEX_OP_RELOAD_HINTMSG, (byte)EM_HTEX_STRID.HTEX_STRID_LOGIN_REPLACE, 0, 0, 0, LOGIN_REPLACED_TEXT));
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// The main-server cut to every logged-in connection, as the hall stops.
        /// </summary>
        private void sendServerCut()
        {
            List<NetworkStream> streams;
            lock (mSessions)
            {
                streams = new List<NetworkStream>(mSessions.Keys);
            }
            foreach (NetworkStream stream in streams)
            {
                try
                {
                    sendAnswer(stream, new ServerCutAnswer(WP_Bank_Server_Cut.OP.EM_CUT_MAINSERVER));
                }
                catch (Exception)
                {
                }
            }
        }
    }

    /// <summary>
    /// The account's new VIP, active: its grade as the user type the login's user data carries.
    /// </summary>
    class NewVipInfoAnswer : Update_UserNewVIPInfo_Res
    {
        public NewVipInfoAnswer(uint userId, byte grade)
        {
            ulId = userId;
            iUpdateflag = (ushort)(UPDATE_FLAG.enVipLevel | UPDATE_FLAG.enNewVIP | UPDATE_FLAG.enNewVIPActive);
            byReserved = 1;
            iNewVIPLevel = grade + 6 - 1;
            bNewVIP = 1;
            bNewVIPActive = 1;
        }

        protected override void packMsgBody()
        {
            packField(ulId);
            packField(iUpdateflag);
            packField(byReserved);
            packField(byIsRealName);
            packField(iGoldIngots);
            packField(iDiffGold);
            packField(iNewVIPLevel);
            packField(bNewVIP);
            packField(bNewVIPActive);
            packField(iNewVIPPoint);
            packField(dbNewVIPExpireTime);
            packField(ulKey);
        }
    }

    class ServerCutAnswer : WP_Bank_Server_Cut
    {
        public ServerCutAnswer(OP cutType)
        {
            byCutType = (byte)cutType;
        }

        protected override void packMsgBody()
        {
            packField(byCutType);
        }
    }
}
