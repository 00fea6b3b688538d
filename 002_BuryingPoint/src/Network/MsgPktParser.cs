/*
 * Decodes a received packet in place: XORs the bytes after the four-byte header with a fixed key,
 * copies them into a new array and passes that array to the packet's front object to parse.
 */
using System;
using BuryingPoint.Network.Protocol;

namespace BuryingPoint.Network
{
    public static class MsgPktParser
    {
        public static int Parse(byte[] memblock, MsgPBCom pkt)
        {
            var front = pkt.Front();
            for (var i = 4; i < pkt.MsgLength; ++i) //与系统自动创建的包头128对应
                memblock[i] = (byte) (memblock[i] ^ 0x7B); //CRYPT_KEY
            var proto = new byte[pkt.MsgLength - 4];
            Buffer.BlockCopy(memblock, 4, proto, 0, proto.Length);
            return front.ParsePB(proto);
        }
    }
}
