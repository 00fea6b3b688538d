/*
 * Decodes a message header from the four bytes at offset, which must all lie within data.
 */
namespace Eldeto.Common
{
    /// <summary>
    /// 4 字节消息头: 长度(含头, 低15位), 主消息号(高6位), 子消息号
    /// </summary>
    public class MsgHead
    {
        public const int _SIZE = 4;

        public int size;
        public byte idMain;
        public byte idSub;
        public byte flags;

        public MsgHead(byte[] data, int offset)
        {
            size = data[offset] | ((data[offset + 1] & 0x7F) << 8);
            idMain = (byte)(data[offset + 2] >> 2);
            // 0C 80 4A 05 gives size 12, main 18, flags 2 and sub 5.
            flags = (byte)(data[offset + 2] & 0x03);
            idSub = data[offset + 3];
        }

        public override string ToString()
        {
            return string.Format("size={0}, ({1},{2}), flags={3}", size, idMain, idSub, flags);
        }
    }
}
