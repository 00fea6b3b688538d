/*
 * Keeps one PropNumRecord13 per item ID in a Hashtable. It applies count changes from buying,
 * presenting, using, betting, winning, rewarding and exchanging, and each of these returns a
 * prop_def result code. Each count change made by those operations also adds the signed amount to
 * a matching iDif field. GetChangedSubMap later gathers the records with nonzero deltas, and
 * ClearPropChangeRecord zeroes them. dExpireTime holds an OLE Automation date that CalcExpireTime
 * extends or shortens and that is checked against the local clock plus a caller-supplied dDifTime.
 * GetFirstRec and GetNextRec walk the records through one shared enumerator.
 */
using System;
using System.Collections;

namespace Eldeto.Common
{
    public class CPropInfoMap
    {
        /// <summary>
        /// Shared by GetFirstRec and GetNextRec. It is null until GetFirstRec runs, so calling
        /// GetNextRec first throws NullReferenceException. Adding, replacing or removing map
        /// entries between the two calls makes the next MoveNext throw.
        /// </summary>
        private IDictionaryEnumerator m_currentIt;
        /// <summary>
        /// Holds the result of the last MoveNext made by GetFirstRec or GetNextRec.
        /// </summary>
        private bool m_EnumFlag;
        /// <summary>
        /// Reset to false by Init and read by hasExpireTimeProp.
        /// </summary>
        private bool m_bHasExpireTimeProp; //是否有到期时间的道具
        /// <summary>
        /// Keys are boxed ushort item IDs, and a boxed int never equals a boxed ushort, which is
        /// why IDs 8 and 9 are cast to ushort before lookup. A missing key reads as null, and the
        /// as casts turn that into a null record.
        /// </summary>
        private Hashtable m_map = new Hashtable();

        internal CPropInfoMap()
        {
            Init();
        }

        /// <summary>
        /// Returns 0 both for an unknown ID and for a record emptied by ClearPropChangeRecord with
        /// bAll, so 0 does not show whether the entry exists.
        /// </summary>
        public int GetPropNum(ushort wPropId)
        {
            PropNumRecord13 prNode = m_map[wPropId] as PropNumRecord13;
            if (prNode != null)
            {
                return prNode.iNum;
            }
            return 0;
        }

        /// <summary>
        /// For ID 9 the count of ID 8 is added, but only when a record for 9 exists. If 9 holds 2
        /// and 8 holds 5, the result is 7; with no record for 9 the result is 0 even if 8 holds 5.
        /// Other IDs return only their own count.
        /// </summary>
        public int GUIGetPropNum(ushort wPropId)
        {
            PropNumRecord13 prNode = m_map[wPropId] as PropNumRecord13;
            if (prNode != null)
            {
                if (wPropId == 9)
                {
                    PropNumRecord13 priNode = m_map[(ushort)8] as PropNumRecord13;

                    if (priNode != null)
                    {
                        return (prNode.iNum + priNode.iNum);
                    }
                    else
                    {
                        return (prNode.iNum);
                    }
                }
                else
                {
                    return (prNode.iNum);
                }
            }
            return 0;
        }

