/*
 * Reassembles JSON messages that the server sends in numbered segments, using one JsonMsgParser
 * per message type, then acts on the finished text. OnReceiveJsonMsg feeds each segment to the
 * parser for its type. When the segment whose index equals the count arrives, a switch on the type
 * parses the JSON into a typed object and updates shared state in HallLogic and several singleton
 * managers. For most types it then hands that object to the registered object handler, and
 * afterwards passes the raw string to the registered string handler. Each handler is a single slot
 * that its Register method replaces. Clear empties the match tables that the match cases fill.
 */
using System;
using System.Collections.Generic;
using Eldeto.Common;
using Newtonsoft.Json;
using UnityEngine.UI;
using UnityEngine;

namespace Eldeto.Common
{
    /// <summary>
    /// gbk编码的服务端消息转字符串
    /// </summary>
    public class JsonMsgUnPacker
    {
        /// <summary>
        /// 分段消息每段 json 的字节数 (Msg_Json_Resp.json 的长度)
        /// </summary>
        public const int JsonSize = 1024 - 11 - 4;

        /// <summary>
        /// 消息处理函数，返回table消息
        /// </summary>
        public delegate bool JsonMsgHandler(EM_JsonMsgType msgType, object obj);

        /// <summary>
        /// Receives the reassembled JSON text itself rather than a parsed object.
        /// </summary>
        public delegate bool JsonMsgStrHandler(EM_JsonMsgType msgType, string json);
        /// <summary>
        /// 消息类型是json的parser
        /// </summary>
        private Dictionary<EM_JsonMsgType, JsonMsgParser> mParsers = new Dictionary<EM_JsonMsgType, JsonMsgParser>();
        /// <summary>
        /// Both handlers start as lambdas that accept everything, so messages are handled without
        /// errors before anything is registered.
        /// </summary>
        private JsonMsgHandler mHandler = (type, obj) => { return true; };
        private JsonMsgStrHandler mJsonStrHandler = (type, obj) => { return true; };

        /// <summary>
        /// Single shared instance; the parser dictionary and both handlers live on it.
        /// </summary>
        public static readonly JsonMsgUnPacker Instance = new JsonMsgUnPacker();

        /// <summary>
        /// Replaces any earlier handler, so only one object handler is active at a time. Passing
        /// null disables the object callback, because the call site checks for null.
        /// </summary>
        public void RegisterJsonMsgHandler(JsonMsgHandler handler)
        {
            mHandler = handler;
        }

        public void RegisterJsonMsgStrHandler(JsonMsgStrHandler handler)
        {
            mJsonStrHandler = handler;
        }

