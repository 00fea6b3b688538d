// Stand-in for the game's hall server: the bind-mobile reply (check code sent, phone bound),
// given the packing side the client never needs.
using Eldeto.Common;

namespace GameServer
{
    class BindMobileAnswer : WPServer_Bind_Mobile_Resp
    {
        public BindMobileAnswer(bool success, uint userId, byte op, bool bound, string oldMobile, string mobile, string info)
        {
            bSuccess = (byte)(success ? 1 : 0);
            dwUserId = userId;
            byOP = op;
            bIsBound = (byte)(bound ? 1 : 0);
            Utils.Utf8StringToUtf8Bytes(oldMobile).CopyTo(strOldMobile, 0);
            Utils.Utf8StringToUtf8Bytes(mobile).CopyTo(strMobile, 0);
            Utils.Utf8StringToUtf8Bytes(info).CopyTo(szResultInfo, 0);
        }

        protected override void packMsgBody()
        {
            packField(bSuccess);
            packField(dwUserId);
            packField(byOP);
            packField(bIsBound);
            packField(strOldMobile);
            packField(strMobile);
            packField(szResultInfo);
        }
    }
}
