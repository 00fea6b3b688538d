/*
 * Holds one item's catalogue data: kind, prices, validity, exchange rate and fixed-size byte
 * buffers for name and description.
 */
namespace Eldeto.Common
{
    class GamePropInfoRecord
    {
        internal const int PROP_NAME_LEN = 32;
        internal const int PROP_DESCRIPTION_LEN = 128;

        internal ushort wKindId; // 0：通用道具，其他值：游戏类型专用道具（与游戏类型ID对应）
        internal int iPrice;
        internal int iVipPrice;
        internal uint dwValidTime; // 单位：天
        /// <summary>
        /// Returns true exactly when wKindId is nonzero.
        /// </summary>
        private bool IsPublicProp()
        {
            if (wKindId > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        internal float fExchangeRate;

        internal byte[] strPropName = new byte[PROP_NAME_LEN];
        internal byte[] strDescription = new byte[PROP_DESCRIPTION_LEN];
    }
}
