// Stand-in for the game's hall server: the JSON hall jobs paid from the account's purse and hall
// state (red packets, coupon exchange, relief money, share rewards) and the feedback box.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using Eldeto.Common;

namespace GameServer
{
    public partial class HallServer
    {
        private const int SUCCOUR_TIMES_PER_DAY = 3;

        private int mExchangeOrderId;

        /// <summary>
        /// What coupons can be exchanged for.
        /// </summary>
        public readonly List<ExchangeItem> ExchangeItems = new List<ExchangeItem>();

        /// <summary>
        /// Exchange item id to the number left; an item not listed has no stock limit.
        /// </summary>
        public readonly Dictionary<int, int> ExchangeStocks = new Dictionary<int, int>();

        /// <summary>
        /// Share rule id to the rule; a rule with a reward pays it once a day.
        /// </summary>
        public readonly Dictionary<ushort, Json_ShareInfo> ShareRules = new Dictionary<ushort, Json_ShareInfo>();

        /// <summary>
        /// The feedback players sent.
        /// </summary>
        public readonly List<Json_Req_GameFeedback> Feedbacks = new List<Json_Req_GameFeedback>();

        /// <summary>
        /// Relief money is paid when purse and safe box together hold less than SuccourLimit.
        /// </summary>
        public long SuccourLimit = 2000;
        public int SuccourGold = 2000;

        /// <summary>
        /// Hands the account a red packet and sends its connections the packets it holds.
        /// </summary>
        public void GiveRedPacket(uint userId, HallRedPacket packet)
        {
            HallUserState state = HallStateOf(userId);
            lock (state)
            {
                state.RedPackets.Add(packet);
            }
            Json_RedPacketListResp list = redPacketList(userId);
            foreach (NetworkStream stream in sessionsOf(userId))
            {
                sendJson(stream, EM_JsonMsgType.RedPacketListResp, list);
            }
        }

        private List<NetworkStream> sessionsOf(uint userId)
        {
            lock (mSessions)
            {
                return mSessions.Where(s => s.Value.UserId == userId).Select(s => s.Key).ToList();
            }
        }

        private void sendWealth(NetworkStream stream, HallAccount account, int difMoney, int difCoupon)
        {
            sendAnswer(stream, new WealthAnswer(account.UserId, difMoney, difCoupon));
        }

        private Json_RedPacketListResp redPacketList(uint userId)
        {
            HallUserState state = HallStateOf(userId);
            Json_RedPacketListResp resp = new Json_RedPacketListResp();
            resp.RedPacketLists = new List<RedPacketItem>();
            lock (state)
            {
                foreach (HallRedPacket packet in state.RedPackets)
                {
                    RedPacketItem item = new RedPacketItem();
                    item.Id = packet.Id;
                    item.Title = packet.Title;
                    item.RedPacketType = (int)packet.Type;
                    resp.RedPacketLists.Add(item);
                }
            }
            return resp;
        }

        /// <summary>
        /// Opens a packet the account holds and pays its gold into the purse; the client adds the
        /// gold itself from the reply.
        /// </summary>
        private Json_GetRedPacketRewardResp redPacketReward(HallAccount account, Json_Req_GetRedPacketReward req)
        {
            HallUserState state = HallStateOf(account.UserId);
            Json_GetRedPacketRewardResp resp = new Json_GetRedPacketRewardResp();
            HallRedPacket packet;
            lock (state)
            {
                packet = req == null ? null : state.RedPackets.Find(p => p.Id == req.Id && (int)p.Type == req.RedPacketType);
                if (packet == null)
                {
                    resp.Status = 1;
                    resp.errorStr = "红包不存在或已领取";
                    return resp;
                }
                state.RedPackets.Remove(packet);
            }
            lock (account)
            {
                account.Money += packet.Gold;
            }
            resp.PropItems = new List<PropItem> { new PropItem(EM_RewardType.Gold, PropTypeId.PROP_ID_NONE, "金币", packet.Title, packet.Gold) };
            log("red packet {0} {1}: {2} gold, purse {3}", account.UserId, packet.Id, packet.Gold, account.Money);
            return resp;
        }

        /// <summary>
        /// Json_GetCouponExchangeListResp's shape; its own list setter fills the client's
        /// ExchangeManager, which in a test shares this process.
        /// </summary>
        private Dictionary<string, object> exchangeList()
        {
            lock (ExchangeItems)
            {
                return new Dictionary<string, object> { { "result", 0 }, { "message", "" }, { "prop", new List<ExchangeItem>(ExchangeItems) } };
            }
        }

        private Json_GetExchanegProductStockResp exchangeStock(Json_Req_GetExchangeProductStock req)
        {
            Json_GetExchanegProductStockResp resp = new Json_GetExchanegProductStockResp();
            resp.UniqueId = req == null ? 0 : req.UniqueId;
            if (findExchangeItem(resp.UniqueId) == null)
            {
                resp.Code = 1;
                resp.ErrorStr = "没有这件商品";
                return resp;
            }
            resp.Count = stockOf(resp.UniqueId);
            return resp;
        }

