namespace Eldeto.Common
{
    /// <summary>
    /// 账目变动通知: 用户、变动类别、货币类型与变动后的数额
    /// </summary>
    public class WPServer_Update_Tally : BasePacker
    {
        public const int _SIZE = 4 + 1 + 4 + 8;

        public int iUserID;
        public EM_MAIN_TYPE MainType;
        public EM_MONEY_TYPE MoneyType;
        public long i64ResultNum;

        public WPServer_Update_Tally()
        {
        }

        protected override void packMsgBody()
        {
            packField(iUserID);
            packField(MainType);
            packField(MoneyType);
            packField(i64ResultNum);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref iUserID);
            unpackField(ref MainType);
            unpackField(ref MoneyType);
            unpackField(ref i64ResultNum);
        }

        public override string ToString()
        {
            return string.Format("{0}: user={1}, main={2}, money={3}, result={4}", base.ToString(), iUserID, MainType, MoneyType, i64ResultNum);
        }
    }
}
