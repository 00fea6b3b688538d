/*
 * Tracks a use count, a comma-joined nick list and a tLast value for each user and item. Entries
 * sit in a Hashtable keyed by tagUserPropID, whose Equals and GetHashCode compare by value, so a
 * freshly built key finds an existing entry. Ban and LiftBan raise and lower the count for item
 * 300, and Get reads item 300 or 301. Del and DelPropsUseRecord remove entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;

namespace Eldeto.Common
{
    public class CPropUseMap
    {
        internal Hashtable m_map = new Hashtable();

        internal CPropUseMap()
        {
            m_map.Clear();
        }

        /// <summary>
        /// Replaces any existing entry for the pair, so count and nicks are overwritten, not added
        /// to, and tLast restarts at 0. Unlike Get, any item ID is accepted.
        /// </summary>
        internal bool Add(uint userID, uint propID, short num, string strNicks)
        {
            tagUserPropID tUserProp = new tagUserPropID();
            tUserProp.userID = userID;
            tUserProp.propID = propID;

            tagPropUseRecord tPropUseRecord = new tagPropUseRecord();
            tPropUseRecord.iUseNum = num;
            tPropUseRecord.nicks = strNicks;
            tPropUseRecord.tLast = 0;

            m_map[tUserProp] = tPropUseRecord;

            return true;
        }

        /// <summary>
        /// Adds num to the item 300 count, and appends the nick only if Contains does not find it.
        /// Contains is a substring test, so a nick that appears inside a longer listed nick is also
        /// skipped. Two calls by one nick and one by another, each with num 1, give a count of 3
        /// and two names joined by a comma.
        /// </summary>
        internal bool Ban(uint userID, short num, string strNicks)
        {
            tagUserPropID tUserProp = new tagUserPropID();
            tUserProp.userID = userID;
            tUserProp.propID = 300u;

            tagPropUseRecord tRecord = (tagPropUseRecord)(m_map[tUserProp]);
            if (tRecord != null)
            {
                tRecord.iUseNum += num;
                if (!tRecord.nicks.Contains(strNicks))
                {
                    if (tRecord.nicks.Length > 0)
                    {
                        tRecord.nicks += ",";
                    }
                    
                    // 同一天累加禁言次数，人员不累加
                    tRecord.nicks += strNicks;
                }
                
            }
            else
            {
                // A new record starts from num and this nick alone.
                tRecord = new tagPropUseRecord();
                tRecord.iUseNum = num;
                tRecord.nicks = strNicks;
            }
            
            // tLast is reset to 0 on every call, for a new or an existing record.
            tRecord.tLast = 0;

            m_map[tUserProp] = tRecord;

            return true;
        }

        /// <summary>
        /// When num is smaller than the count, it is subtracted: a count of 3 lifted by 1 leaves
        /// nowNum at 2. Otherwise the entry is removed and nowNum is 0, and a missing entry also
        /// gives 0. Always returns true.
        /// </summary>
        internal bool LiftBan(uint userID, short num, ref short nowNum)
        {
            tagUserPropID tUserProp = new tagUserPropID();
            tUserProp.userID = userID;
            tUserProp.propID = 300u;

            tagPropUseRecord tRecord = (tagPropUseRecord)(m_map[tUserProp]);
            if (tRecord != null)
            {
                if (tRecord.iUseNum > num)
                {
                    tRecord.iUseNum -= num;
                    nowNum = (short)tRecord.iUseNum;

                    return true;
                }
                else
                {
                    m_map.Remove(tUserProp);
                }
            }

            nowNum = 0;

            return true;
        }

        /// <summary>
        /// Accepts only IDs 300 and 301. The nicks come back cut to at most maxLen characters.
        /// </summary>
        internal bool Get(uint userID, uint propID, ref short num, ref Int64 tLast, ref string strNicks, int maxLen)
        {
            if (300u != propID
                && 301u != propID)
            {
                return false;
            }

            tagUserPropID tUserProp = new tagUserPropID();
            tUserProp.userID = userID;
            tUserProp.propID = propID;

            // A missing entry returns false and leaves num, tLast and strNicks unchanged.
            tagPropUseRecord tPropUseRecord = (tagPropUseRecord)(m_map[tUserProp]);
            if (tPropUseRecord != null)
            {
                num = (short)tPropUseRecord.iUseNum;
                tLast = tPropUseRecord.tLast;
                strNicks = tPropUseRecord.nicks.Length > maxLen ? tPropUseRecord.nicks.Substring(0, maxLen) : tPropUseRecord.nicks;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Removes both the item 300 entry and the item 301 entry for the user.
        /// </summary>
        internal bool Del(uint userID)
        {
            uint[] p = new uint[2];
            p[0] = 300u;
            p[1] = 301u;

            return DelPropsUseRecord(userID, ref p, 2);
        }

        /// <summary>
        /// Returns 0 for a missing entry. Any item ID is looked up, not only 300 and 301.
        /// </summary>
        internal int GetUseNum(uint userID, uint propID)
        {
            tagUserPropID tUserProp = new tagUserPropID();
            tUserProp.userID = userID;
            tUserProp.propID = propID;
            
            tagPropUseRecord tPropUseRecord = (tagPropUseRecord)(m_map[tUserProp]);
            if (tPropUseRecord != null)
            {
                return tPropUseRecord.iUseNum;
            }

            return 0;
        }

        /// <summary>
        /// Reuses one key object and changes propID before each lookup; this works because Remove
        /// does not keep the key. iCount must not exceed the array length, and IDs with no entry
        /// are skipped. Always returns true.
        /// </summary>
        internal bool DelPropsUseRecord(uint userID, ref uint[] PropIDs, int iCount)
        {
            tagUserPropID tUserProp = new tagUserPropID();
            tUserProp.userID = userID;
            tUserProp.propID = 0;

            tagPropUseRecord tPropUseRecord;
            
            for (int i = 0; i < iCount; i++)
            {
                tUserProp.propID = PropIDs[i];
                tPropUseRecord = (tagPropUseRecord)(m_map[tUserProp]);
                if (tPropUseRecord != null)
                {
                    m_map.Remove(tUserProp);
                }
            }

            return true;
        }
    }
}