        /// <summary>
        /// Json_GetExchanegRecordResp's shape (its list is internal to the client's side).
        /// </summary>
        private Dictionary<string, object> exchangeRecords(HallAccount account)
        {
            HallUserState state = HallStateOf(account.UserId);
            lock (state)
            {
                return new Dictionary<string, object> { { "result", 0 }, { "message", "" }, { "record", new List<ExchangeRecordItem>(state.ExchangeRecords) } };
            }
        }

        /// <summary>
        /// Takes the item's price in coupons; gold is paid at once, phone fee and real rewards are
        /// recorded as being delivered. The wealth change follows the reply.
        /// </summary>
        private Json_ExchanegProductResultResp exchangeProduct(HallAccount account, Json_Req_ExchangeProduct req)
        {
            HallUserState state = HallStateOf(account.UserId);
            Json_ExchanegProductResultResp resp = new Json_ExchanegProductResultResp();
            ExchangeItem item = req == null ? null : findExchangeItem(req.UniqueId);
            if (item == null)
            {
                resp.Code = 1;
                resp.ErrorStr = "没有这件商品";
                return resp;
            }
            int gold = item.ExchangeType == EM_ExchangeType.Gold ? item.FaceValue : 0;
            lock (state)
            {
                if (state.Coupons < item.Price)
                {
                    resp.Code = 2;
                    resp.ErrorStr = "兑换券不足";
                    return resp;
                }
                lock (ExchangeStocks)
                {
                    int stock = stockOf(item.UniqueId);
                    if (stock == 0)
                    {
                        resp.Code = 3;
                        resp.ErrorStr = "库存不足";
                        return resp;
                    }
                    if (stock > 0)
                    {
                        ExchangeStocks[item.UniqueId] = stock - 1;
                    }
                }
                state.Coupons -= item.Price;

                ExchangeRecordItem record = new ExchangeRecordItem();
                record.Name = item.Name;
                record.OrderId = System.Threading.Interlocked.Increment(ref mExchangeOrderId);
                record.Mobile = req.Phone ?? "";
                record.UniqueId = item.UniqueId;
                record.Status = (int)(gold > 0 ? EM_ExchangeRecordStatus.Success : EM_ExchangeRecordStatus.Exchanging);
                record.TimeTicks = (long)DateTime.Now.ToOADate();
                state.ExchangeRecords.Add(record);
                recordDelivery(account, item, req);
            }
            lock (account)
            {
                account.Money += gold;
            }
            log("exchange {0} {1}: {2} coupons, {3} gold", account.UserId, item.UniqueId, item.Price, gold);
            return resp;
        }

        private ExchangeItem findExchangeItem(int uniqueId)
        {
            lock (ExchangeItems)
            {
                return ExchangeItems.Find(i => i.UniqueId == uniqueId);
            }
        }

        private int stockOf(int uniqueId)
        {
            lock (ExchangeStocks)
            {
                int stock;
                return ExchangeStocks.TryGetValue(uniqueId, out stock) ? stock : -1;
            }
        }

        /// <summary>
        /// Pays SuccourGold a few times a day to an account whose purse and safe box together
        /// hold less than SuccourLimit.
        /// </summary>
        private Json_GetSuccourResp succour(HallAccount account)
        {
            HallUserState state = HallStateOf(account.UserId);
            Json_GetSuccourResp resp = new Json_GetSuccourResp();
            lock (state)
            {
                if (state.SuccourDate != DateTime.Today)
                {
                    state.SuccourDate = DateTime.Today;
                    state.SuccourTimes = 0;
                }
                resp.LeftTimes = SUCCOUR_TIMES_PER_DAY - state.SuccourTimes;
                if (account.Money + state.Deposit >= SuccourLimit)
                {
                    resp.Code = (int)EM_SuccourResp.GoldEnough;
                    resp.ErrorStr = "金币充足，不能领取救济金";
                    return resp;
                }
                if (resp.LeftTimes <= 0)
                {
                    resp.Code = (int)EM_SuccourResp.TimesOver;
                    resp.ErrorStr = "今天的救济金已经领完了";
                    return resp;
                }
                state.SuccourTimes++;
                resp.LeftTimes--;
            }
            lock (account)
            {
                account.Money += SuccourGold;
            }
            resp.Code = (int)EM_SuccourResp.Success;
            resp.GoldNum = SuccourGold;
            log("succour {0}: {1} gold, {2} left", account.UserId, SuccourGold, resp.LeftTimes);
            return resp;
        }

