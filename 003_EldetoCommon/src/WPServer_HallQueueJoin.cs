/*
 * Holds the queue-join request, the join or leave result, and the two one-byte table-confirmation
 * messages. The join request is 6 bytes: a byte, an int minimum amount and a reason byte. The
 * result message reads one byte, and Result maps it onto RES, folding any value outside the known
 * range into Unknow.
 */
namespace Eldeto.Common
{
    /// <summary>
    /// 申请加入匹配队列
    /// </summary>
	public class WPServer_HallQueueJoin : BasePacker
    {
        public const int _SIZE = 1 + 4 + 1;
		public byte				bIsQuene;           //可空
        public int				iMinMoney;			//申请最小资金,申请上桌时空缺   
		public byte				byReason;			// 申请原因:REQ_QUENE_JOIN或REQ_SEAT_JOIN	
        protected override void packMsgBody()
        {
            packField(bIsQuene);
            packField(iMinMoney);
            packField(byReason);
        }

    }

    public class WPServer_HallQueueJoinResult : BasePacker
    {
        public const int _SIZE = 1;
        /// <summary>
        /// Values 1 to 8 are contiguous, which the range test in Result relies on. Adding a code
        /// above 8 also means widening that test.
        /// </summary>
        public enum RES
        {
            eRes_SuccessIn      =   1,    // 成功加入队列
            eRes_AlreadyIn      =   2,    // 已经在队列中
            eRes_CanNotQuit     =   3,    // 不能退出
            eRes_SuccessQuit    =   4,    // 成功退出
            eRes_SuccessQuit_Seat=  5,    // 上桌退出
            eRes_SuccessQuit_Arrange=6,   // 排桌成功退出
            eRes_SuccessQuit_TimeOut=7,   // 超时取消
			eRes_Success_QueuingConfirm=8, // 等待用户确定
            Unknow              =   10,   // 未知的返回值
        }

        public byte byResult;   // 排队结果

        /// <summary>
        /// For example, byResult 3 returns eRes_CanNotQuit, while 0, 9 and 10 all return Unknow,
        /// since 10 also lies outside the 1 to 8 test.
        /// </summary>
        public RES Result
        {
            get 
            {
                if (byResult >= (int)RES.eRes_SuccessIn && byResult <= (int)RES.eRes_Success_QueuingConfirm)
                {
                    return (RES)byResult;
                }
                return RES.Unknow;
            }
        }

        protected override void unpackMsgBody()
        {
            base.unpackField(ref this.byResult);
        }

        public override string ToString()
        {
            return string.Format("{0}, Result: {1},", base.ToString(), Result);
        }
    }

    /// <summary>
    /// 排队桌子确认
    /// </summary>
    public class WPServer_HallQueue_ConfirmReq : BasePacker
    {
        public const int _SIZE = 1;

        /// <summary>
        /// 是否确定
        /// </summary>
        public byte bAgree;

        protected override void packMsgBody()
        {
            packField(this.bAgree);
        }

        protected override void unpackMsgBody()
        {
            base.unpackField(ref this.bAgree);
        }
    }

    /// <summary>
    /// Has the same one-byte layout as the request above, and this class both packs and unpacks
    /// bAgree.
    /// </summary>
    public class WPServer_HallQueue_Confirm : BasePacker
    {
        public const int _SIZE = 1;

        /// <summary>
        /// 可进入桌子
        /// </summary>
        public byte bAgree;


        protected override void unpackMsgBody()
        {
            base.unpackField(ref this.bAgree);
        }

        protected override void packMsgBody()
        {
            base.packField(this.bAgree);
        }
    }
}
