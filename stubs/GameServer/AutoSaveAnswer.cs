// Stand-in for the game's hall server: the auto-save reply, given the packing side the client
// never needs.
using Eldeto.Common;

namespace GameServer
{
    class AutoSaveAnswer : WPServer_AutoSave_Resp
    {
        private readonly byte[] mResultInfo = new byte[128];

        public AutoSaveAnswer(bool success, uint userId, uint flag, bool autoSaveBank, bool autoSaveWallet, string info = "")
        {
            bSuccess = (byte)(success ? 1 : 0);
            dwUserId = userId;
            dwFlag = flag;
            bAutoSaveBank = (byte)(autoSaveBank ? 1 : 0);
            bAutoSaveWallet = (byte)(autoSaveWallet ? 1 : 0);
            Utils.Utf8StringToUtf8Bytes(info).CopyTo(mResultInfo, 0);
        }

        protected override void packMsgBody()
        {
            packField(bSuccess);
            packField(dwFlag);
            packField(dwUserId);
            packField(bAutoSaveBank);
            packField(bAutoSaveWallet);
            packField(mResultInfo);
        }
    }
}
