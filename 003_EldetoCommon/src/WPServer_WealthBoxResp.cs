/*
 * Decodes a 28-byte reply of a user id, a long ask id and four ints for category, award type,
 * amount and remaining wait. Two properties cast the codes to their enums.
 */
namespace Eldeto.Common
{
    public class WPServer_WealthBoxResp : BasePacker
    {
        new public const int _SIZE = 4 + 8 + 4 + 4 + 4 + 4;//CWPServer_GameEndResultMsg = 28

        public uint dwUserID;
        public long lAskID;
        public int iCategory;
        public int iPriseType;
        public int iPriseNum;
        public int iTimeRemain; //再次请求时间 0表示可以继续请求

        protected override void unpackMsgBody()
        {
            unpackField(ref dwUserID);
            unpackField(ref lAskID);
            unpackField(ref iCategory);
            unpackField(ref iPriseType);
            unpackField(ref iPriseNum);
            unpackField(ref iTimeRemain);
        }

        /// <summary>
        /// A plain cast, so a code with no matching enum member still comes through as its number.
        /// </summary>
        public EM_MONEY_TYPE PriseType { get { return (EM_MONEY_TYPE)iPriseType; } } // 0：游戏币 1：话费 2：宽带 3：游戏点 4：
        public PRISE_CATEGORY PriseCategory { get { return (PRISE_CATEGORY)iCategory; } }

        public override string ToString()
        {
            return string.Format("{0}: userId={1}, askId={2}, iCategory={3}({4}), iPriseType={5}({6}), iPrizeNum={7}, timeRemain={8}"
                , base.ToString(), dwUserID, lAskID, iCategory, PriseCategory, iPriseType, PriseType, iPriseNum, iTimeRemain);
        }
    }
}
