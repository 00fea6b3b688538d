/*
 * Sends a withdrawal of an int amount with a 20-byte bank password, 24 bytes in all. It then reads
 * the 5-byte reply of the amount and a result byte, where only 0 means success.
 */
namespace Eldeto.Common
{
    public class WP_Bank_Draw_Money : BasePacker
    {
        public const int _SIZE = sizeof(int) + sizeof(byte) * 20;

        public int iDrawValue;
        public byte[] strBankPassword = new byte[20];

        protected override void packMsgBody()
        {
            this.packField(this.iDrawValue);
            this.packField(this.strBankPassword);
        }
    }

    public class WP_Bank_Draw_Money_Res : BasePacker
    {
        public const int _SIZE = sizeof(int) + sizeof(byte);

        public int iDrawValue;

        public byte byResult;

        protected override void unpackMsgBody()
        {
            this.unpackField(ref this.iDrawValue);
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
}
