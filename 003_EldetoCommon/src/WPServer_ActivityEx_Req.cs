/*
 * Builds an activity request whose 57-byte body is userId (4 bytes), gameId (2), verion (2) and a
 * 49-byte UTF-8 channel buffer. The channel property converts between string and buffer in both
 * directions.
 */
namespace Eldeto.Common
{
    public class WPServer_ActivityEx_Req : BasePacker
    {
        public const int _SIZE = 57;

        public int userId;
        public ushort gameId;
        public ushort verion;
        private byte[] _channel = new byte[49];

        public WPServer_ActivityEx_Req()
        {
        }

        public WPServer_ActivityEx_Req(int userId, ushort gameId, ushort verion, string channel)
        {
            this.userId = userId;
            this.gameId = gameId;
            this.verion = verion;
            this.channel = channel;
        }

        public string channel
        {
            get { return Utils.Utf8BytesToUtf8String(_channel); }
            set
            {
                // Clearing first drops bytes left by a longer earlier value. At most 48 bytes are
                // then copied, so the last byte stays zero: a 60-byte channel keeps its first 48
                // bytes, and null is stored as an empty buffer.
                System.Array.Clear(_channel, 0, _channel.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _channel, data.Length < _channel.Length - 1 ? data.Length : _channel.Length - 1);
            }
        }

        protected override void packMsgBody()
        {
            packField(userId);
            packField(gameId);
            packField(verion);
            packField(_channel);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref userId);
            unpackField(ref gameId);
            unpackField(ref verion);
            unpackField(_channel);
        }
    }
}
