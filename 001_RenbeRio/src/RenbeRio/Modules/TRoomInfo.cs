/*
 * Describes one room entry: a rule id as a raw int, a field type, a speed condition, an entry
 * score and a list of feature values. Display names for the level and the rule are derived on each
 * read from FieldType and iType. Static helpers convert between those enums and ints, and ToString
 * formats everything for logs.
 */
using RenbeRio.Modules;
using Eldeto.Common;
using System;
using System.Collections.Generic;

namespace RenbeRio.Modules
{
    public class TRoomInfo
    {
        /// <summary>
        /// Raw rule id; the Type and TypeName properties are derived from it.
        /// </summary>
        public int iType;
        public int GameId;
        /** 服务器ID */
        public UInt16 ServerId { get; set; }
        /** 房间名 */
        public String RoomName { get; set; }
        /** 规则类型 */
        public EM_MONEY_TYPE MoneyType { get; set; }
        /// <summary>
        /// 房间等级
        /// </summary>
        public EM_FIELD_TYPE FieldType { get; set; }
        /// <summary>
        /// 等级名
        /// </summary>
        public String LevelName
        {
            // Field types not listed yield an empty name.
            get
            {
                String sLevel = string.Empty;
                switch (FieldType)
                {
                    // 平民场
                    case EM_FIELD_TYPE.FT_CIVILIAN:
                        sLevel = "平民场";
                        break;
                    case EM_FIELD_TYPE.FT_LAND:
                        sLevel = "地主场";
                        break;
                    case EM_FIELD_TYPE.FT_RHR:
                        sLevel = "富豪场";
                        break;
                    case EM_FIELD_TYPE.FT_NOBLE:
                        sLevel = "贵族场";
                        break;
                }

                return sLevel;
            }
        }
        /// <summary>
        /// 极速类型
        /// 1.抢庄
        /// 2.换牌
        /// 3.加牌
        /// </summary>
        public int condition = -1;   
        /// <summary>
        /// 玩法类型
        /// 斗地主极速3人：抢庄，换牌，加牌
        /// 斗地主极速4人：抢庄换牌，加注
        /// 保皇牛牛：多倍：4倍  8倍  12倍
        /// 无花亮倍牛牛：倍子从门槛  2倍开始  8倍结束
        /// </summary>
        public EM_NNRuleID Type
        {
            get
            {
               // A plain cast, so any int passes through, including values with no named enum
               // member.
               return IntToType(iType);
            }
           
        }
        /// <summary>
        /// Stored separately: it is not derived from iType, and TypeName does not read it.
        /// </summary>
        public EM_NNRuleID RuleType { get; set; }
        /// <summary>
        /// 玩法类型名
        /// </summary>
        public String TypeName
        {
            get
            {
                String sType = string.Empty;
                // Rule ids not listed yield an empty name.
                switch (Type)
                {
                    #region 斗地主
                    case EM_NNRuleID.QiangZhuang:
                        sType = "抢庄";
                        break;
                    case EM_NNRuleID.HuanYiZhang:
                        sType = "换一张";
                        break;
                    case EM_NNRuleID.FengKuangJiaZhu:
                        sType = "加注";
                        break;
                    #endregion
                    case EM_NNRuleID.DuoBeiQiangZhuang:
                        sType = "多倍抢庄";
                        break;
                }

                return sType;
            }
        }
        /// <summary>
        /// 入场条件
        /// </summary>
        public int baseScore = 0;
        /** 特征数组集，数量由Feature_size 确定 */
        public List<int> recommend = new List<int>();


        public static EM_NNRuleID IntToType(int itype)
        {
            EM_NNRuleID type = EM_NNRuleID.QiangZhuang;
            // No range check is made: 99 returns (EM_NNRuleID)99, and the QiangZhuang default is
            // always replaced.
            type = (EM_NNRuleID)itype;
            return type;
        }
        /// <summary>
        /// Reverse of IntToType; LevelToInt does the same for field types.
        /// </summary>
        public static int TypeToInt(EM_NNRuleID type)
        {
            int itype = 0;
            itype = (int)type;
            return itype;
        }

        public static EM_FIELD_TYPE IntToLevel(int ilevel)
        {
            EM_FIELD_TYPE level = EM_FIELD_TYPE.FT_LAND;

            // The same plain cast as IntToType; the FT_LAND default is always replaced.
            level = (EM_FIELD_TYPE)ilevel;
            return level;
        }
        public static int LevelToInt(EM_FIELD_TYPE level)
        {
            int ilevel = 0;
            ilevel = (int)level;
            return ilevel;
        }

        public override String ToString()
        {
            // Builds the feature list as text. For [3,5] the loop gives "[3,5,", Trim drops the
            // trailing comma and the result is "[3,5]"; an empty list gives "[]".
            String strCommRule = "[";
            foreach (int i in recommend)
            {
                strCommRule += i + ",";
            }
            strCommRule = strCommRule.Trim(',');
            strCommRule += "]";
            // The iLevel label prints the FieldType enum name, not its number.
            return String.Format("TRoomInfo:iType={0},iLevel={1},condition={2},baseScore={3},recommend={4},TypeName={5},LevelName={6}",
                iType,
                FieldType,
                condition, baseScore, strCommRule,
                TypeName, LevelName
                );
        }
    }
}
