/*
 * Answers questions about a server node from the bits of its ushort flag: score bit 1, money bit
 * 2, common match bit 4, coin bits 512 and 1024, and match-mode bit 32768. Some properties combine
 * bits: jetton and gold rooms both need the money bit, split by bit 1024. GetMoneyType picks one
 * money kind by checking bits in a fixed priority order.
 */
namespace Eldeto.Common
{
    public class ServerNodeFlag
    {
        /// <summary>
        /// 重要！！！注意位 1 和 0 均标志积分，用于区分两库
        /// </summary>
        public ushort wFlagId;
        public ServerNodeFlag(ushort flag)
        {
            wFlagId = flag;
        }

        //比赛模式标志
        public bool isJJRoom
        {
            get { return (wFlagId & 32768) != 0; }
        }

        ///积分类型
        public bool isScoreRoom
        {
            get { return (wFlagId & 1) != 0; }
        }

        //比赛类型
        public bool isMatchRoom
        {
            get { return isJJRoom || isCommonMatchRoom; }
        }

        public bool isCommonMatchRoom
        {
            get { return (wFlagId & 4) != 0; }
        }

        //点数类型
        /// <summary>
        /// 点数类型(1点=2钱，1钱=5分=0.05元)
        /// </summary>
        public bool isJettonRoom
        {
            // Needs both bit 1024 and the money bit 2; bit 1024 alone gives false.
            get { return (wFlagId & 1024) != 0 && isMoneyRoom; }
        }

        /// <summary>
        /// 游币类型
        /// </summary>
        public bool isGoldRoom
        {
            // Money bit set with bit 1024 clear; a flag of 2 is a gold room here while
            // GetMoneyType gives EMoneySilver.
            get { return isMoneyRoom && (wFlagId & 1024) == 0; }
        }

        public bool isMoneyRoom
        {
            get { return (wFlagId & 2) != 0; }
        }

        public EMoneyType MoneyType
        {
            get { return GetMoneyType(wFlagId); }
        }

        public EMoneyType GetMoneyType(ushort flag)
        {
            // Checked in order 1, 512, 1024, then silver, so the first match wins: flag 3 gives
            // EMoneyScore, and 1026 gives EMoneyCoin.
            if ((flag & 1) != 0)
            {
                return EMoneyType.EMoneyScore;
            }
            if ((flag & 512) != 0)
            {
                return EMoneyType.EMoneyGoldCoin;
            }
            if ((flag & 1024) != 0)
            {
                return EMoneyType.EMoneyCoin;
            }
            // Silver only when bit 2 is set and bits 4, 512 and 1024 are clear; flag 6 falls
            // through to EMoneyNone.
            if ((flag & 2) != 0
                && (flag & 4) == 0
                && (flag & 512) == 0
                && (flag & 1024) == 0)
            {
                return EMoneyType.EMoneySilver;
            }

            return EMoneyType.EMoneyNone;
        }
    }
}