        /// <summary>
        /// Answers a share with the rule it hit; the rule's gold and coupons are paid the first
        /// time it is shared each day, later shares come back as share only.
        /// </summary>
        private Json_ShareInfo shareConfirm(HallAccount account, Json_Req_ShareConfirm req, out int gold, out int coupons)
        {
            gold = 0;
            coupons = 0;
            Json_ShareInfo rule;
            lock (ShareRules)
            {
                if (req == null || !ShareRules.TryGetValue(req.RuleId, out rule))
                {
                    return null;
                }
            }
            Json_ShareInfo resp = new Json_ShareInfo();
            resp.Key = rule.Key;
            resp.Des = rule.Des;
            resp.ShareTitle = rule.ShareTitle;
            resp.ShareContent = rule.ShareContent;
            resp.AwardItems = new List<AwardInfo>();
            HallUserState state = HallStateOf(account.UserId);
            lock (state)
            {
                if (state.ShareDate != DateTime.Today)
                {
                    state.ShareDate = DateTime.Today;
                    state.RewardedShares.Clear();
                }
                if (rule.HasReward && rule.AwardItems != null && state.RewardedShares.Add(rule.Key))
                {
                    resp.HasReward = true;
                    resp.AwardItems.AddRange(rule.AwardItems);
                    gold = rule.AwardItems.Where(a => a.AwardType == EM_AwardType.Gold).Sum(a => a.count);
                    coupons = rule.AwardItems.Where(a => a.AwardType == EM_AwardType.Coupon).Sum(a => a.count);
                    state.Coupons += coupons;
                }
            }
            lock (account)
            {
                account.Money += gold;
            }
            log("share {0} rule {1}: {2} gold, {3} coupons", account.UserId, rule.Key, gold, coupons);
            return resp;
        }

        /// <summary>
        /// Answers the JSON hall jobs of this file; false for a type it does not know.
        /// </summary>
        private bool answerJsonJob(NetworkStream stream, HallAccount account, EM_JsonReqMsgType type, string json)
        {
            switch (type)
            {
                case EM_JsonReqMsgType.GetRedPacketRewardReq:
                    sendJson(stream, EM_JsonMsgType.GetRedPacketRewardResp, redPacketReward(account, JsonUtils.ToObject<Json_Req_GetRedPacketReward>(json)));
                    return true;
                case EM_JsonReqMsgType.GetCouponExchangeListReq:
                    sendJson(stream, EM_JsonMsgType.GetCouponExchangeListResp, exchangeList());
                    return true;
                case EM_JsonReqMsgType.GetExchangeItemStockReq:
                    sendJson(stream, EM_JsonMsgType.GetExchangeProductStockResp, exchangeStock(JsonUtils.ToObject<Json_Req_GetExchangeProductStock>(json)));
                    return true;
                case EM_JsonReqMsgType.GetExchangeRecordReq:
                    sendJson(stream, EM_JsonMsgType.GetExchangeRecordResp, exchangeRecords(account));
                    return true;
                case EM_JsonReqMsgType.CouponExchangeProductReq:
                    {
                        Json_Req_ExchangeProduct req = JsonUtils.ToObject<Json_Req_ExchangeProduct>(json);
                        Json_ExchanegProductResultResp resp = exchangeProduct(account, req);
                        sendJson(stream, EM_JsonMsgType.GetExchangeProductResultResp, resp);
                        if (resp.Success)
                        {
                            ExchangeItem item = findExchangeItem(req.UniqueId);
                            sendWealth(stream, account, item.ExchangeType == EM_ExchangeType.Gold ? item.FaceValue : 0, -item.Price);
                        }
                        return true;
                    }
                case EM_JsonReqMsgType.GetSuccourReq:
                    {
                        Json_GetSuccourResp resp = succour(account);
                        sendJson(stream, EM_JsonMsgType.GetSuccourResp, resp);
                        if (resp.Result == EM_SuccourResp.Success)
                        {
                            sendWealth(stream, account, resp.GoldNum, 0);
                        }
                        return true;
                    }
                case EM_JsonReqMsgType.Share:
                    {
                        int gold;
                        int coupons;
                        Json_ShareInfo resp = shareConfirm(account, JsonUtils.ToObject<Json_Req_ShareConfirm>(json), out gold, out coupons);
                        if (resp != null)
                        {
                            sendJson(stream, EM_JsonMsgType.Share, resp);
                            if (gold != 0 || coupons != 0)
                            {
                                sendWealth(stream, account, gold, coupons);
                            }
                        }
                        return true;
                    }
                case EM_JsonReqMsgType.Feedback:
                    {
                        Json_Req_GameFeedback feedback = JsonUtils.ToObject<Json_Req_GameFeedback>(json);
                        if (feedback != null)
                        {
                            lock (Feedbacks)
                            {
                                Feedbacks.Add(feedback);
                            }
                        }
                        return true;
                    }
            }
            return answerMoreJsonJob(stream, account, type, json);
        }
    }
}
