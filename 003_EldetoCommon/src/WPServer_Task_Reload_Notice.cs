/*
 * Reads a task reload notice of two ushorts, game ID then wUserData, 4 bytes in all, and prints
 * both in ToString.
 */
namespace Eldeto.Common
{
    public class WPServer_Task_Reload_Notice : BasePacker
	{
		public const int _SIZE = sizeof(ushort) * 2;

         public ushort wGameID;			            // 游戏ID
         public ushort wUserData;                   // 自定义给客户端GS定义的通讯唯一编号

        protected override void unpackMsgBody()
        {
            base.unpackField(ref wGameID);
            base.unpackField(ref wUserData);
        }

        public override string ToString()
        {
            return string.Format("{0}: gameId={1}, userData={2}", base.ToString(), wGameID, wUserData);
        }
	}
}