        /// <summary>
        /// Copies the record into the caller's PropNumRecord, narrowing each int to short. The bet,
        /// win and reward deltas have no field there and are dropped. pnS is left untouched when
        /// the ID is unknown.
        /// </summary>
        internal bool GetPropNumStruct(ushort wPropId, ref PropNumRecord pnS)
        {
            PropNumRecord13 prNode = m_map[wPropId] as PropNumRecord13;
            if (prNode != null)
            {
                pnS.sNum = (short)prNode.iNum;
                pnS.dExpireTime = prNode.dExpireTime;
                pnS.sDifBuyNum = (short)prNode.iDifBuyNum;
                pnS.sDifPresentNum = (short)prNode.iDifPresentNum;
                pnS.sDifUseNum = (short)prNode.iDifUseNum;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Hands back the stored record itself, not a copy, so writes through pnS change the map's
        /// entry.
        /// </summary>
        internal bool GetPropNumStruct13(ushort wPropId, ref PropNumRecord13 pnS)
        {
            PropNumRecord13 prNode = m_map[wPropId] as PropNumRecord13;
            if (prNode != null)
            {
                pnS = prNode;
                return true;
            }
            return false;
        }

        //道具初始化
        internal byte InitProp(ushort wPropId, int iPropNum, double dExpireTime)
        {
            // A count of zero or less is rejected before any lookup, so InitProp cannot empty a
            // record; ClearPropChangeRecord with bAll does that.
            if (iPropNum <= 0)
            {
                return prop_def.GS_PROP_FAIL_NUM_LE_ZERO;
            }
            PropNumRecord13 prNode = m_map[wPropId] as PropNumRecord13;
            // An existing record gets a new count and expiry, and its buy, present and use deltas
            // are zeroed; iDifBetNum, iDifWinNum and iDifRewardNum keep their values.
            if (prNode != null)
            {
                prNode.iNum = iPropNum;
                prNode.dExpireTime = dExpireTime;

                prNode.iDifBuyNum = 0;
                prNode.iDifPresentNum = 0;
                prNode.iDifUseNum = 0;
            }
            else
            {
                PropNumRecord13 addNode = new PropNumRecord13();
                addNode.iNum = iPropNum;
                addNode.dExpireTime = dExpireTime;


                addNode.iDifBuyNum = 0;
                addNode.iDifPresentNum = 0;
                addNode.iDifUseNum = 0;
                m_map[wPropId] = addNode;
            }
            return prop_def.GS_PROP_SUCCESS;
        }



        //使用道具
        internal byte UseProp(ushort wPropId, short sPropNum, double dDifTime)
        {
            // Widens the short count and delegates to the int overload.
            return UseProp(wPropId, (int)sPropNum, dDifTime);
        }

        /// <summary>
        /// A missing record, a count of zero or less, or a count above iNum all give
        /// GS_PROP_USE_FAIL_NUM_L.
        /// </summary>
        internal byte UseProp(ushort wPropId, int iPropNum, double dDifTime)
        {
            PropNumRecord13 prNode = m_map[wPropId] as PropNumRecord13;

            if (prNode != null)
            {
                double dNowTime;
                DateTime timeNow;
                timeNow = DateTime.Now;
                timeNow = timeNow.ToLocalTime();
                dNowTime = timeNow.ToOADate();
                // A record with an expiry is treated as timed: the result depends only on the
                // clock, and iNum is left unchanged. With dExpireTime 45010.0, a value of 45011.0
                // for now plus dDifTime returns GS_PROP_USE_FAIL_TIME_EXPIRE, while 45009.5
                // returns success.
                if (prNode.dExpireTime > 0)
                {
                    if (dNowTime + dDifTime > prNode.dExpireTime)
                    {
                        return prop_def.GS_PROP_USE_FAIL_TIME_EXPIRE;
                    }

                    return prop_def.GS_PROP_SUCCESS;
                }

                // Untimed use subtracts from iNum and records the same amount as a negative delta.
                // Using 3 of 5 leaves iNum at 2 and adds -3 to iDifUseNum.
                if (iPropNum > 0 && prNode.iNum >= iPropNum)
                {
                    prNode.iNum -= iPropNum;
                    prNode.iDifUseNum -= iPropNum;
                    return prop_def.GS_PROP_SUCCESS;
                }
            }
            return prop_def.GS_PROP_USE_FAIL_NUM_L;
        }

        //下注道具
        internal byte BetProp(ushort wPropId, int iPropNum, uint dwValidTime, double dDifTime)
        {
            // Needs an existing record with 0 < iPropNum <= iNum. A missing record and a shortfall
            // both return GS_PROP_BET_FAIL_NUM_L.
            PropNumRecord13 prNode = m_map[wPropId] as PropNumRecord13;
            if (prNode != null)
            {
                if (iPropNum > 0 && prNode.iNum >= iPropNum)
                {
                    prNode.iNum -= iPropNum;
                    prNode.iDifBetNum -= iPropNum;
                    // CalcExpireTime gets the negated count, so a timed item's expiry moves back
                    // by dwValidTime days per unit, and a dwValidTime of 0 sets dExpireTime to 0.
                    // Betting 2 with dwValidTime 7 on an unexpired expiry of 45030.0 leaves
                    // 45016.0.
                    CalcExpireTime(dwValidTime, -iPropNum, ref prNode.dExpireTime, dDifTime);
                    return prop_def.GS_PROP_SUCCESS;
                }
                else
                {
                    return prop_def.GS_PROP_BET_FAIL_NUM_L;
                }
            }
            return prop_def.GS_PROP_BET_FAIL_NUM_L;
        }

        //赢取道具
        internal byte WinProp(ushort wPropId, int iPropNum, uint dwValidTime, double dDifTime)
        {
            // Positive amounts add to iNum and iDifWinNum and extend the expiry. Zero or negative
            // amounts are allowed only while iNum stays at 0 or above, so taking 4 from 3 fails
            // with GS_PROP_WIN_FAIL_NUM_L and changes nothing.
            PropNumRecord13 prNode = m_map[wPropId] as PropNumRecord13;
            if (prNode != null)
            {
                if (iPropNum > 0)
                {
                    prNode.iNum += iPropNum;
                    prNode.iDifWinNum += iPropNum;
                    CalcExpireTime(dwValidTime, iPropNum, ref prNode.dExpireTime, dDifTime);
                }
                else
                {
                    // An amount of 0 passes this check. If dwValidTime is nonzero and the expiry
                    // has already passed, CalcExpireTime then resets dExpireTime to now plus
                    // dDifTime.
                    if (prNode.iNum + iPropNum >= 0)
                    {
                        prNode.iNum += iPropNum;
                        prNode.iDifWinNum += iPropNum;
                        CalcExpireTime(dwValidTime, iPropNum, ref prNode.dExpireTime, dDifTime);
                    }
                    else
                        return prop_def.GS_PROP_WIN_FAIL_NUM_L;	// 失败
                }
            }
            else
            {
                // An unknown ID gets a new record only for a positive amount. Its expiry starts at
                // 0, so CalcExpireTime counts from now plus dDifTime.
                if (iPropNum > 0)
                {
                    PropNumRecord13 addNode = new PropNumRecord13();
                    addNode.iNum = iPropNum;
                    addNode.dExpireTime = 0;
                    CalcExpireTime(dwValidTime, iPropNum, ref addNode.dExpireTime, dDifTime);
                    addNode.iDifBuyNum = 0;
                    addNode.iDifWinNum = iPropNum;
                    addNode.iDifUseNum = 0;
                    m_map[wPropId] = addNode;
                }
                else
                {
                    return prop_def.GS_PROP_FAIL_NUM_LE_ZERO;
                }
            }
            return prop_def.GS_PROP_SUCCESS;
        }

        //奖励道具
        internal byte RewardProp(ushort wPropId, int iPropNum, uint dwValidTime, double dDifTime)
        {
            // Follows the same flow as WinProp, but changes go into iDifRewardNum and failures
            // return the reward codes.
            PropNumRecord13 prNode = m_map[wPropId] as PropNumRecord13;
            if (prNode != null)
            {
                if (iPropNum > 0)
                {
                    prNode.iNum += iPropNum;
                    prNode.iDifRewardNum += iPropNum;
                    CalcExpireTime(dwValidTime, iPropNum, ref prNode.dExpireTime, dDifTime);
                }
                else
                {
                    if (prNode.iNum + iPropNum >= 0)
                    {
                        prNode.iNum += iPropNum;
                        prNode.iDifRewardNum += iPropNum;
                        CalcExpireTime(dwValidTime, iPropNum, ref prNode.dExpireTime, dDifTime);
                    }
                    else
                        return prop_def.GS_PROP_REWARD_FAIL_NUM_L;	// 失败
                }
            }
            else
            {
                if (iPropNum > 0)
                {
                    PropNumRecord13 addNode = new PropNumRecord13();
                    addNode.iNum = iPropNum;
                    addNode.dExpireTime = 0;
                    CalcExpireTime(dwValidTime, iPropNum, ref addNode.dExpireTime, dDifTime);
                    addNode.iDifBuyNum = 0;
                    addNode.iDifWinNum = 0;
                    addNode.iDifRewardNum = iPropNum;
                    addNode.iDifUseNum = 0;
                    m_map[wPropId] = addNode;
                }
                else
                {
                    return prop_def.GS_PROP_FAIL_NUM_LE_ZERO;
                }
            }
            return prop_def.GS_PROP_SUCCESS;
        }

        //使用道具扩充
        internal byte UsePropEx(ushort wPropId, int iPropNum, double dDifTime, uint dwValidTime)
        {
            // Unlike UseProp, the timed branch is chosen by the caller's dwValidTime, not by the
            // stored expiry.
            PropNumRecord13 prNode = m_map[wPropId] as PropNumRecord13;

            if (prNode != null)
            {
                double dNowTime = 0;
                DateTime timeNow;
                timeNow = DateTime.Now;
                timeNow = timeNow.ToLocalTime();
                dNowTime = timeNow.ToOADate();
                // In this branch a record with dExpireTime 0 reports GS_PROP_USE_FAIL_TIME_EXPIRE
                // whenever now plus dDifTime is above 0, and the count is never reduced.
                if (dwValidTime > 0)
                {
                    if(dNowTime + dDifTime > prNode.dExpireTime)
                    {
                        return prop_def.GS_PROP_USE_FAIL_TIME_EXPIRE;
                    }

                    return prop_def.GS_PROP_SUCCESS;
                }

                // With dwValidTime 0 this behaves like the untimed path of UseProp.
                if (iPropNum > 0 && prNode.iNum >= iPropNum)
                {
                    prNode.iNum -= iPropNum;
                    prNode.iDifUseNum -= iPropNum;
                    return prop_def.GS_PROP_SUCCESS;
                }
            }
            return prop_def.GS_PROP_USE_FAIL_NUM_L;
        }

        //交换道具
        internal byte ExchangeProp(ushort wPropId, int iPropNum, ref int iReceivedRoseNum)
        {
            // iReceivedRoseNum ends up as the number of units taken from record 9. It stays 0 on
            // every other path, including a request for ID 8 served entirely from record 8.
            iReceivedRoseNum = 0;
            PropNumRecord13 prNode = null;

            // For ID 8, record 9 is drawn on first. ID 8 is charged directly only when no record
            // for 9 exists.
            if (wPropId == 8)
            {
                // 优先交换有效期内的鲜花
                prNode = m_map[(ushort)9] as PropNumRecord13;
                // With no record for 9, a shortfall on 8 leaves prNode null and ends in
                // GS_PROP_USE_FAIL_NUM_L.
                if (prNode == null)
                {
                    PropNumRecord13 prNodeOwn = m_map[wPropId] as PropNumRecord13;
                    if (iPropNum > 0 && prNodeOwn != null && prNodeOwn.iNum >= iPropNum)
                    {
                        prNodeOwn.iNum -= iPropNum;
                        prNodeOwn.iDifUseNum -= iPropNum;
                        return prop_def.GS_PROP_SUCCESS;
                    }
                }
            }
            else
            {
                prNode = m_map[wPropId] as PropNumRecord13;
            }
            if (prNode != null)
            {
                // Here one record covers the whole amount: record 9 for an ID 8 request, or the
                // item's own record for other IDs.
                if (iPropNum > 0 && prNode.iNum >= iPropNum)
                {
                    prNode.iNum -= iPropNum;

                    prNode.iDifUseNum -= iPropNum;

                    if (wPropId == 8)
                        iReceivedRoseNum = iPropNum;

                    return prop_def.GS_PROP_SUCCESS;
                }
                else
                {
                    // 交换鲜花不足时，优先扣除有效期内的礼物扣除
                    if (wPropId == 8)
                    {
                        // In the mixed path all of record 9 is used and the rest comes from record
                        // 8. With 9 holding 3, 8 holding 10 and a request of 5, record 9 drops to
                        // 0, record 8 to 8, and iReceivedRoseNum is 3.
                        PropNumRecord13 prNodePrivate = m_map[wPropId] as PropNumRecord13;
                        if (prNodePrivate != null)
                        {
                            if (iPropNum > 0 && prNode.iNum + prNodePrivate.iNum >= iPropNum)
                            {
                                iReceivedRoseNum = prNode.iNum;
                                // This adds to any earlier pending use on item 9.
                                prNode.iDifUseNum -= prNode.iNum;
                                prNode.iNum = 0;

                                prNodePrivate.iNum -= iPropNum - iReceivedRoseNum;
                                prNodePrivate.iDifUseNum -= iPropNum - iReceivedRoseNum;

                                return prop_def.GS_PROP_SUCCESS;
                            }
                        }
                    }

                }
            }
            return prop_def.GS_PROP_USE_FAIL_NUM_L;
        }


        /// <summary>
        /// OLE Automation dates count in days, so dwValidTime times iPropNum is added as days. An
        /// expiry that has already passed restarts from now plus dDifTime: buying 2 with
        /// dwValidTime 7 at 45000.5 over an expiry of 0 gives 45014.5, while an unexpired 45010.0
        /// becomes 45024.0. A negative iPropNum shortens the expiry by the same rule, and a
        /// dwValidTime of 0 sets dExpireTime to 0 whatever it held.
        /// </summary>
        internal void CalcExpireTime(uint dwValidTime, int iPropNum, ref double dExpireTime, double dDifTime)
        {
            // dNowTime is read from the clock, so "now" here is the local time plus dDifTime.
            double dNowTime = DateTime.Now.ToLocalTime().ToOADate();
            double dValidTime = 0;

            if (dwValidTime != 0)
            {
                dValidTime = dwValidTime;
                dValidTime *= iPropNum;

                if (dNowTime + dDifTime > dExpireTime)
                {
                    dExpireTime = dNowTime + dDifTime + dValidTime;
                }
                else
                {
                    dExpireTime = dExpireTime + dValidTime;
                }
            }
            else
            {
                dExpireTime = 0;
            }
        }

        //购买
        internal byte BuyProp(ushort wPropId, short sPropNum, uint dwValidTime, double dDifTime)
        {
            // Widens the short count and delegates to the int overload.
            return BuyProp(wPropId, (int)sPropNum, dwValidTime, dDifTime);
        }

        /// <summary>
        /// Only positive amounts are accepted; anything else returns GS_PROP_FAIL_NUM_LE_ZERO
        /// without a lookup. Both branches add to iNum and iDifBuyNum and extend the expiry, so
        /// buying 3 with dwValidTime 30 on an expired record sets dExpireTime to now plus dDifTime
        /// plus 90.
        /// </summary>
        internal byte BuyProp(ushort wPropId, int iPropNum, uint dwValidTime, double dDifTime)
        {
            if (iPropNum > 0)
            {
                PropNumRecord13 prNode = m_map[wPropId] as PropNumRecord13;
                if (prNode != null)
                {
                    prNode.iNum += iPropNum;
                    prNode.iDifBuyNum += iPropNum;
                    CalcExpireTime(dwValidTime, iPropNum, ref prNode.dExpireTime, dDifTime);

                    return prop_def.GS_PROP_SUCCESS;
                }
                else
                {
                    PropNumRecord13 addNode = new PropNumRecord13();
                    addNode.iNum = iPropNum;
                    addNode.iDifBuyNum = iPropNum;
                    addNode.dExpireTime = 0.0;
                    CalcExpireTime(dwValidTime, iPropNum, ref addNode.dExpireTime, dDifTime);
                    addNode.iDifPresentNum = 0;
                    addNode.iDifUseNum = 0;
                    m_map[wPropId] = addNode;
                    return prop_def.GS_PROP_SUCCESS;
                }
            }
            return prop_def.GS_PROP_FAIL_NUM_LE_ZERO;
        }

        //转赠
        internal byte PresentProp(ushort wPropId, short sPropNum, uint dwValidTime, double dDifTime)
        {
            // Widens the short count and delegates to the int overload.
            return PresentProp(wPropId, (int)sPropNum, dwValidTime, dDifTime);
        }

        /// <summary>
        /// Follows the same flow as WinProp, with changes going into iDifPresentNum. A negative
        /// amount reduces iNum and fails with GS_PROP_PRESENT_FAIL_NUM_L if iNum would drop below
        /// 0.
        /// </summary>
        internal byte PresentProp(ushort wPropId, int iPropNum, uint dwValidTime, double dDifTime)
        {
            PropNumRecord13 prNode = m_map[wPropId] as PropNumRecord13;
            if (prNode != null)
            {
                if (iPropNum > 0)
                {
                    prNode.iNum += iPropNum;
                    prNode.iDifPresentNum += iPropNum;
                    CalcExpireTime(dwValidTime, iPropNum, ref prNode.dExpireTime, dDifTime);
                }
                else
                {
                    if (prNode.iNum + iPropNum >= 0)
                    {
                        prNode.iNum += iPropNum;
                        prNode.iDifPresentNum += iPropNum;
                        CalcExpireTime(dwValidTime, iPropNum, ref prNode.dExpireTime, dDifTime);
                    }
                    else
                        return prop_def.GS_PROP_PRESENT_FAIL_NUM_L;	// 失败
                }
            }
            else
            {
                if (iPropNum > 0)
                {
                    PropNumRecord13 addNode = new PropNumRecord13();
                    addNode.iNum = iPropNum;
                    addNode.dExpireTime = 0;
                    CalcExpireTime(dwValidTime, iPropNum, ref addNode.dExpireTime, dDifTime);
                    addNode.iDifBuyNum = 0;
                    addNode.iDifPresentNum = iPropNum;
                    addNode.iDifUseNum = 0;
                    m_map[wPropId] = addNode;
                }
                else
                {
                    return prop_def.GS_PROP_FAIL_NUM_LE_ZERO;
                }
            }
            return prop_def.GS_PROP_SUCCESS;
        }

        //是否有有效期属性
        internal bool IsExpireTimeProp(ushort wPropId)
        {
            // This new record is only a placeholder that GetPropNumStruct13 replaces with the
            // stored one. An unknown ID or a dExpireTime of 0 gives false.
            PropNumRecord13 propRecord = new PropNumRecord13();
            if (GetPropNumStruct13(wPropId, ref propRecord))
            {
                if (propRecord.dExpireTime > 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Stores the caller's object itself under the ID, replacing any existing entry, and always
        /// returns true.
        /// </summary>
        internal bool AddIt(ushort sPropID, ref PropNumRecord13 rec)
        {
            m_map[sPropID] = rec;

            return true;
        }

        /// <summary>
        /// Adds to subMap every record that has any nonzero delta, sharing the same objects, so
        /// clearing deltas through either map affects both. Entries already in subMap under the
        /// same ID are replaced, and its other entries are kept. Always returns true.
        /// </summary>
        internal bool GetChangedSubMap(ref CPropInfoMap subMap)
        {
            foreach (System.Collections.DictionaryEntry it in m_map)
            {
                ushort wPropId = (ushort)it.Key;
                object o = (object)it.Value;
                PropNumRecord13 pnSTemp = (PropNumRecord13)o;
                if (pnSTemp.iDifBuyNum != 0 || pnSTemp.iDifPresentNum != 0
                    || pnSTemp.iDifUseNum != 0 || pnSTemp.iDifBetNum != 0
                    || pnSTemp.iDifWinNum != 0 || pnSTemp.iDifRewardNum != 0)
                {
                    subMap.AddIt(wPropId, ref pnSTemp);
                }
            }

            return true;
        }

        /// <summary>
        /// Walks the whole table to find one ID, then applies the same delta test as
        /// GetChangedSubMap and adds at most one shared record.
        /// </summary>
        internal bool GetChangedSubMapByPropID(ushort wPropId, ref CPropInfoMap subMap)
        {
            foreach (System.Collections.DictionaryEntry it in m_map)
            {
                ushort wPropIdTemp = (ushort)it.Key;
                object o = (object)it.Value;
                PropNumRecord13 pnSTemp = (PropNumRecord13)o;
                if (wPropIdTemp == wPropId)
                {
                    if (pnSTemp.iDifBuyNum != 0 || pnSTemp.iDifPresentNum != 0
                        || pnSTemp.iDifUseNum != 0 || pnSTemp.iDifBetNum != 0
                        || pnSTemp.iDifWinNum != 0 || pnSTemp.iDifRewardNum != 0)
                    {
                        subMap.AddIt(wPropIdTemp, ref pnSTemp);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Starts a new walk over the records in hash order, not ID order, and must run before
        /// GetNextRec. The ref values are written only when a record exists.
        /// </summary>
        internal bool GetFirstRec(ref ushort wPropId, ref PropNumRecord13 pnS)
        {
            m_currentIt = m_map.GetEnumerator();
            m_currentIt.Reset();
            m_EnumFlag = m_currentIt.MoveNext();
            if (m_EnumFlag)
            {
                wPropId = (ushort)m_currentIt.Key;
                pnS = (PropNumRecord13)m_currentIt.Value;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns false once the walk has passed the last record.
        /// </summary>
        internal bool GetNextRec(ref ushort wPropId, ref PropNumRecord13 pnS)
        {
            m_EnumFlag = m_currentIt.MoveNext();
            if (m_EnumFlag)
            {
                wPropId = (ushort)m_currentIt.Key;
                pnS = (PropNumRecord13)m_currentIt.Value;
                return true;
            }
            return false;
        }

        internal bool hasExpireTimeProp()
        {
            return m_bHasExpireTimeProp;
        }

        /// <summary>
        /// The constructor also calls this. Records already handed out through GetPropNumStruct13
        /// or the walk remain usable objects but are no longer in the map.
        /// </summary>
        internal void Init()
        {
            m_bHasExpireTimeProp = false;
            m_map.Clear();
        }

        /// <summary>
        /// Zeroes all six deltas so that GetChangedSubMap no longer picks the record. With bAll the
        /// count and expiry are zeroed too, but the entry stays in the map, so GetPropNum then
        /// returns 0 and IsValid returns false. Returns false for an unknown ID.
        /// </summary>
        internal bool ClearPropChangeRecord(ushort wPropId, bool bAll)
        {
            PropNumRecord13 pr = m_map[wPropId] as PropNumRecord13;

            if (pr != null)
            {
                pr.iDifBuyNum = 0;
                pr.iDifPresentNum = 0;
                pr.iDifUseNum = 0;
                pr.iDifBetNum = 0;
                pr.iDifRewardNum = 0;
                pr.iDifWinNum = 0;

                if (bAll)
                {
                    pr.iNum = 0;
                    pr.dExpireTime = 0;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// A timed record is valid up to and including its expiry, whatever its count: an expiry of
        /// 45010.0 with now plus dDifTime at exactly 45010.0 is still valid. An untimed record
        /// needs a positive count, and an unknown ID gives false.
        /// </summary>
        internal bool IsValid(ushort wPropId, double dDifTime)
        {
            double dNowTime = 0;
            DateTime timeNow; ;
            timeNow = DateTime.Now;
            timeNow = timeNow.ToLocalTime();
            dNowTime = timeNow.ToOADate();
            PropNumRecord13 pr = m_map[wPropId] as PropNumRecord13;

            if (pr != null)
            {
                if (pr.dExpireTime > 0)
                {
                    // 有时间限制
                    if (dNowTime + dDifTime <= pr.dExpireTime)
                    {
                        return true;
                    }
                }
                else
                {
                    if (pr.iNum > 0)
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Runs the same test, but the caller's dwValidTime chooses between the clock and the
        /// count. With dwValidTime above 0, a record whose dExpireTime is 0 is invalid once now
        /// plus dDifTime is above 0.
        /// </summary>
        internal bool IsValid(ushort wPropId, double dDifTime, uint dwValidTime)
        {
            double dNowTime = 0;
            DateTime timeNow; ;
            timeNow = DateTime.Now;
            timeNow = timeNow.ToLocalTime();
            dNowTime = timeNow.ToOADate();
            PropNumRecord13 pr = m_map[wPropId] as PropNumRecord13;

            if (pr != null)
            {
                if (dwValidTime > 0)
                {
                    // 有时间限制
                    if (dNowTime + dDifTime <= pr.dExpireTime)
                    {
                        return true;
                    }
                }
                else
                {
                    if (pr.iNum > 0)
                        return true;
                }
            }

            return false;
        }

    }
}
