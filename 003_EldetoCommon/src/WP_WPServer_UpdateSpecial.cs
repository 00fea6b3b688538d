/*
 * Holds the same two fields as WP_WPServer_RespExtraInfo in the same order, the 64-bit honour
 * value and then the user id, so both bodies are 12 bytes.
 */
namespace Eldeto.Common
{
    public class WP_WPServer_UpdateSpecial : BasePacker
    {
        public const int _SIZE = 12;

        public long i64Honour;
        public uint userID;

        public WP_WPServer_UpdateSpecial()
        {
        }

        protected override void packMsgBody()
        {
            packField(i64Honour);
            packField(userID);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref i64Honour);
            unpackField(ref userID);
        }
    }
}
