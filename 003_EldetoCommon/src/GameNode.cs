/*
 * Holds one game entry decoded from a fixed 91-byte record. It can be filled two ways: the
 * byte-array constructor walks a local offset through the buffer, and unpackMsgBody reads the same
 * fields in the same order through the base packer. The field widths 1+2+2+1+2+15+1+1+2+64 add up
 * to 91, so both paths must stay in step with _SIZE. The two name properties decode their fixed
 * byte buffers to strings on every read. ToString prints every field except bSize on its own line.
 */
using System;

namespace Eldeto.Common
{
    /// <summary>
    /// 游戏节点
    /// </summary>
    public class GameNode : BasePacker
    {
        public const int _SIZE = 91;

        public byte bSize;
        public UInt16 DirID;
        public UInt16 wParent;
        public Byte urlID;
        public UInt16 gameID;
        public byte[] strClassName = new byte[15];
        public byte byTypeID;
        public byte byOrderID;
        public UInt16 wReserved;
        public byte[] strName = new byte[64];

        public GameNode() { }
        /// <summary>
        /// The read order here must match unpackMsgBody exactly, or the two decoders disagree on
        /// every field after the first difference.
        /// </summary>
        public GameNode(byte[] data)
        {
            int ptr = 0;
            bSize = unpackByte(data, ref ptr);
            DirID = (ushort) unpackShort(data, ref ptr);
            wParent = (ushort) unpackShort(data, ref ptr);
            urlID = unpackByte(data, ref ptr);
            gameID = (ushort)unpackShort(data, ref ptr);
            // strClassName keeps its fixed 15-byte size, and GameEName decodes it only when read.
            unpackByteAry(data, strClassName, 15, ref ptr);
            byTypeID = unpackByte(data, ref ptr);
            byOrderID = unpackByte(data, ref ptr);
            wReserved = (ushort) unpackShort(data, ref ptr);
            unpackByteAry(data, strName, 64, ref ptr);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref bSize);
            unpackField(ref DirID);
            unpackField(ref wParent);
            unpackField(ref urlID);
            unpackField(ref gameID);
            unpackField(strClassName);
            unpackField(ref byTypeID);
            unpackField(ref byOrderID);
            unpackField(ref wReserved);
            unpackField(strName);
        }

        public string GameEName
        {
            get
            {
                return Utils.Utf8BytesToUtf8String(strClassName);
            }
        }

        public string GameCName
        {
            get
            {
                return Utils.Utf8BytesToUtf8String(strName);
            }
        }

        public override string ToString()
        {
            // {4} is Environment.NewLine and comes before each field, so every value starts a new
            // line.
            return string.Format(
                "{4}    wDirID = {0}{4}  wParent = {1}{4}   urlID = {2}{4} GameID = {3}{4}   EGameName = {5}{4} typeID = {6}{4} orderID={7}{4} reserved={8}{4}  CGameName={9}{4}"
                , DirID, wParent, urlID, gameID, Environment.NewLine, GameEName, byTypeID, byOrderID, wReserved, GameCName
                );
        }
    }
}
