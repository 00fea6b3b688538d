/*
 * Holds prop definitions in a Hashtable keyed by prop id (kind, normal and VIP price, validity
 * seconds, exchange rate), plus a daily use counter and a time offset between the database and the
 * local clock. Each CPropManager.User* method looks up that definition, checks the request against
 * it and passes the change to the player's CPropInfoMap given by the caller, returning a byte
 * result code. PropModule is a singleton that packs outgoing shop requests and sends them. When a
 * result message reports success, it replays the same operation on the local player's CPropInfoMap
 * through CPropManager, so local counts follow the server. Definitions must already be in the
 * table before a replay, because each User* method returns an error code and changes nothing when
 * the prop id is unknown.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Eldeto.Common
{
#region //道具

    /// <summary>
    /// 单个游戏道具信息
    /// </summary>
    public class CPropManager
    {
        /// <summary>
        /// Field initializers run before this body, so the Hashtable and use map already exist when
        /// Init clears them.
        /// </summary>
        internal CPropManager()
        {
            Init();
        }
        /// <summary>
        /// Empties definitions and today's use counts and zeroes the time offset. PropModule.Init
        /// calls this again so the singleton can be reused. It always returns true.
        /// </summary>
        internal bool Init()
        {
            m_GamePropInfoMap.Clear();
            // Clears the use map's inner dictionary directly rather than replacing the object, so
            // any other holder of m_PropUseMap sees the reset.
            m_PropUseMap.m_map.Clear();
            m_dDbTimeMinusGSTime = 0;
            return true;
        }

		// 初始化游戏道具信息
        internal Byte InitGamePropInfo(UInt16 wPropId, UInt16 wKindId, Int32 iPrice, Int32 iVipPrice,
            UInt32 dwValidTime, Single fExchangeRate)
        {
            // A zero price is rejected with code 15 before anything is stored. A negative price
            // passes here and is only rejected later by UserBuyProp's positive-price check.
            if (iPrice == 0)
                return 15;

            GamePropInfoRecord GPIS = new GamePropInfoRecord();
            GPIS.wKindId = wKindId;
            GPIS.iPrice = iPrice;
            GPIS.iVipPrice = iVipPrice;
            GPIS.dwValidTime = dwValidTime;
            GPIS.fExchangeRate = fExchangeRate;
            // The indexer assignment replaces an existing definition with the same id instead of
            // throwing, as Hashtable.Add would.
            m_GamePropInfoMap[wPropId] = GPIS;

            return (byte)EM_GAME_OPRESULT.OP_SUCCESS;
        }

		// 根据道具id获取道具信息
        internal bool GetGamePropInfoRecord(UInt16 wPropId, ref GamePropInfoRecord piS)
        {
            // The Hashtable indexer yields null for a missing key, so on a miss the caller's ref
            // variable is overwritten with null and the method returns false. Any record the
            // caller allocated beforehand is discarded in either case.
            piS = ((GamePropInfoRecord)m_GamePropInfoMap[wPropId]);
            if (piS != null) return true;
            return false;
        }

		// find kindid by propid
        internal Int32 GetGamePropKindID(UInt16 wPropId)
        {
            // Unknown ids return 0, which a caller cannot tell apart from a definition whose kind
            // really is 0.
            GamePropInfoRecord GPIS = ((GamePropInfoRecord)m_GamePropInfoMap[wPropId]);
            if (GPIS != null) return GPIS.wKindId;
            return 0;
        }

        /// <summary>
        /// A null player map counts as holding none of the prop.
        /// </summary>
        internal Int32 GetUserPropNum(ref CPropInfoMap propMap, UInt16 wPropId)
        {
            if (propMap != null)
            {
                return propMap.GetPropNum(wPropId);
            }
            return 0;
        }

        /// <summary>
        /// 获得玩家今日的道具数量: 显示数量+使用数量
        /// </summary>
        /// <returns></returns>
        Int32 GetUserDayTotalPropNum(ref CPropInfoMap propMap, UInt32 userid, UInt16 wPropId)
        {
            // Adds the count still held to today's uses from m_PropUseMap. For example, holding 3
            // after using 2 today gives 5.
            return GetUserPropNum(ref propMap, wPropId) + m_PropUseMap.GetUseNum(userid, wPropId);
        }

        /// <summary>
        /// 根据道具kindId获取道具ID的vector
        /// </summary>
        /// <param name="vec"></param>
        /// <returns></returns>
        Int32 GetPropIDVecByKindID(UInt32 dwKindID, ref List<Int32> vec)
        {
            // The output list is cleared first, so repeated calls do not accumulate ids. Ids come
            // out in Hashtable enumeration order, which is neither insertion order nor id order.
            vec.Clear();
            Int32 num = 0;
            foreach (DictionaryEntry kv in m_GamePropInfoMap)
            {
                GamePropInfoRecord gpiS = (GamePropInfoRecord)kv.Value;
                if (dwKindID == gpiS.wKindId)
                {
                    // Convert.ToInt32 accepts whatever boxed integral type the key was stored as.
                    vec.Add(Convert.ToInt32(kv.Key));
                    num++;
                }
            }
            return num;
        }

        /// <summary>
        /// 清除玩家道具记录
        /// </summary>
        /// <param name="propMap"></param>
        /// <param name="userid"></param>
        /// <param name="wPropId"></param>
        /// <returns></returns>
        Boolean ClearUserDayPropNum(ref CPropInfoMap propMap, UInt32 userid, UInt16 wPropId)
        {
            if (propMap != null)
            {
                // Clears the player-side change record for this one prop; the effect of the true
                // flag belongs to CPropInfoMap.
                propMap.ClearPropChangeRecord(wPropId, true);
            }
            if (m_PropUseMap != null)
            {
                // The batch delete API takes an array and a count, so the single id is wrapped in
                // a one-element array with count 1. The method returns true whatever either call
                // did.
                UInt32[] propIDArray = { (UInt32)wPropId };
                m_PropUseMap.DelPropsUseRecord(userid, ref propIDArray, 1);
            }
            return true;
        }

        /// <summary>
        /// 根据KindId获得玩家第一个有效的道具
        /// </summary>
        /// <param name="propMap"></param>
        /// <param name="dwKindID"></param>
        /// <returns></returns>
        Int32 GetUserFirstValidPropIDByKindID(ref CPropInfoMap propMap, UInt32 dwKindID)
        {
            List<Int32> PropIDvcDest = new List<int>();
            // "First" here means first in Hashtable enumeration order, not the lowest id. The
            // first candidate that IsPropValid accepts wins, and 0 is returned when none is valid.
            Int32 num = GetPropIDVecByKindID(dwKindID, ref PropIDvcDest);

            if (num > 0)
            {
                for (Int32 idx = 0; idx < num; ++idx)
                {
                    if (IsPropValid(ref propMap, (UInt16)PropIDvcDest[idx]))
                        return PropIDvcDest[idx];
                }
            }
            return 0;
        }

        #region 外部接口

        internal UInt32 GetUserNowSuitPropID(UInt32 userID)
        {
            // Tries every numeric id from TYPE_PROP_S_WD_HT to TYPE_PROP_L_WD_HT inclusive and
            // returns the first with a positive use count today. It returns 0 when none has been
            // used.
            for (UInt32 idx = (UInt32)EM_PROP_TYPE.TYPE_PROP_S_WD_HT; idx <= (UInt32)EM_PROP_TYPE.TYPE_PROP_L_WD_HT; ++idx)
            {
                if (m_PropUseMap.GetUseNum(userID, idx) > 0)
                    return idx;
            }
            return 0;
        }

        internal Boolean GetUserPropNumRecord(ref CPropInfoMap propMap, UInt16 wPropId, ref PropNumRecord13 pnS)
        {
            // Short-circuit evaluation keeps GetPropNumStruct13 from being called on a null map.
            // pnS is filled only through that call.
            if (propMap != null && propMap.GetPropNumStruct13(wPropId, ref pnS))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 使用道具
        /// </summary>
        /// <param name="wPropId">道具ID</param>
        /// <param name="iPropNum">道具数目</param>
        /// <returns></returns>
        internal Byte UserUseProp(ref CPropInfoMap propMap, UInt16 wPropId, Int32 iPropNum)
        {
            //使用的数量不能为0
            if (iPropNum > 0 && propMap != null)
            {
                // The fresh record is replaced by the lookup result; only a successful lookup
                // allows the use.
                GamePropInfoRecord GPIS = new GamePropInfoRecord();
                if (GetGamePropInfoRecord(wPropId, ref GPIS))
                {
                    // The DB time offset and the prop's validity seconds let the map decide
                    // expiry. The map's own result code is returned unchanged.
                    return propMap.UsePropEx(wPropId, iPropNum, m_dDbTimeMinusGSTime, GPIS.dwValidTime);
                }
            }
            // Code 14 covers all three early failures here: a count of zero or less, a null map,
            // or an unknown prop.
            return 14;
        }

        internal Boolean IsPropValid(ref CPropInfoMap propMap, UInt16 wPropId)
        {
            if (propMap != null)
            {
                GamePropInfoRecord GPIS = new GamePropInfoRecord();
                if (GetGamePropInfoRecord(wPropId, ref GPIS))
                    return propMap.IsValid(wPropId, m_dDbTimeMinusGSTime, GPIS.dwValidTime);
            }
            return false;
        }

        /// <summary>
        /// 购买道具
        /// </summary>
        /// <param name="wPropId">道具ID</param>
        /// <param name="iPropNum">道具数目</param>
        /// <returns></returns>
        internal Byte UserBuyProp(ref Int32 lBuyPropMoney, ref CPropInfoMap propMap, Int32 iGrade, Int32 iMoney,
            UInt16 wPropId, Int32 iPropNum)
        {
            GamePropInfoRecord GPIS = new GamePropInfoRecord();
            //购买的数量不能为0
            if (iPropNum <= 0)
                return 14;

            // Code 8 is returned before lBuyPropMoney is touched, so early failures leave the
            // caller's value as it was.
            if (!GetGamePropInfoRecord(wPropId, ref GPIS))
                return 8;

            lBuyPropMoney = 0;
            // Both prices must be positive even though only one is used. This also guarantees the
            // divisions below never divide by zero.
            if (GPIS.iPrice <= 0 || GPIS.iVipPrice <= 0)
                return 6;

            //玩家是vip
            Int32 iMaxCoin = 0;
            // Any grade above zero is priced at the VIP price.
            if (iGrade > 0)
            {
                // Integer division gives how many units the money affords. For example, 950 money
                // at price 100 gives 9, so a request for 10 fails with code 2.
                iMaxCoin = iMoney / GPIS.iVipPrice;
                lBuyPropMoney = iPropNum * GPIS.iVipPrice;
            }
            else//玩家不是vip
            {
                iMaxCoin = iMoney / GPIS.iPrice;
                lBuyPropMoney = iPropNum * GPIS.iPrice;
            }

            // The non-positive check catches a cost product that wrapped to zero or below in
            // unchecked Int32 multiplication. On failure the reported cost is reset to 0.
            if (iMaxCoin < iPropNum || lBuyPropMoney <= 0)
            {
                lBuyPropMoney = 0;
                return 2;
            }

            if (propMap != null)
            {
                // Money is not deducted here; the cost is only reported back through
                // lBuyPropMoney. The props are added by the map's BuyProp.
                return propMap.BuyProp(wPropId, iPropNum, GPIS.dwValidTime, m_dDbTimeMinusGSTime);
            }

            // Code 13 is returned when no player map is given, and lBuyPropMoney keeps the
            // computed cost in that case.
            return 13;
        }

        /// <summary>
        /// 兑换道具
        /// </summary>
        /// <param name="wPropId">道具ID</param>
        /// <param name="iPropNum">道具数量</param>
        /// <param name="iReceivedRoseNum">如果是兑换道具，兑换收到的道具数量</param>
        /// <returns>1:成功</returns>
        internal Byte UserExchangeProp(ref CPropInfoMap propMap, UInt16 wPropId, Int32 iPropNum, ref Int32 iReceivedRoseNum, ref Int64 lExchangeMoney)
        {
            // The checks run in a fixed order, each with its own code: exchangeable id (16), known
            // definition (17), rate in the range (0, 1] (18), positive count (14), then the
            // minimum of 10 for the spring prop (19).
            if (!IsExchangeProp(wPropId))
                return 16;

            GamePropInfoRecord GPIS = new GamePropInfoRecord();
            if (!GetGamePropInfoRecord(wPropId, ref GPIS))
                return 17;

            if (GPIS.fExchangeRate <= 0.0 || GPIS.fExchangeRate > 1.0)
                return 18;

            //兑换的数量不能为0
            if (iPropNum <= 0)
                return 14;

            //兑换1W筹码部份，必须兑换10个以上的
            if (wPropId == (UInt16)EM_PROP_TYPE.TYPE_PROP_SPRING_RMB && iPropNum < 10)
                return 19;

            // The payout is reset only after all checks pass, and it is filled in only when the
            // map reports code 1.
            lExchangeMoney = 0;
            if (propMap != null)
            {
                Byte iRet = propMap.ExchangeProp(wPropId, iPropNum, ref iReceivedRoseNum);
                if (iRet == 1)
                {
                    // The payout is price times rate times count, computed in single precision and
                    // truncated toward zero by the cast. For example, price 100, rate 0.8 and 3
                    // props give 240.
                    lExchangeMoney = (Int64)(GPIS.iPrice * GPIS.fExchangeRate * iPropNum);
                }
                return iRet;
            }

            return 14;
        }

        /// <summary>
        /// 赠送道具给别人
        /// </summary>
        /// <param name="wPropId">道具ID</param>
        /// <param name="iPropNum">道具数量, 如果是时限道具，调用函数后，这里返回实际赠送的道具数量</param>
        /// <returns>1:成功</returns>
        internal Byte UserPresentPropTo(ref CPropInfoMap propMap, CPropInfoMap toPropMap, UInt16 wPropId, ref Int32 iPropNum)
        {
            if (propMap != null)
            {
                GamePropInfoRecord GPIS = new GamePropInfoRecord();
                //赠送的数量不能为0
                if (iPropNum <= 0)
                    return 7;

                if (!GetGamePropInfoRecord(wPropId, ref GPIS))
                    return 8;

                //如果道具是时限道具
                Byte iRet = 0;
                if (IsTimeProp(wPropId))
                {
                    // For time props the holdable count is derived from the remaining time, and
                    // the request is clamped down to it. For example, 8 requested with 5 units
                    // left becomes 5, which the caller reads back through ref iPropNum.
                    Int32 iTimePropNum = GetTimePropNum(ref propMap, wPropId);
                    if (iTimePropNum <= 0)
                        return 7;

                    if (iTimePropNum < iPropNum)
                        iPropNum = iTimePropNum;
                }

                // The sender is debited by passing a negated count to the same PresentProp call
                // that later credits the receiver.
                iRet = propMap.PresentProp(wPropId, -iPropNum, GPIS.dwValidTime, m_dDbTimeMinusGSTime);
                // The receiver is credited only when the sender's debit returned 1.
                if (iRet != 1)
                    return iRet;

                if (toPropMap != null)
                {
                    // The spring prop arrives at the receiver as a ROSE prop with the same count.
                    if (wPropId == (UInt16)EM_PROP_TYPE.TYPE_PROP_SPRING_RMB)
                        return toPropMap.PresentProp((UInt16)EM_PROP_TYPE.TYPE_PROP_ROSE, iPropNum, GPIS.dwValidTime, m_dDbTimeMinusGSTime);
                    else
                        return toPropMap.PresentProp(wPropId, iPropNum, GPIS.dwValidTime, m_dDbTimeMinusGSTime);
                }
            }
            return 13;
        }

        /// <summary>
        /// 给玩家道具存底
        /// </summary>
        /// <param name="wPropId">道具ID</param>
        /// <param name="iPropNum">道具数量</param>
        /// <returns>1:成功</returns>
        internal Byte UserBetProp(ref CPropInfoMap propMap, UInt16 wPropId, Int32 iPropNum)
        {
            //数量不能为0
            if (iPropNum > 0 && propMap != null)
            {
                GamePropInfoRecord GPIS = new GamePropInfoRecord();
                // Without a definition, or with a non-positive count or a null map, the method
                // returns 14 and the map is not changed.
                if (GetGamePropInfoRecord(wPropId, ref GPIS))
                {
                    return propMap.BetProp(wPropId, iPropNum, GPIS.dwValidTime, m_dDbTimeMinusGSTime);
                }
            }
            return 14;
        }

        /// <summary>
        /// 给玩家道具收底
        /// </summary>
        /// <param name="wPropId">道具ID</param>
        /// <param name="iPropNum">道具数量</param>
        /// <returns>1:成功</returns>
        internal Byte UserWinProp(ref CPropInfoMap propMap, UInt16 wPropId, Int32 iPropNum)
        {
            if (propMap != null)
            {
                GamePropInfoRecord GPIS = new GamePropInfoRecord();
                //数量不能为0
                if (iPropNum <= 0)
                    return 26;

                if (!GetGamePropInfoRecord(wPropId, ref GPIS))
                    return 27;

                Byte iRet = propMap.WinProp(wPropId, iPropNum, GPIS.dwValidTime, m_dDbTimeMinusGSTime);
                return iRet;
            }
            return 13;
        }

        /// <summary>
        /// 后台发送物品给玩家
        /// </summary>
        /// <param name="wPropId">道具ID</param>
        /// <param name="iPropNum">道具数量</param>
        /// <returns>1:成功</returns>
        internal Byte RewardUserProp(ref CPropInfoMap propMap, UInt16 wPropId, Int32 iPropNum)
        {
            if (propMap != null)
            {
                GamePropInfoRecord GPIS = new GamePropInfoRecord();
                //数量不能为0
                if (iPropNum <= 0)
                    return 26;

                if (!GetGamePropInfoRecord(wPropId, ref GPIS))
                    return 27;

                // The validity seconds and DB offset are passed so the map can set the expiry of
                // time props it grants.
                Byte iRet = propMap.RewardProp(wPropId, iPropNum, GPIS.dwValidTime, m_dDbTimeMinusGSTime);
                return iRet;
            }
            return 13;
        }

        /// <summary>
        /// 设置道具属性
        /// </summary>
        /// <param name="wPropId">道具ID</param>
        /// <param name="vRec">道具属性信息</param>
        /// <returns>true:成功</returns>
        internal Boolean SetGamePropInfo(UInt16 wPropId, ref GamePropInfoRecord vRec)
        {
            // Only an already registered id can be replaced; an unknown id returns false without
            // storing anything.
            GamePropInfoRecord GPIS = ((GamePropInfoRecord)m_GamePropInfoMap[wPropId]);
            if (GPIS != null)
            {
                //对长度校验
                if (vRec.strPropName.Length < 32 && vRec.strDescription.Length < 128)
                {
                    // The caller's record object itself is stored, so later changes to vRec show
                    // up in the table.
                    m_GamePropInfoMap[wPropId] = vRec;
                    return true;
                }
                Debugger.Log("strPropName or strDescption Too Long!");
            }
            return false;
        }

        /// <summary>
        /// 查询道具属性map
        /// </summary>
        /// <returns>道具属性结构</returns>
        internal Hashtable GetGamePropInfoMap()
        {
            // Returns the live table rather than a copy. OnMsgGamePropInfo writes definitions
            // straight into it.
            return m_GamePropInfoMap;
        }

        /// <summary>
        /// 设置数据库时间和当前时间的时间差距
        /// </summary>
        /// <param name="dTime">时间差距</param>
        private void SetDbTimeMinusGSTime(Double dTime)
        {
            // The offset is in days, because it is added to OLE Automation dates, which count days
            // as a double.
            m_dDbTimeMinusGSTime = dTime;
        }

        internal Int32 GetTimePropNum(ref CPropInfoMap propMap, UInt16 wPropId)
        {
            GamePropInfoRecord GPIS = new GamePropInfoRecord();
            // Returns 0 when the prop is unknown or the player has no record for it.
            if (!GetGamePropInfoRecord(wPropId, ref GPIS))
                return 0;

            PropNumRecord13 pns = new PropNumRecord13();
            if (!propMap.GetPropNumStruct13(wPropId, ref pns))
                return 0;

            Double dCurTime = 0.0;
            DateTime curTime = DateTime.Now;
            curTime = curTime.ToLocalTime();
            // The OLE date plus the offset gives the current time on the database clock, in days.
            dCurTime = curTime.ToOADate();
            dCurTime += m_dDbTimeMinusGSTime;//当前GS时间+DB和GS的时间差

            if (pns.dExpireTime > dCurTime)
            {
                // The remaining days are multiplied by 86400 and truncated to whole seconds.
                Int32 iRemainSecond = (Int32)((pns.dExpireTime - dCurTime) * 60 * 60 * 24);
                Int32 iOneSecond = (Int32)GPIS.dwValidTime;
                // Dividing by one unit's validity seconds yields whole units left. For example,
                // 2.5 days is 216000 seconds, and with a validity of 86400 that gives 2.
                return iRemainSecond / iOneSecond;
            }
            return 0;
        }

        /// <summary>
        /// 判断道具是否是时限道具
        /// </summary>
        /// <param name="wPropId">道具ID</param>
        /// <returns></returns>
        internal Boolean IsTimeProp(UInt16 wPropId)
        {
            GamePropInfoRecord gpiS = new GamePropInfoRecord();
            if (GetGamePropInfoRecord(wPropId, ref gpiS))
            {
                //是时限道具
                if (gpiS.dwValidTime != 0)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// 判断道具是否能兑换
        /// </summary>
        /// <param name="wPropId">道具ID</param>
        /// <returns></returns>
        internal Boolean IsExchangeProp(UInt16 wPropId)
        {
            // Exchangeability comes from this fixed id list, not from the definition table.
            if (wPropId == (UInt16)EM_PROP_TYPE.TYPE_PROP_SPRING_RMB ||
                wPropId == 5 ||
                wPropId == (UInt16)EM_PROP_TYPE.TYPE_PROP_GewaBean)
                return true;

            return false;
        }

        #endregion



        //数据库时间与当前GS时间的差值
        Double m_dDbTimeMinusGSTime = 0;

        //游戏道具信息组
        Hashtable m_GamePropInfoMap = new Hashtable();

        //当天道具的使用计数器
        CPropUseMap m_PropUseMap = new CPropUseMap();
    }

    /// <summary>
    /// 玩家的道具模块
    /// </summary>
    public class PropModule : BaseModule
    {
        /// <summary>
        /// Every handler in this class returns this value, whatever the outcome.
        /// </summary>
        public const int S_OK = 0;
        /// <summary>
        /// Only messages under this main id are handled below; every other main id returns true
        /// right after the base call.
        /// </summary>
        private const Byte GameShopMainMsgId = 8;
        public static readonly PropModule Singleton = new PropModule();

        public CPropManager m_PropManager = new CPropManager();
        /// <summary>
        /// Read once when the singleton is constructed.
        /// </summary>
        public HallLogic.UserData m_MyUserData = HallLogic.m_hallUserDataManager.MyData;
        public CPropInfoMap m_MyPropInfoMap = new CPropInfoMap();

		// 最后一次赠送礼物里哪个用户
        private UInt32 m_LastPresentUserID;
        /// <summary>
        /// Resets the definition table, the local player's props and the last interaction target.
        /// </summary>
        public Boolean Init()
        {
            m_PropManager.Init();
            m_MyPropInfoMap.Init();
            m_LastPresentUserID = 0;
            return true;
        }

        // 处理协议
        protected override bool HandleMessages(ref byte idMain, ref byte idSub, ref object obj)
        {
            // The base handler runs first for every message, before the main id filter.
            base.HandleMessages(ref idMain, ref idSub, ref obj);

            Boolean bRet = true;
            if (idMain != GameShopMainMsgId)
            {
                return bRet;
            }

            if (idSub == (Byte)EM_GameShopSubMsg.Re_GamePropInfo)
            {
                OnMsgGamePropInfo(obj);
            }
            else if (idSub == (Byte)EM_GameShopSubMsg.Re_UserPropInfo)
            {
                OnMsgUserPropInfo(obj);
            }
            else if (idSub == (Byte)EM_GameShopSubMsg.Re_GamePropInfo_OK)
            {
                OnMsgGamePropInfoOK(obj);
            }
            else if (idSub == (Byte)EM_GameShopSubMsg.Re_UserPropInfo_OK)
            {
                OnMsgUserPropInfoOK(obj);
            }
            else if (idSub == (Byte)EM_GameShopSubMsg.Re_PropPresentOwnResult)
            {
                OnMsgPresentPropResult(obj);
            }
            else if (idSub == (Byte)EM_GameShopSubMsg.Re_PropBuyOwnResult)
            {
                OnMsgBuyPropResult(obj);
            }
            else if (idSub == (Byte)EM_GameShopSubMsg.Re_PropUseOwnResult)
            {
                OnMsgUsePropResult(obj);
            }
            else if (idSub == (Byte)EM_GameShopSubMsg.Re_PropExchangeOwnResult)
            {
                OnMsgExchangePropResult(obj);
            }
            else if (idSub == (Byte)EM_GameShopSubMsg.Re_UseLittleSpeakerResult)
            {
                OnMsgUseLittleSpeaker(obj);
            }
            else if (idSub == (byte)EM_GameShopSubMsg.Re_PropOperateResult)
            {
                OnPropOperateResult(obj);
            }
            else if (idSub == (byte)EM_GameShopSubMsg.Re_BetPropResult)
            {
                OnBetPropResult(obj);
            }
            else if (idSub == (byte)EM_GameShopSubMsg.Re_WinPropResult)
            {
                OnWinPropResult(obj);
            }
            else if (idSub == (byte)EM_GameShopSubMsg.Re_RewardPropResult)
            {
                OnRewardPropResult(obj);
                // The reward result is the only handled sub id that returns false. An unrecognised
                // sub id also returns false.
                bRet = false;
            }
            else
            {
                return false;
            }

            return bRet;
        }

        private Boolean SendMsg(Object obj)
        {
            return SyComPacker.Singleton.SendMsg(obj);
        }

        private Int32 Error(Object obj)
        {
            return S_OK;
        }

        /// <summary>
        /// 游戏道具信息
        /// </summary>
        private Int32 OnMsgGamePropInfo(Object obj)
        {
            Prop_GamePropInfo_List msg = (Prop_GamePropInfo_List)obj;
            Prop_GamePropInfo propInfo = null;
            foreach (var item in msg.Items)
            {
                propInfo = item;

                GamePropInfoRecord gpiS = new GamePropInfoRecord();
                // Registers a fresh default record for each listed id, replacing any existing one,
                // so later lookups by that id succeed.
                m_PropManager.GetGamePropInfoMap()[propInfo.wPropId] = gpiS;
            }

            return S_OK;
        }

        /// <summary>
        /// 玩家的道具信息
        /// </summary>
        private Int32 OnMsgUserPropInfo(Object obj)
        {
            Prop_UserPropInfo_List msg = (Prop_UserPropInfo_List)obj;
            Prop_UserPropInfo13 propInfo = null;

            foreach (var item in msg.Items)
            {
                propInfo = item;

                // Each item seeds the local map with its count and expiry time.
                m_MyPropInfoMap.InitProp(
                    propInfo.wPropId, propInfo.iNum, propInfo.dExpireTime);
            }

            return S_OK;
        }

        /// <summary>
        /// 买道具
        /// </summary>
        internal void BuyProp(UInt16 wPropId, Int32 iPropNum)
        {
            Prop_BuyProp13 req = new Prop_BuyProp13();
            req.wPropId = wPropId;
            req.iNum = iPropNum;

            SendMsg(req);
        }

        /// <summary>
        /// 送礼物
        /// </summary>
        internal void PresentProp(UInt32 ToUserId, UInt16 wPropId, Int32 iPropNum)
        {
            Prop_PresentProp13 req = new Prop_PresentProp13();
            req.ToUserId = ToUserId;
            req.wPropId = wPropId;
            req.iNum = iPropNum;

            SendMsg(req);
        }

        /// <summary>
        /// 使用道具(签名卡/话筒/改名卡等
        /// </summary>
        internal void UseProp(UInt16 wPropId, Int32 iPropNum)
        {
            Prop_UseProp13 req = new Prop_UseProp13();
            req.wPropId = wPropId;
            req.iNum = iPropNum;
            SendMsg(req);
        }

        /// <summary>
        /// 语音小喇叭
        /// </summary>
        internal void SendLittleSpeakerData(String speakerData, Byte r, Byte g, Byte b)
        {
            // Text longer than 256 UTF-16 characters is dropped silently. The limit is checked
            // before GBK conversion, so the encoded byte length can differ.
            if (speakerData.Length > 256) return;
            Prop_Use_LittleSpeaker req = new Prop_Use_LittleSpeaker();
            req.wPropId = (Byte)EM_PROP_TYPE.TYPE_PROP_LITTLE_SPEAKER;
            req.r = r;
            req.g = g;
            req.b = b;
            // The GBK bytes are written into the request's existing strDat buffer.
            Utils.Utf8StringToGBKBytes(speakerData, req.strDat);
            SendMsg(req);
        }

        /// <summary>
        /// 请求 游戏道具信息 响应
        /// </summary>
        private Int32 OnMsgGamePropInfoOK(Object obj)
        {
            Prop_GamePropInfo_OK resp = (Prop_GamePropInfo_OK)obj;

            return S_OK;
        }

        // 请求 玩家的道具信息 响应
        private Int32 OnMsgUserPropInfoOK(Object obj)
        {
            Prop_UserPropInfo_OK resp = (Prop_UserPropInfo_OK)obj;

            return S_OK;
        }

        // 赠送道具 响应
        private Int32 OnMsgPresentPropResult(Object obj)
        {
            Prop_PresentProp_Result13 resp = (Prop_PresentProp_Result13)obj;

            if (resp.byResult == (Byte)EM_GAME_OPRESULT.OP_SUCCESS)
            {
                GamePropInfoRecord GPIS = new GamePropInfoRecord();
                if (!m_PropManager.GetGamePropInfoRecord(resp.wPropId, ref GPIS))
                    return S_OK;

                //更新本地数据
                m_MyPropInfoMap.PresentProp(resp.wPropId, -resp.iNum, GPIS.dwValidTime, 0);

                // When TYPE_MEI_GUI is sent successfully, the local iCharms rises by the sent
                // count.
                if (resp.wPropId == (Byte)EM_PROP_TYPE.TYPE_MEI_GUI)
                {
                    HallLogic.m_selfinfo.iCharms += resp.iNum;
                }
            }

            // The recipient is recorded whatever the result code was.
            m_LastPresentUserID = resp.ToUserId;

            Prop_PresentProp_Result13 rr = new Prop_PresentProp_Result13();
            rr = resp;
            return S_OK;
        }

        // 购买道具 响应
        private Int32 OnMsgBuyPropResult(Object obj)
        {
            Prop_BuyProp_Result13 resp = (Prop_BuyProp_Result13)obj;

            if (resp.byResult == (Byte)EM_GAME_OPRESULT.OP_SUCCESS)
            {
                Int32 newUserMoney = 0;
                // The replay repeats the affordability check with the local VIP grade and money.
                // If that check fails, the local map stays unchanged.
                m_PropManager.UserBuyProp(
                    ref newUserMoney, ref m_MyPropInfoMap,
                    m_MyUserData.GetVIPGrade(), m_MyUserData.eMoney,
                    resp.wPropId, resp.iNum);
            }

            return S_OK;
        }

        // 使用道具 响应
        private Int32 OnMsgUsePropResult(Object obj)
        {
            Prop_UseProp_Result13 resp = (Prop_UseProp_Result13)obj;

            if (resp.byResult == (Byte)EM_GAME_OPRESULT.OP_SUCCESS)
            {
                // Replays the use locally, so the item's count and expiry follow the server's
                // accepted use.
                m_PropManager.UserUseProp(ref m_MyPropInfoMap, resp.wPropId, resp.iNum);
            }

            return S_OK;
        }

        //兑换道具 响应
        private Int32 OnMsgExchangePropResult(Object obj)
        {
            Prop_ExchangeProp_Result13 resp = (Prop_ExchangeProp_Result13)obj;

            if (resp.byResult == (Byte)EM_GAME_OPRESULT.OP_SUCCESS)
            {
                Int32 iReceiveCoin = 0;
                // Updates the local map directly, without UserExchangeProp's id, rate and
                // minimum-count checks.
                m_MyPropInfoMap.ExchangeProp(resp.wPropId, resp.iNum, ref iReceiveCoin);
            }
            return S_OK;
        }

        /// <summary>
        ///  语音小喇叭
        /// </summary>
        private Int32 OnMsgUseLittleSpeaker(Object obj)
        {
            Prop_Use_LittleSpeaker resp = (Prop_Use_LittleSpeaker)obj;

            return S_OK;
        }

        /// <summary>
        /// 道具禁言
        /// </summary>
        /// <param name="userDst"></param>
        /// <param name="userSrc">GM userid</param>
        /// <param name="nums">禁言时间,以小时为单位. 0 表示永久禁言, &lt; 0表示解除所有禁言</param>
        internal void SendMsg_ChatBen(UInt32 userDst, UInt32 userSrc, Int16 nums, Boolean ban)
        {
            Prop_Operate req = new Prop_Operate();
            req.toUserID = userDst;
            req.userID = userSrc;
            // true sends OP_BAN_TALK and false sends OP_BUSY. Per the summary, nums is in hours: 0
            // means permanent and a negative value lifts all bans.
            req.dwPropId = (UInt32)(ban ? EM_ROOM_OP.OP_BAN_TALK : EM_ROOM_OP.OP_BUSY);
            req.iNum = nums;
            req.op = PROP_OP.op_use;
            SendMsg(req);
        }

        /// <summary>
        /// 用现金兑换豆子
        /// </summary>
        internal void ExchangeCashToBeans(Int32 iBeans)
        {
            // Beans are bought as the GewaBean prop through the normal buy request.
            BuyProp((UInt16)EM_PROP_TYPE.TYPE_PROP_GewaBean, iBeans);
        }

        /// <summary>
        /// 用豆子兑换现金
        /// </summary>
        internal void ExchangeBeansToCash(Int32 iBeans)
        {
            // Beans are turned back into cash by "using" the GewaBean prop.
            UseProp((UInt16)EM_PROP_TYPE.TYPE_PROP_GewaBean, iBeans);
        }

        //道具操作回包
        private int OnPropOperateResult(Object obj)
        {
            Prop_Operate_Result resp = (Prop_Operate_Result)obj;

            // 玩家本身及神秘人信息
            if (resp.aOP.toUserID == m_MyUserData._userID)
            {
                switch (resp.aOP.dwPropId)
                {
                    case (UInt32)EM_ROOM_OP.OP_BUSY:
                        break;
                    case (UInt32)EM_ROOM_OP.OP_BAN_TALK:
                        {
                            m_LastPresentUserID = resp.aOP.userID;
                        }
                        break;
                }
            }
            else
                if (resp.aOP.userID == m_MyUserData._userID)
                {
                    UInt32 OpPropId = resp.aOP.dwPropId;
                    if (OpPropId == (UInt32)EM_ROOM_OP.OP_BAN_TALK)
                    {
                        m_LastPresentUserID = resp.aOP.toUserID;
                    }
                }

            return S_OK;
        }

        //投注道具
        private int OnBetPropResult(Object obj)
        {
            Prop_BetProp_Result13 resp = (Prop_BetProp_Result13)obj;

            // Success is tested against the literal 1 here, not against
            // EM_GAME_OPRESULT.OP_SUCCESS.
            if (1 == resp.byResult)
                m_PropManager.UserBetProp(ref m_MyPropInfoMap, resp.wPropId, resp.iNum);

            return S_OK;
        }

        //赢取道具
        private int OnWinPropResult(Object obj)
        {
            Prop_WinProp_Result13 resp = (Prop_WinProp_Result13)obj;
            if (1 == resp.byResult)
                m_PropManager.UserWinProp(ref m_MyPropInfoMap, resp.wPropId, resp.iNum);

            return S_OK;
        }

        //奖励道具
        private int OnRewardPropResult(Object obj)
        {
            Prop_RewardProp_Result13 resp = (Prop_RewardProp_Result13)obj;
            UInt16 iPropId = resp.wPropId;
            if (1 == resp.byResult)
            {
                m_PropManager.RewardUserProp(ref m_MyPropInfoMap, resp.wPropId, resp.iNum);

                // 后台奖励，更新兑换券数量
                if ((UInt16)EM_PROP_TYPE.TYPE_PROP_EXCHANGE_PAPER == iPropId)
                {
                    HallLogic.m_selfinfo.Coupon += resp.iNum;
                }
            }
            return S_OK;
        }
    }

    #endregion //道具
}
