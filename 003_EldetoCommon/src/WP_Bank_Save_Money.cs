/*
 * Holds the strongbox messages: a 4-byte deposit request and its 5-byte reply of amount and
 * result. There is also a 40-byte password change (old and new 20-byte passwords), its one-byte
 * result, and a one-byte disconnect reason. Each result class treats only 0 as success.
 */
namespace Eldeto.Common
{
    /// <summary>
    /// 请求存钱
    /// </summary>
    public class WP_Bank_Save_Money : BasePacker
    {
        public const int _SIZE = sizeof(int);

        public int iSaveValue;

        protected override void packMsgBody()
        {
            base.packField(this.iSaveValue);
        }
    }

    /// <summary>
    /// 存钱结果
    /// </summary>
    public class WP_Bank_SaveMoney_Result : BasePacker
    {
        public const int _SIZE = sizeof(int) + sizeof(byte);

        public int iSaveValue;		//存入金额
        public byte byResult;			//结果: 0成功, 非0失败

        protected override void unpackMsgBody()
        {
            this.unpackField(ref this.iSaveValue);
            this.unpackField(ref this.byResult);
        }

        public bool Success
        {
            get
            {
                return byResult == 0;
            }
        }
    }


    #region 2011.7.7修改了保险柜密码结构
    public class WP_Bank_ChgPsw : BasePacker
    {
        public const int _SIZE = sizeof(byte) * 20 * 2;

        public byte[] strOldPsw = new byte[20];
        public byte[] strNewPsw = new byte[20];

        protected override void packMsgBody()
        {
            packField(strOldPsw);
            packField(strNewPsw);
        }

    }


    /// <summary>
    /// 修改保险柜密码返回结果
    /// </summary>
    public class WP_Bank_ChgPsw_Result : BasePacker
    {
        public const int _SIZE = sizeof(byte) * 1;

        public byte byResult;		//结果: 0成功, 非0失败

        protected override void unpackMsgBody()
        {
            this.unpackField(ref this.byResult);
        }

        public bool Success
        {
            get
            {
                return byResult == 0;
            }
        }
    }

    /// <summary>
    /// 断线原因
    /// </summary>
    public class WP_Bank_Server_Cut : BasePacker
    {
        public const int _SIZE = sizeof(byte) * 1;


        /// <summary>
        /// The first two members take the implicit values 0 and 1, so the explicit 2 to 5 continue
        /// the sequence without a gap.
        /// </summary>
        public enum OP
        {
            EM_CUT_MAINSERVER, //与主服务器断开
            EM_CUT_GAMESERVER,//与游戏服务器断开
            // value not given by the code
            CUT_2 = 2,
            Bank_Cut = 3,
            SELF_BANK_CLOSE = 4,
            VioluenceUserAccounts = 5,
        }

        public byte byCutType;		//结果

        protected override void unpackMsgBody()
        {
            this.unpackField(ref this.byCutType);
        }
        /// <summary>
        /// Casts the raw byte with no range check, so an unlisted value such as 9 keeps its number.
        /// </summary>
        public OP CutType
        {
            get
            {
                return (OP)byCutType;
            }
        }
        /// <summary>
        /// For example, byCutType 3 prints "3(Bank_Cut)", while an unlisted 9 prints "9(9)" because
        /// the enum has no name for it.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}: {1}({2})", base.ToString(), byCutType, CutType);
        }
    }
    #endregion
}
