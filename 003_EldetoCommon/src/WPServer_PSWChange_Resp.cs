/*
 * Reply of an unsigned user id and an int flag, 4 + 4 = 8 bytes, read in that order by
 * unpackMsgBody.
 */
namespace Eldeto.Common
{
    public class WPServer_PSWChange_Resp : BasePacker
    {
        public const int _SIZE = 8;

        public uint iUserID;
        public int isChanged;

        public WPServer_PSWChange_Resp()
        {
        }

        protected override void packMsgBody()
        {
            packField(iUserID);
            packField(isChanged);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref iUserID);
            unpackField(ref isChanged);
        }
    }
}
