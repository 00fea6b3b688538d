/*
 * Decodes a hall property block: a 1000-byte body whose first 113 bytes are fixed fields, read one
 * after another by unpackMsgBody, including a nested 48-byte tagMoneyLimitConfig. Three leading
 * values are private and reached only through converting properties; the rest are public fields.
 * strProperty is sized for the remaining 887 bytes.
 */
namespace Eldeto.Common
{
    public class WPServer_Hall_PropertyEX : BasePacker
    {
        new public const int _SIZE = 1000;
        /// <summary>
        /// Byte total of every field unpacked below, from iPrepareTimeOut through
        /// bWirelessQuickPlayFlag; _SIZE minus this gives the length of strProperty.
        /// </summary>
        const int LEN_FIXED = 113;

        int iPrepareTimeOut;
        /// <summary>
        /// Narrows the four-byte value to short, so values above 32767 wrap, e.g. 40000 reads as
        /// -25536.
        /// </summary>
        public short PrepareTimeOut { get { return (short)iPrepareTimeOut; } }

        byte bPopMatchMsg;
        public bool IsPopMatchMsg { get { return bPopMatchMsg != 0; } }

        /// <summary>
        /// Still unpacked so that later fields keep their offsets, although GameFee does not read
        /// it.
        /// </summary>
        int iGameFee;
        public int GameFee { get { return 0; } }     //not in use

        public override string ToString()
        {
            return string.Format("{0}: PrepareTimeout={1}, IsPopMatchMsg={2}, GameFee={3}",base.ToString(),PrepareTimeOut,IsPopMatchMsg,GameFee);
        }

        public int iLen;
        public byte byLowQueneUsersLimit;
        public ushort wDBPort;
        public tagMoneyLimitConfig moneyLimitConfig = new tagMoneyLimitConfig();

        public byte bCurrencyLimited;
        public byte byTreeFlag;
        public byte bLoadApexCount;
        public int iMaxAllowApexCount;
        public short sMaxDayRunawayCount;
        public short sMaxDayTrustCount;
        public byte bGameRewardEnabled;
        public long iMaxDayBeanWin;
        public byte bGameMoneyLimited;
        public byte bExchangeGoldIngotsInPlaying;
        public byte bJettonBankUpgraded;
        public int iMaxRoundLose;
        public byte bShowMatchBackGround;
        public short sVer;
        public byte bShowRankButton;
        public int iMatchCoinExchangeUnit;
        public float fMatchCoinExchangeRate;
        public int iMinPhoneTicketTableLevel;
        public int iLimitMobileBind;
        public byte bStaticMobileUserInfo;
        public byte bWirelessQuickPlayFlag;

        /// <summary>
        /// The order must match the wire exactly, because each unpackField call reads the next
        /// bytes in sequence; moving or dropping a read shifts every later field.
        /// </summary>
        protected override void unpackMsgBody()
        {
            unpackField(ref iPrepareTimeOut);
            unpackField(ref bPopMatchMsg);
            unpackField(ref iGameFee);
            unpackField(ref iLen);
            unpackField(ref byLowQueneUsersLimit);
            unpackField(ref wDBPort);
            // The nested config takes 48 bytes here, its own _SIZE.
            unpackField(ref moneyLimitConfig);
            unpackField(ref bCurrencyLimited);
            unpackField(ref byTreeFlag);
            unpackField(ref bLoadApexCount);
            unpackField(ref iMaxAllowApexCount);
            unpackField(ref sMaxDayRunawayCount);
            unpackField(ref sMaxDayTrustCount);
            unpackField(ref bGameRewardEnabled);
            unpackField(ref iMaxDayBeanWin);
            unpackField(ref bGameMoneyLimited);
            unpackField(ref bExchangeGoldIngotsInPlaying);
            unpackField(ref bJettonBankUpgraded);
            unpackField(ref iMaxRoundLose);
            unpackField(ref bShowMatchBackGround);
            unpackField(ref sVer);
            unpackField(ref bShowRankButton);
            unpackField(ref iMatchCoinExchangeUnit);
            unpackField(ref fMatchCoinExchangeRate);
            unpackField(ref iMinPhoneTicketTableLevel);
            unpackField(ref iLimitMobileBind);
            unpackField(ref bStaticMobileUserInfo);
            unpackField(ref bWirelessQuickPlayFlag);
        }

        /// <summary>
        /// 1000 - 113 = 887 bytes, the part of the body after the fixed fields.
        /// </summary>
        private byte[] strProperty = new byte[1000 - 113];
    }
}
