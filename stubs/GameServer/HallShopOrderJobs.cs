// Stand-in for the game's hall server: where the real rewards exchanged for coupons go, the
// web serials it hands out (3,54) for the shop's web requests, and the purse and gold ingot
// changes the shop web service makes in an account, pushed to its connections
// (WPServer2_Update_Wealth, _MS_MSG_GoldIngots_Resp).
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using Eldeto.Common;

namespace GameServer
{
    public partial class HallServer
    {
        private readonly Dictionary<string, uint> mWebSns = new Dictionary<string, uint>();

        /// <summary>
        /// The real rewards exchanged for coupons, with the name, phone and address they go to.
        /// </summary>
        public readonly List<Json_Req_ExchangeProduct> RealRewardDeliveries = new List<Json_Req_ExchangeProduct>();

        private void recordDelivery(HallAccount account, ExchangeItem item, Json_Req_ExchangeProduct req)
        {
            if (item.ExchangeType != EM_ExchangeType.RealReward)
            {
                return;
            }
            lock (RealRewardDeliveries)
            {
                RealRewardDeliveries.Add(req);
            }
            log("real reward {0} {1}: to {2}, {3}, {4}", account.UserId, item.UniqueId, req.Name, req.Phone, req.Address);
        }

        private WP_WPServerGetWebSnResp webSn(HallAccount account)
        {
            string sn = Guid.NewGuid().ToString("N");
            lock (mWebSns)
            {
                mWebSns[sn] = account.UserId;
            }
            return new WP_WPServerGetWebSnResp(WP_WPServerGetWebSnResp.RES_TYPE.Success, sn);
        }

        /// <summary>
        /// Takes a serial the hall gave the user; each serial is good for one web request.
        /// </summary>
        public bool TakeWebSn(uint userId, string sn)
        {
            lock (mWebSns)
            {
                uint owner;
                if (sn == null || !mWebSns.TryGetValue(sn, out owner) || owner != userId)
                {
                    return false;
                }
                mWebSns.Remove(sn);
                return true;
            }
        }

        public HallAccount AccountOf(uint userId)
        {
            HallAccount account;
            lock (mSessions)
            {
                return mAccounts.TryGetValue(userId.ToString(), out account) ? account : null;
            }
        }

        /// <summary>
        /// Takes the gold ingots and pays the gold; false, with nothing moved, when the account
        /// holds fewer ingots.
        /// </summary>
        public bool ExchangeIngots(HallAccount account, int ingots, int gold)
        {
            lock (account)
            {
                if (ingots <= 0 || account.GoldIngots < ingots)
                {
                    return false;
                }
                account.GoldIngots -= ingots;
                account.Money += gold;
            }
            log("shop exchange {0}: {1} ingots for {2} gold, {3} ingots left", account.UserId, ingots, gold, account.GoldIngots);
            foreach (NetworkStream stream in sessionsOf(account.UserId))
            {
                sendAnswer(stream, new GoldIngotsAnswer(account.UserId, account.GoldIngots));
                sendWealth(stream, account, gold, 0);
            }
            return true;
        }

        /// <summary>
        /// Pays a recharge's gold into the purse.
        /// </summary>
        public void CreditRecharge(HallAccount account, int gold)
        {
            lock (account)
            {
                account.Money += gold;
            }
            log("recharge {0}: {1} gold, purse {2}", account.UserId, gold, account.Money);
            foreach (NetworkStream stream in sessionsOf(account.UserId))
            {
                sendWealth(stream, account, gold, 0);
            }
            raiseVip(account, gold);
        }
    }

    class GoldIngotsAnswer : _MS_MSG_GoldIngots_Resp
    {
        public GoldIngotsAnswer(uint userId, long goldIngots)
        {
            dwUserid = userId;
            iGoldIngots = goldIngots;
        }

        protected override void packMsgBody()
        {
            packField(dwUserid);
            packField(iGoldIngots);
            packField(wReserved1);
        }
    }
}
