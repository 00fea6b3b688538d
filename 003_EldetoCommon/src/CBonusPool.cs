/*
 * Tracks a bonus pool's balance and the net change not yet acknowledged, kept in m_iDifBonus.
 * PushBonus adds funds under an optional cap and rollback rule, and PopBonus pays out at most a
 * set fraction of the balance. Both return 0 and change nothing while the state is zero. Each
 * balance change they make is copied into m_iDifBonus, which OnRespBPUpdate reduces by the amount
 * the caller reports as handled. SetMaxBonusRate accepts only rates strictly between 0 and 1, but
 * SetBonusPool stores whatever rate it is given.
 */
using System;

namespace Eldeto.Common
{
    public class CBonusPool
    {
        public Int64 m_iTotalAmount;
        public uint m_dwState;
        /// <summary>
        /// Cap on the balance used by PushBonus; 0 means no cap.
        /// </summary>
        public Int64 m_iMaxTotalAmount;
        /// <summary>
        /// 0 turns rollback off; otherwise, a push that leaves the balance above this value also
        /// takes m_iPerRollbackValue off.
        /// </summary>
        public Int64 m_iBeginRollbackTotal;
        public Int64 m_iPerRollbackValue;
        /// <summary>
        /// Fraction of the current balance that a single PopBonus may pay out; it stays 0 until
        /// set, and at 0 every payout is 0.
        /// </summary>
        public float m_fMaxBonusRate;
        public int m_iBonusPoolID;
        public float m_fRecallRate;
        public int m_iCommitTime;
        /// <summary>
        /// Net balance change since the last acknowledgement; it can be negative after payouts or
        /// after a push that pulls the balance down to the cap.
        /// </summary>
        public Int64 m_iDifBonus;

        public Int64 GetTotal()
        {
            return m_iTotalAmount;
        }
        public void SetTotal(Int64 iTotal)
        {
            this.m_iTotalAmount = iTotal;
        }
        public void SetState(uint dwState)
        {
            this.m_dwState = dwState;
        }
        public uint GetState()
        {
            return this.m_dwState;
        }
        /// <summary>
        /// Returns the amount actually added. Example: cap 1000, balance 900, push 300 gives 100
        /// added and a balance of 1000. With a rollback start of 800 and a step of 50, the balance
        /// then drops to 950 and the call returns 50.
        /// </summary>
        public Int64 PushBonus(HallLogic.UserData user, Int64 iBonus)
        {
            if (!IsEnabled())
            {
                return 0;
            }
            Int64 iBonusTemp = iBonus;
            if (m_iMaxTotalAmount != 0 && m_iTotalAmount + iBonus > m_iMaxTotalAmount)
            {
                if (m_iMaxTotalAmount > m_iTotalAmount)
                {
                    iBonusTemp = m_iMaxTotalAmount - m_iTotalAmount;
                    m_iDifBonus += iBonusTemp;
                }
                else
                {
                    iBonusTemp = 0;
                    // Here the cap minus the balance is zero or negative, so the pending change
                    // records the drop down to the cap.
                    m_iDifBonus += m_iMaxTotalAmount - m_iTotalAmount;
                }
                // If the pool was already at or over the cap, it is set to the cap and nothing is
                // reported as added.
                m_iTotalAmount = m_iMaxTotalAmount;
            }
            else
            {
                m_iDifBonus += iBonus;
                m_iTotalAmount += iBonus;
            }
            // The rollback is applied at most once per push, however far the balance is over the
            // threshold. The returned amount drops by the same step, so it goes negative when less
            // than the step was added.
            if (m_iBeginRollbackTotal != 0 && m_iTotalAmount > m_iBeginRollbackTotal)
            {
                m_iDifBonus -= m_iPerRollbackValue;
                iBonusTemp -= m_iPerRollbackValue;
                m_iTotalAmount -= m_iPerRollbackValue;
            }
            iBonus = iBonusTemp;
            return iBonus;
        }
        public Int64 PopBonus(HallLogic.UserData user, Int64 iBonus)
        {
            if (!IsEnabled())
            {
                return 0;
            }
            // The product is truncated toward zero. Example: balance 1000 at rate 0.1 allows 100,
            // so a request for 150 pays 100.
            Int64 iMaxBonus = (Int64)((float)m_iTotalAmount * m_fMaxBonusRate);
            if (iMaxBonus < iBonus)
            {
                iBonus = iMaxBonus;
            }
            m_iDifBonus -= iBonus;
            m_iTotalAmount -= iBonus;
            return iBonus;
        }

        public Int64 GetMaxTotal()
        {
            return m_iMaxTotalAmount;
        }
        public void SetMaxTotal(Int64 iMax)
        {
            this.m_iMaxTotalAmount = iMax;
        }
        public void SetBeginRollbackTotal(Int64 iBegin)
        {
            this.m_iBeginRollbackTotal = iBegin;
        }
        public void SetPerRollbackValue(Int64 iValue)
        {
            this.m_iPerRollbackValue = iValue;
        }
        public void SetMaxBonusRate(float fRate)
        {
            // Values of 0, 1 and anything outside that range are ignored, and the previous rate is
            // kept.
            if (fRate > 0 && fRate < 1)
            {
                this.m_fMaxBonusRate = fRate;
            }
        }
        public bool IsEnabled()
        {
            return m_dwState != 0;
        }
        public void SetBonusPool(Int64 iTotalAmount, uint dwState, Int64 iMaxTotalAmount, Int64 iBeginRollbackTotal, Int64 iPerRollbackValue, float fMaxBonusRate)
        {
            this.m_iTotalAmount = iTotalAmount;
            this.m_dwState = dwState;
            this.m_iMaxTotalAmount = iMaxTotalAmount;
            this.m_iBeginRollbackTotal = iBeginRollbackTotal;
            this.m_iPerRollbackValue = iPerRollbackValue;
            this.m_fMaxBonusRate = fMaxBonusRate;
        }
        public Int64 GetBeginRollbackTotal()
        {
            return this.m_iBeginRollbackTotal;
        }
        public Int64 GetPerRollbackValue()
        {
            return this.m_iPerRollbackValue;
        }
        public float GetMaxBonusRate()
        {
            return this.m_fMaxBonusRate;
        }
        //设置奖池ＩＤ
        public void SetPoolID(int id)
        {
            m_iBonusPoolID = id;
        }
        //获取奖池ＩＤ
        public int GetPoolID()
        {
            return m_iBonusPoolID;
        }
        //设置奖池回吐比例
        public void SetRecallRate(float fRate)
        {
            m_fRecallRate = fRate;
        }

        //获取奖池回吐比例
        public float GetRecallRate()
        {
            return (m_fRecallRate);
        }
        //设置奖池同步秒数
        public void SetCommitTime(int iSeconds)
        {
            m_iCommitTime = iSeconds;
        }
        //获取奖池同步秒数
        public int GetCommitTime()
        {
            return (m_iCommitTime);
        }
        //奖金池变化值
        public Int64 GetDifBonus()
        {
            return (m_iDifBonus);
        }
        //Hall通知已上传奖池改变值
        public void OnRespBPUpdate(Int64 iDifValue)
        {
            // Subtracts only the acknowledged part, so pushes or pops made after the report stay
            // pending.
            m_iDifBonus -= iDifValue;
        }
    };
}
