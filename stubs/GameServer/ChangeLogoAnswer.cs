// Stand-in for the game's hall server: the head or frame change reply, given the packing side the
// client never needs.
using Eldeto.Common;

namespace GameServer
{
    class ChangeLogoAnswer : WPServer_ChangeLogo_Resp
    {
        public ChangeLogoAnswer(bool success, short logo, short logoFrame)
        {
            iResult = success ? 1 : 0;
            iLogo = logo;
            iLogoFrame = logoFrame;
        }

        protected override void packMsgBody()
        {
            packField(iResult);
            packField(iLogo);
            packField(iLogoFrame);
        }
    }
}