        /// <summary>
        /// Handles one segment: picks the parser for its type, restarts it on segment 1, appends
        /// the segment when it is the next expected one, and finishes the message when the
        /// segment's index equals its count.
        /// </summary>
        public void OnReceiveJsonMsg(Msg_Json_Resp msg)
        {
            JsonMsgParser msgParser = null;
            // Parsers are created lazily and kept per type, so segments of different message types
            // never mix in one buffer.
            if (!mParsers.ContainsKey(msg.MsgType))
            {
                mParsers[msg.MsgType] = new JsonMsgParser();
            }
            msgParser = mParsers[msg.MsgType];
            // Segment 1 always restarts the parser, which discards anything left from an
            // unfinished earlier message of the same type.
            if (msg.index == 1)
            {
                msgParser.Reset();
            }
            // Accepts only the segment right after the last one taken. After Reset, index is 0, so
            // segment 1 passes, then 2, then 3. A repeated segment 2 gives 2 - 2 = 0 and is
            // skipped, as is any segment past count.
            if (msg.index <= msg.count && msg.index - msgParser.index == 1)
            {
                msgParser.AddJsonBytes(msg.json, msg.jsonLen, msg.index, msg.count);
            }
            //全部分包到齐
            if (msg.index == msg.count)
            {
                // Runs when the segment numbered count arrives, even if an earlier segment was
                // skipped; the JSON then holds only the bytes gathered so far.
                bool isParseSuccess = false;
                object parsedObj = null;
                bool isNotify = false;
                EM_JsonMsgType msgType = msg.MsgType;
                // Each case parses into its own response type. isNotify marks the types whose
                // parsed object goes to mHandler, and parsedObj holds that object.
                switch (msgType)
                {
                    // Returns without calling either handler, so None is the only completed type
                    // that skips the string handler.
                    case EM_JsonMsgType.None:
                        return;
                    // Keys are numeric strings converted with UInt16.Parse, which throws on text
                    // that is not a number or exceeds 65535. Entries are overwritten by key, not
                    // cleared first, so ids missing from the message remain.
                    case EM_JsonMsgType.MatchDes:
                        Json_AllMatchsDesRule matchsDesRule = new Json_AllMatchsDesRule();
                        isParseSuccess = msgParser.Parse(ref matchsDesRule.MatchsDesRule, msgType);
                        if (isParseSuccess && matchsDesRule.MatchsDesRule != null)
                        {
                            foreach (var item in matchsDesRule.MatchsDesRule)
                            {
                                HallLogic.MatchDesDic[UInt16.Parse(item.Key)] = item.Value;
                            }
                        }
                        break;
                    // The dictionary key is also copied into ServerId, so each stored
                    // MatchSimpleInfo carries its own server id.
                    case EM_JsonMsgType.MatchSimpleInfo:
                        Json_AllMatchsInfo simpleMatchInfors = new Json_AllMatchsInfo();
                        isParseSuccess = msgParser.Parse(ref simpleMatchInfors.MatchRooms, msgType);
                        if (isParseSuccess)
                        {
                            foreach (var item in simpleMatchInfors.MatchRooms)
                            {
                                item.Value.ServerId = int.Parse(item.Key);
                                HallLogic.Id2MatchInfoDics[int.Parse(item.Key)] = item.Value;
                            }
                        }
                        break;
                    // After storing each rule, its RankItems are sorted by
                    // MatchRankAwardInfo.CompareTo, that is, by ascending min rank.
                    case EM_JsonMsgType.MatchAwardInfo:
                        Json_AllMatchsAwardRule awardRule = new Json_AllMatchsAwardRule();
                        isParseSuccess = msgParser.Parse<Dictionary<string, Json_MatchRoomAwardInfo>>(ref awardRule.MatchsAwardRule, msgType);
                        if (isParseSuccess && awardRule.MatchsAwardRule != null)
                        {
                            foreach (var item in awardRule.MatchsAwardRule)
                            {
                                HallLogic.MatchRoomAwardInfos[UInt16.Parse(item.Key)] = item.Value;
                                if (item.Value != null)
                                {
                                    HallLogic.MatchRoomAwardInfos[UInt16.Parse(item.Key)].RankItems.Sort();
                                }
                            }
                        }
                        break;
                    // On success, the WeChat profile replaces the nickname, sex and avatar URL in
                    // both m_selfinfo and the user data manager. Female maps to 0 and every other
                    // value maps to 1. The response is forwarded even when Success is false, as
                    // long as it parsed.
                    case EM_JsonMsgType.BindWechatResp:
                        Json_BindWechatResp bindWechatResp = new Json_BindWechatResp();
                        isParseSuccess = msgParser.Parse<Json_BindWechatResp>(ref bindWechatResp, EM_JsonMsgType.BindWechatResp);
                        if (isParseSuccess)
                        {
                            if (bindWechatResp.Success && bindWechatResp.Data != null && bindWechatResp.Data.UserInfos != null)
                            {
                                HallLogic.m_selfinfo.Nickname = bindWechatResp.Data.UserInfos.nickName;
                                HallLogic.m_selfinfo.bySex = (byte)((bindWechatResp.Data.UserInfos.WechatSex == WechatUserInfos.EM_WechatSex.Female) ? 0 : 1);

                                Eldeto.Common.Debugger.Log("Json_BindWechatResp success: sex = {0}, HallLogic.m_selfinfo.bySex = {1}", 
                                    bindWechatResp.Data.UserInfos.WechatSex, HallLogic.m_selfinfo.bySex);
                                
                                HallLogic.m_hallUserDataManager.MyData.bSex = HallLogic.m_selfinfo.bySex;
                                HallLogic.m_hallUserDataManager.MyData.strNickName = Utils.Utf8StringToUtf8Bytes(HallLogic.m_selfinfo.Nickname);
                                HallLogic.m_selfinfo.IsBindWechat = true;

                                HallLogic.m_selfinfo.ThirdAvatarUrl = bindWechatResp.Data.UserInfos.headImg;
                            }
                            isNotify = true;
                            parsedObj = bindWechatResp;
                        }
                        break;
                    // Parses straight into HallLogic.ShareInfo. isNotify stays false, so only the
                    // string handler sees this message.
                    case EM_JsonMsgType.Share:
                        isParseSuccess = msgParser.Parse<Json_ShareInfo>(ref HallLogic.ShareInfo, EM_JsonMsgType.Share);
                        break;
                    // Plain pass-through: the parsed response is forwarded to mHandler without
                    // updating any state here.
                    case EM_JsonMsgType.WechatBindCodeResp:
                        Json_GetWechatBindCodeResp getBindCodeResp = new Json_GetWechatBindCodeResp();
                        isParseSuccess = msgParser.Parse<Json_GetWechatBindCodeResp>(ref getBindCodeResp, EM_JsonMsgType.WechatBindCodeResp);
                        isNotify = true;
                        parsedObj = getBindCodeResp;
                        break;
                    case EM_JsonMsgType.GetMailRewardResp:
                        Json_GetMailRewardResp getRewardResp = new Json_GetMailRewardResp();
                        isParseSuccess = msgParser.Parse<Json_GetMailRewardResp>(ref getRewardResp, EM_JsonMsgType.GetMailRewardResp);
                        isNotify = true;
                        parsedObj = getRewardResp;
                        break;
                    // InitItemsData is called whatever the parse result, with the object that
                    // Parse produced.
                    case EM_JsonMsgType.GetMailListResp:
                        Json_GetMailListResp mailListResp = new Json_GetMailListResp();
                        isParseSuccess = msgParser.Parse<Json_GetMailListResp>(ref mailListResp, EM_JsonMsgType.GetMailListResp);
                        BaseSingleton<MailDataManager>.Instance.InitItemsData(mailListResp);
                        Debugger.Log("收到返回信息:" + mailListResp);
                        isNotify = true;
                        parsedObj = mailListResp;
                        break;
                    case EM_JsonMsgType.GetCouponExchangeListResp:
                        Json_GetCouponExchangeListResp couponExchangeListResp = new Json_GetCouponExchangeListResp();
                        isParseSuccess = msgParser.Parse<Json_GetCouponExchangeListResp>(ref couponExchangeListResp, EM_JsonMsgType.GetCouponExchangeListResp);
                        isNotify = true;
                        parsedObj = couponExchangeListResp;
                        break;
                    case EM_JsonMsgType.GetExchangeProductStockResp:
                        Json_GetExchanegProductStockResp exchangeProductStockRes = new Json_GetExchanegProductStockResp();
                        // Parse does not read its type argument, so the type passed here has no
                        // effect on the result.
                        isParseSuccess = msgParser.Parse<Json_GetExchanegProductStockResp>(ref exchangeProductStockRes, EM_JsonMsgType.GetExchangeRecordResp);
                        isNotify = true;
                        parsedObj = exchangeProductStockRes;
                        break;
                    case EM_JsonMsgType.GetExchangeRecordResp:
                        Json_GetExchanegRecordResp exchanegRecordResp = new Json_GetExchanegRecordResp();
                        isParseSuccess = msgParser.Parse<Json_GetExchanegRecordResp>(ref exchanegRecordResp, EM_JsonMsgType.GetExchangeRecordResp);
                        // Covers a parse that yields null as well as a response without records;
                        // either case stores null in ExchangeRecordItems.
                        if (exchanegRecordResp == null || exchanegRecordResp.Records == null)
                        {
                            BaseSingleton<ExchangeManager>.Instance.ExchangeRecordItems = null;
                        }
                        else
                        {
                            BaseSingleton<ExchangeManager>.Instance.ExchangeRecordItems = exchanegRecordResp.Records;
                        }
                        isNotify = true;
                        parsedObj = exchanegRecordResp;
                        break;
                    case EM_JsonMsgType.GetExchangeProductResultResp:
                        Json_ExchanegProductResultResp exchanegProductResultResp = new Json_ExchanegProductResultResp();
                        isParseSuccess = msgParser.Parse<Json_ExchanegProductResultResp>(ref exchanegProductResultResp, EM_JsonMsgType.GetExchangeRecordResp);
                        isNotify = true;
                        parsedObj = exchanegProductResultResp;
                        break;
                    // Like the mail list, the sign list reaches its manager whether or not the
                    // parse succeeded.
                    case EM_JsonMsgType.GetSignListResp:
                        Json_SignResp signResp = new Json_SignResp();
                        isParseSuccess = msgParser.Parse<Json_SignResp>(ref signResp, EM_JsonMsgType.GetSignListResp);
                        BaseSingleton<SignDataManager>.Instance.InitItemsData(signResp);
                        Debugger.Log("Sign:" + signResp);
                        isNotify = true;
                        parsedObj = signResp;
                        break;
                    // Only a successful parse updates the day flag in SignDataManager; the
                    // response is forwarded either way.
                    case EM_JsonMsgType.SignInResp:
                        Json_SignInResp signInResp = new Json_SignInResp();
                        isParseSuccess = msgParser.Parse<Json_SignInResp>(ref signInResp, EM_JsonMsgType.SignInResp);
                        Debugger.Log("SignIn:" + signInResp);
                        if (isParseSuccess)
                        {
                            BaseSingleton<SignDataManager>.Instance.UpdateSignItemState(signInResp.dayFlag);
                        }
                        isNotify = true;
                        parsedObj = signInResp;
                        break;
                    // VIP and avatar-frame lists are also handed to their managers without
                    // checking the parse result.
                    case EM_JsonMsgType.GetVipListResp:
                        Json_VipResp vipResp = new Json_VipResp();
                        isParseSuccess = msgParser.Parse<Json_VipResp>(ref vipResp, EM_JsonMsgType.GetVipListResp);
                        BaseSingleton<VipDataManager>.Instance.InitItemsData(vipResp);
                        isNotify = true;
                        parsedObj = vipResp;
                        break;
                    case EM_JsonMsgType.GetAvatarFrameResp:
                        Json_AvatarFrameResp avatarFrameResp = new Json_AvatarFrameResp();
                        isParseSuccess = msgParser.Parse<Json_AvatarFrameResp>(ref avatarFrameResp, EM_JsonMsgType.GetAvatarFrameResp);
                        BaseSingleton<AvatarFrameDataManager>.Instance.InitItemsData(avatarFrameResp);
                        isNotify = true;
                        parsedObj = avatarFrameResp;
                        break;
                    case EM_JsonMsgType.GetSuccourResp: 
                        Json_GetSuccourResp succourResp = new Json_GetSuccourResp();
                        isParseSuccess = msgParser.Parse<Json_GetSuccourResp>(ref succourResp, EM_JsonMsgType.GetSuccourResp);
                        isNotify = true;
                        parsedObj = succourResp;
                        break;
                    // Only the logged-in user's avatar URL is taken from this reply.
                    case EM_JsonMsgType.LoginUserInfoExResp: 
                        ThirdUserInfo userInfo = new ThirdUserInfo() ;
                        isParseSuccess = msgParser.Parse<ThirdUserInfo>(ref userInfo, EM_JsonMsgType.LoginUserInfoExResp);
                        if (isParseSuccess)
                        {
                            HallLogic.m_selfinfo.ThirdAvatarUrl = userInfo.LogoUrl;
                        }
                        isNotify = true;
                        parsedObj = userInfo;
                        break;
                    // Updates the matching cached user. isNotify is false, so mHandler is not
                    // called for this type.
                    case EM_JsonMsgType.GS_UserInfoExResp:
                        ThirdUserInfo gsUserInfo = new ThirdUserInfo();
                        isParseSuccess = msgParser.Parse<ThirdUserInfo>(ref gsUserInfo, EM_JsonMsgType.GS_UserInfoExResp);
                        if (isParseSuccess)
                        {
                            UpdateGSUserData(gsUserInfo);
                        }
                        isNotify = false;
                        parsedObj = gsUserInfo;
                        break;
                    // Applies each entry through UpdateGSUserData. A null list parses successfully
                    // but changes nothing.
                    case EM_JsonMsgType.GS_UserInfoExListResp:
                        Json_GS_UserInfoExListResp gsUserInfoLis = new Json_GS_UserInfoExListResp();
                        isParseSuccess = msgParser.Parse<Json_GS_UserInfoExListResp>(ref gsUserInfoLis, EM_JsonMsgType.GS_UserInfoExListResp);
                        if (isParseSuccess)
                        {
                            if (gsUserInfoLis.ExInfos != null)
                            {
                                for (int i = 0; i < gsUserInfoLis.ExInfos.Count; i++)
                                {
                                    UpdateGSUserData(gsUserInfoLis.ExInfos[i]);
                                }
                            }
                        }
                        isNotify = true;
                        parsedObj = gsUserInfoLis;
                        break;
                    // The nickname changes only when the reply both parses and reports Success.
                    case EM_JsonMsgType.ReNameResp:
                        Json_RenameResp renameResp = new Json_RenameResp();
                        isParseSuccess = msgParser.Parse<Json_RenameResp>(ref renameResp, EM_JsonMsgType.ReNameResp);
                        if (isParseSuccess && renameResp.Success)
                        {
                            HallLogic.m_selfinfo.Nickname = renameResp.Name;
                        }
                        isNotify = true;
                        parsedObj = renameResp;
                        break;

                    case EM_JsonMsgType.CanModifyNameResp:
                        Json_CanModifyNameResp canModifyNameResp = new Json_CanModifyNameResp();
                        isParseSuccess = msgParser.Parse<Json_CanModifyNameResp>(ref canModifyNameResp, EM_JsonMsgType.CanModifyNameResp);
                        isNotify = true;
                        parsedObj = canModifyNameResp;
                        break;

                    // A missing RandomMatchGamesDic is forwarded to RoomManager as null. isNotify
                    // is false here as well.
                    case EM_JsonMsgType.RandomMatchRoomListExResp:
                        Json_RandomMatchRoomListExResp randomMatchRoomListExResp = new Json_RandomMatchRoomListExResp();
                        isParseSuccess = msgParser.Parse<Json_RandomMatchRoomListExResp>(ref randomMatchRoomListExResp, EM_JsonMsgType.RandomMatchRoomListExResp);
                        if (isParseSuccess)
                        {
                            if (randomMatchRoomListExResp.RandomMatchGamesDic != null)
                            {
                                RoomManager.Instance.InitDicRandomMatchRoomInfos(randomMatchRoomListExResp.RandomMatchGamesDic);
                            }
                            else
                            {
                                // 如果单个APP没有海选赛就传个NULL
                                RoomManager.Instance.InitDicRandomMatchRoomInfos(null);
                            }
                        }
                        isNotify = false;
                        parsedObj = randomMatchRoomListExResp;
                        break;
                    // Any successful parse clears IsNotRealName; the response content itself is
                    // not checked.
                    case EM_JsonMsgType.RealNameResp:
                        Json_RealNameResp RealNameResp = new Json_RealNameResp();
                        isParseSuccess = msgParser.Parse<Json_RealNameResp>(ref RealNameResp, EM_JsonMsgType.RealNameResp);
                        if (isParseSuccess)
                        {
                            HallLogic.m_selfinfo.IsNotRealName = false;
                        }
                        isNotify = true;
                        parsedObj = RealNameResp;
                        break;
                    case EM_JsonMsgType.PushMessageResp:
                        Json_Get_PushMessageResp messageResp = new Json_Get_PushMessageResp();
                        isParseSuccess = msgParser.Parse<Json_Get_PushMessageResp>(ref messageResp, EM_JsonMsgType.PushMessageResp);
                        isNotify = true;
                        parsedObj = messageResp;
                        break;
                   
                    // The red packet list and the reward reply each reach RedPacketManager only on
                    // a successful parse.
                    case EM_JsonMsgType.RedPacketListResp:
                        Json_RedPacketListResp redpacketListResp = new Json_RedPacketListResp();
                        isParseSuccess = msgParser.Parse<Json_RedPacketListResp>(ref redpacketListResp, EM_JsonMsgType.RedPacketListResp);
                        if (isParseSuccess)
                        {
                            RedPacketManager.Instance.InitItemsData(redpacketListResp);
                        }
                        isNotify = true;
                        parsedObj = redpacketListResp;
                        break;
                    case EM_JsonMsgType.GetRedPacketRewardResp:
                        Json_GetRedPacketRewardResp gtrwRedpacketResp = new Json_GetRedPacketRewardResp();
                        isParseSuccess = msgParser.Parse<Json_GetRedPacketRewardResp>(ref gtrwRedpacketResp, EM_JsonMsgType.GetRedPacketRewardResp);
                        if (isParseSuccess)
                        {
                            RedPacketManager.Instance.OnGetRedPacketMsg(gtrwRedpacketResp);
                        }
                        isNotify = true;
                        parsedObj = gtrwRedpacketResp;
                        break;
                    // The ranking list reaches HallRankManager only on a successful parse.
                    case EM_JsonMsgType.GetRankingList:
                        Json_RankListResp rankResp = new Json_RankListResp();
                        isParseSuccess = msgParser.Parse<Json_RankListResp>(ref rankResp, EM_JsonMsgType.GetRankingList);
                        if (isParseSuccess)
                        {
                            HallRankManager.Instance.InitItemsData(rankResp);
                        }
                        isNotify = true;
                        parsedObj = rankResp;
                        break;
                }
                //成功解析出table并且解析成功
                if (isParseSuccess && isNotify && parsedObj != null)
                {
                    if (mHandler != null)
                    {
                        mHandler(msg.MsgType, parsedObj);
                    }
                }
                // Runs for every completed message except None, whether or not the parse succeeded
                // and even for types the switch does not list. The parser is not reset afterwards;
                // its next segment 1 does that.
                msgParser.Notify(msg.MsgType,mJsonStrHandler);
            }
        }
        //websocket 回avatar frames
        private void UpdateGSUserData(ThirdUserInfo info)
        {
            // Only users already held by m_hallUserDataManager are updated; unknown ids are
            // ignored. An AvatarFrameId of 0 maps to the common avatar frame, and any other value
            // is cast to PropTypeId.
            HallLogic.UserData data = HallLogic.m_hallUserDataManager.GetUser(info.UserId);
            if (data != null)
            {
                data.ThirdLogoUrl = info.LogoUrl;
                if (info.AvatarFrameId == 0)
                {
                    data.AvatarLogoId = PropTypeId.PROP_ID_COMMON_AVATAR_FRAME;
                }
                else
                {
                    data.AvatarLogoId = (PropTypeId)info.AvatarFrameId;
                }
            }
        }

        /// <summary>
        /// Empties the three match tables that the MatchDes, MatchSimpleInfo and MatchAwardInfo
        /// cases fill. The per-type parsers and the handlers are left as they are.
        /// </summary>
        public void Clear()
        {
            HallLogic.MatchRoomAwardInfos.Clear();
            HallLogic.Id2MatchInfoDics.Clear();
            HallLogic.MatchDesDic.Clear();
        }
    }
}
