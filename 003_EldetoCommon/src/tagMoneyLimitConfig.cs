/*
 * Decodes a money and prop limit block, read in declared order. WPServer_Hall_PropertyEX reads it
 * nested in its own body, so this block's size counts toward that message's 113-byte fixed part.
 */
namespace Eldeto.Common
{
    public class tagMoneyLimitConfig : BasePacker
    {
        /// <summary>
        /// The sum of the ten reads below, in order: 48 bytes.
        /// </summary>
        new public const int _SIZE = 1 + 1 + 8 + 8 + 8 + 8 + 1 + 4 + 8 + 1;

        public byte bMoneyLimited;
        public byte bPropLimited;
        public long iMaxDaySilver;
        public long iMaxDayGold;
        public long iMaxDayPropPresent;
        public long iMaxDayPropReceive;

        public byte bExchangeGoldToSilver;
        public float fGoldExchangeRate;
        public long iMaxDayBeanExchange;
        public byte bBeanLimited;
        public override string ToString()
        {
            // Lists six fields and leaves out iMaxDayGold, bExchangeGoldToSilver,
            // fGoldExchangeRate and iMaxDayBeanExchange.
            return string.Format("MoneyLimitConfigMsg: {0}, {1}, {2}, {3},{4},{5}",bMoneyLimited,bPropLimited,iMaxDaySilver,iMaxDayPropPresent,iMaxDayPropReceive,bBeanLimited);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref bMoneyLimited);
            unpackField(ref bPropLimited);
            unpackField(ref iMaxDaySilver);
            unpackField(ref iMaxDayGold);
            unpackField(ref iMaxDayPropPresent);
            unpackField(ref iMaxDayPropReceive);
            unpackField(ref bExchangeGoldToSilver);
            unpackField(ref fGoldExchangeRate);
            unpackField(ref iMaxDayBeanExchange);
            unpackField(ref bBeanLimited);
        }
    }
}
