/*
 * Gift request with two ids, two 49-byte UTF-8 string fields and two user data ints, packed and
 * unpacked in one fixed order.
 */
namespace Eldeto.Common
{
    public class WPServer2_GiftReq : BasePacker
    {
        /// <summary>
        /// 114 = gameId 4 + userId 4 + token 49 + channel 49 + userData0 4 + userData1 4.
        /// </summary>
        public const int _SIZE = 114;

        public int gameId;
        public uint userId;
        private byte[] _token = new byte[49];
        private byte[] _channel = new byte[49];
        public int userData0;
        public int userData1;

        public WPServer2_GiftReq()
        {
        }

        public WPServer2_GiftReq(int gameId, uint userId, string token, string channel, int userData0, int userData1)
        {
            this.gameId = gameId;
            this.userId = userId;
            // Uses the property setters, so their truncation and zero padding also apply to
            // constructor input.
            this.token = token;
            this.channel = channel;
            this.userData0 = userData0;
            this.userData1 = userData1;
        }

        public string token
        {
            get { return Utils.Utf8BytesToUtf8String(_token); }
            set
            {
                // Cleared first so that a shorter value leaves no old bytes. At most 48 bytes are
                // copied, so byte 49 stays zero; a 60-byte token keeps its first 48 bytes.
                System.Array.Clear(_token, 0, _token.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _token, data.Length < _token.Length - 1 ? data.Length : _token.Length - 1);
            }
        }

        public string channel
        {
            get { return Utils.Utf8BytesToUtf8String(_channel); }
            set
            {
                System.Array.Clear(_channel, 0, _channel.Length);
                byte[] data = Utils.Utf8StringToUtf8Bytes(value ?? "");
                System.Array.Copy(data, _channel, data.Length < _channel.Length - 1 ? data.Length : _channel.Length - 1);
            }
        }

        protected override void packMsgBody()
        {
            packField(gameId);
            packField(userId);
            packField(_token);
            packField(_channel);
            packField(userData0);
            packField(userData1);
        }

        /// <summary>
        /// Reads by position, in the same order as packMsgBody.
        /// </summary>
        protected override void unpackMsgBody()
        {
            unpackField(ref gameId);
            unpackField(ref userId);
            unpackField(_token);
            unpackField(_channel);
            unpackField(ref userData0);
            unpackField(ref userData1);
        }
    }
}
