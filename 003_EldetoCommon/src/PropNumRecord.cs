/*
 * Defines two per-item count records: PropNumRecord with short fields, which GetPropNumStruct
 * fills, and PropNumRecord13, which CPropInfoMap stores and changes.
 */
namespace Eldeto.Common
{
    class PropNumRecord
    {
            // 当前数目
        internal short sNum;
        internal double dExpireTime;
            // 以下为差异属性，不存盘
        internal short sDifBuyNum;
        internal short sDifPresentNum;
        internal short sDifUseNum;

        internal PropNumRecord()
        {
            sNum = 0;
            dExpireTime = 0d;
            sDifBuyNum = 0;
            sDifPresentNum = 0;
            sDifUseNum = 0;
        }
    }
    /// <summary>
    /// Keeps PropNumRecord's fields as int and adds bet, win and reward deltas. The deltas are
    /// signed, and use and bet are recorded as negative amounts.
    /// </summary>
    class PropNumRecord13
    {
        // 当前数目
        internal int iNum;
        internal double dExpireTime;
        // 以下为差异属性，不存盘
        internal int iDifBuyNum;
        internal int iDifPresentNum;
        internal int iDifUseNum;
        internal int iDifBetNum;
        internal int iDifWinNum;
        internal int iDifRewardNum;

        internal PropNumRecord13()
        {
            iNum = 0;
            dExpireTime = 0d;
            iDifBuyNum = 0;
            iDifPresentNum = 0;
            iDifUseNum = 0;
            iDifBetNum = 0;
            iDifWinNum = 0;
            iDifRewardNum = 0;
        }
    }
}
