/*
 * Packs seven fields: a user id, a 16-bit game id, a count, an EM_MONEY_TYPE, two cost integers
 * and an EM_SUPPLEMENT. The enums are packed directly, and unpacking reads the same seven fields
 * in the same order.
 */
namespace Eldeto.Common
{
    public class WPServer2_SuppleMentEXReq : BasePacker
    {
        /// <summary>
        /// 26 = 4 (userId) + 2 (gameId) + 4 (num) + 4 (moneyType) + 4 (costSubType) + 4 (costNum) +
        /// 4 (supplementType). The total counts each of the two enums as four bytes.
        /// </summary>
        public const int _SIZE = 26;

        public int userId;
        public ushort gameId;
        public int num;
        /// <summary>
        /// The two enum fields sit at different offsets, after num and at the very end. Moving
        /// either one shifts the fields around it.
        /// </summary>
        public EM_MONEY_TYPE moneyType;
        public int costSubType;
        public int costNum;
        public EM_SUPPLEMENT supplementType;

        public WPServer2_SuppleMentEXReq()
        {
        }

        public WPServer2_SuppleMentEXReq(int userId, ushort gameId, int num, EM_MONEY_TYPE moneyType, int costSubType, int costNum, EM_SUPPLEMENT supplementType)
        {
            this.userId = userId;
            this.gameId = gameId;
            this.num = num;
            this.moneyType = moneyType;
            this.costSubType = costSubType;
            this.costNum = costNum;
            this.supplementType = supplementType;
        }

        protected override void packMsgBody()
        {
            packField(userId);
            packField(gameId);
            packField(num);
            packField(moneyType);
            packField(costSubType);
            packField(costNum);
            packField(supplementType);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref userId);
            unpackField(ref gameId);
            unpackField(ref num);
            unpackField(ref moneyType);
            unpackField(ref costSubType);
            unpackField(ref costNum);
            unpackField(ref supplementType);
        }
    }
}
