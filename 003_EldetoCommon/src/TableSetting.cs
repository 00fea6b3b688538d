/*
 * Describes one table level: its table count, service fee, sit-down and kick money limits, name,
 * base and range money, and the table ID range that SetAllTableLevel fills in. ToString lists all
 * twelve fields for logging.
 */
using System;

namespace Eldeto.Common
{
    public class TableSetting:IComparable
    {
        public Int16 sLevel = new Int16();
        public Int16 sTableNum = new Int16();
        public Int32 iServiceFee = new Int32();
        public Int32 iMinSitDownMoney = new Int32();
        public Int32 iMaxSitDownMoney = new Int32();
        public Int32 iKickMoney = new Int32();
        public Int32 iMaxBion = new Int32();
        public Int32 iMinTableId = new Int32();
        public Int32 iMaxTableId = new Int32();
        public string strName;
        public int iRangeMoney = new int();
        public int iBaseMoney = new int();


        /// <summary>
        /// Orders by sLevel, which lets List.Sort arrange settings by level. The cast throws
        /// InvalidCastException for an object of any other type.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.sLevel.CompareTo(((TableSetting)obj).sLevel);
        }

        public override string ToString()
        {
            return string.Format("SLevel: {0}, STableNum: {1}, IServiceFee: {2}, IMinSitDownMoney: {3}, IMaxSitDownMoney: {4}, IKickMoney: {5}, IMaxBion: {6}, IMinTableId: {7}, IMaxTableId: {8}, StrName: {9}, IRangeMoney: {10}, IBaseMoney: {11}", sLevel, sTableNum, iServiceFee, iMinSitDownMoney, iMaxSitDownMoney, iKickMoney, iMaxBion, iMinTableId, iMaxTableId, strName, iRangeMoney, iBaseMoney);
        }
    };
}
