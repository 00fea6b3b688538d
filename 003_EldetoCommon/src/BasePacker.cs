/*
 * Base class for the binary protocol messages: it extends MsgUnknownPacker and adds little-endian
 * helpers that read or write ints, shorts and byte runs in a caller's byte array, moving a ref
 * cursor forward. A subclass overrides packMsgBody and/or unpackMsgBody to list its fields in wire
 * order, and Pack, through ToBytes, drives packBegin, the body and packEnd. Some subclasses
 * override ToBytes instead and build the buffer by hand with packInt/packShort. The two static
 * CreateObject methods build instances by reflection, either through IPackMsgBody.Unpack or
 * through a (byte[], int) constructor.
 */
using System;

namespace Eldeto.Common
{
    /// <summary>
    /// 协议打包基本类。
    /// </summary>
    public abstract class BasePacker : MsgUnknownPacker,
                                      IBuryingPointResult
    {
        /// <summary>
        /// Hides the inherited _SIZE; each subclass declares its own with new, and which one is
        /// seen depends on the static type used.
        /// </summary>
        public new const int _SIZE = 4;


        /// <summary>
        /// Forwards with the flag false; of the overloads here, only the short[] one below lets the
        /// caller choose and defaults it to true.
        /// </summary>
        protected int unpackField<T>(T[] ary)
        {
            return unpackField(ary, false);
        }

        protected void unpackField(byte[] ary)
        {
            unpackField(ary, false);
        }

        protected void unpackField(sbyte[] ary)
        {
            unpackField(ary, false);
        }

        protected void unpackField(int[] ary)
        {
            unpackField(ary, false);
        }

        protected void unpackField(uint[] ary)
        {
            unpackField(ary, false);
        }

        /// <summary>
        /// 为防止数据包错乱至反序列化异常，特此加上
        /// ! 默认为客户端消息
        /// </summary>
        public BasePacker()
        {
            // The constructor taking data does not run this line, so only packers built with no
            // arguments get am set here.
            am = new Pub.CMsgIds(18, 250, false, 0u);
        }

        protected override void packBegin()
        {
            // Resets the write cursor so that every Pack writes from offset 0 and does not append
            // after an earlier Pack of the same object.
            m_offset = 0;
        }

        protected override void packEnd()
        {
        }

        protected override void unpackBegin()
        {
        }

        /// <summary>
        /// 打包消息体
        /// </summary>
        protected override void packMsgBody()
        {
            // Logs and writes no body, so any message that sends fields must override this.
            Debugger.Log("ERROR: Default packMsgBody for \"{0}\".", GetType());
        }

        /// <summary>
        /// 解包消息体
        /// </summary>
        protected override void unpackMsgBody()
        {
            Debugger.Log("ERROR: Default UNpackMsgBody for \"{0}\".", GetType());
        }

        /// <summary>
        /// 打包数据
        /// </summary>
        public virtual byte[] ToBytes()
        {
            // Subclasses that override this with a hand-built buffer skip packBegin, packMsgBody
            // and packEnd entirely.
            return Pack();
        }

        protected void unpackField(short[] ary, bool unpackLen = true)
        {
            base.unpackField(ary, unpackLen);
        }

        /// <summary>
        /// 根据数据生成指定类型对象，若类型参数不支持反序列化则返回null.
        /// </summary>
        /// <param name="tp"></param>
        /// <param name="data"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        internal static object CreateObject(Type tp, byte[] data, int offset = 0)
        {
            // The length used is the smallest of the struct size, the bytes left after offset, and
            // 1024; e.g. a 20-byte struct, 50 bytes of data and offset 10 give min(20, 40) = 20.
            int structLen = Utils.SizeOfStruct(tp);
            int dataSzNe = data.Length - offset;
            dataSzNe = dataSzNe > structLen ? structLen : dataSzNe;
            if (dataSzNe > 1024)
            {
                dataSzNe = 1024;
                Debugger.LogTimeWar("Struct sizeof(\"{0}\") > {1} !");
            }
            object ret = null;
            try
            {
                // Needs a public parameterless constructor; any exception, including one from
                // Unpack, is logged and whatever ret holds is returned: null if construction
                // failed, otherwise the instance as Unpack left it.
                ret = Activator.CreateInstance(tp);
                (ret as Pub.IPackMsgBody).Unpack(data, dataSzNe, offset);
            }
            catch (Exception e)
            {
                Debugger.LogTimeException("CreateObject(exception) ==> {0}", e, ret);
            }
            return ret;
        }

        public BasePacker(byte[] data)
        {
            // Runs before any derived constructor body, so values assigned later in that body
            // overwrite the unpacked ones.
            Unpack(data, 0, 0);
        }

        /// <summary>
        /// T must have a public constructor taking (byte[], int), or CreateInstance throws; dataLen
        /// 0 means the whole array, e.g. 30 bytes of data give 30.
        /// </summary>
        internal static T CreateObject<T>(byte[] data, int dataLen = 0)
        {
            //唉，强除了，不让写成：typeof(T).FullName，不给这么来。
            T instance = (T)Activator.CreateInstance(typeof(T),
                                                    new object[] { data, dataLen == 0 ? data.Length : dataLen });
            return instance;
        }

        // 获取二进制数据的时候，只怕把字符串也会看成二进制，
        // 有可能含有不可见字符，这时候要提供字符串的长度，来只取那么多数据。
        protected void unpackByteAry(byte[] data, byte[] field, int size, ref int index)
        {
            // field must hold at least size bytes; the cursor moves past the copied run so the
            // next read starts after it.
            Utils.ArrayCopy(data, index, field, 0, size);
            index += size;
        }

        protected void packByteAry(byte[] data, byte[] field, int size, ref int index)
        {
            Utils.ArrayCopy(field, 0, data, index, size);
            index += size;
        }

        protected byte unpackByte(byte[] data, ref int index)
        {
            // Post-increment returns the byte at the current position and then moves the cursor by
            // one.
            return data[index++];
        }

        /// <summary>
        /// 采用小端
        /// </summary>
        /// <param name="data"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        protected int unpackInt(byte[] data, ref int index)
        {
            // Lowest byte first: bytes 01 02 00 00 give 0x0201 = 513, and a top byte of 0x80 or
            // more gives a negative result.
            int hd = 0;
            hd += data[index++];
            hd += data[index++] << 8;
            hd += data[index++] << 16;
            hd += data[index++] << 24;
            return hd;
        }

        /// <summary>
        /// 两个字节转为一个short，小端
        /// </summary>
        /// <param name="data"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        protected short unpackShort(byte[] data, ref int index)
        {
            // The sum is truncated to 16 bits, so bytes FF FF give 65535 and then -1.
            int hd = 0;
            hd += data[index++];
            hd += data[index++] << 8;
            return (short)hd;
        }

        /// <summary>
        /// 两个字节转为一个short，小端
        /// </summary>
        /// <param name="data"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public static short UnpackShort(byte[] data, ref int index)
        {
            // Static copy of unpackShort, for callers that have no packer instance.
            int hd = 0;
            hd += data[index++];
            hd += data[index++] << 8;
            return (short)hd;
        }

        /// <summary>
        /// Same decoding as unpackInt; the value is both stored in result and returned.
        /// </summary>
        protected int unpackInt(byte[] data, ref int index, out int result)
        {
            result = 0;
            result += data[index++];
            result += data[index++] << 8;
            result += data[index++] << 16;
            result += data[index++] << 24;
            return result;
        }

        protected short unpack(byte[] data, ref int index, out short result)
        {
            result = 0;
            // Each addend is cast to short, so a high byte of 0x80 or more makes the result
            // negative.
            result += (short)data[index++];
            result += (short)(data[index++] << 8);
            return result;
        }

        /// <summary>
        /// 按小端方式打包
        /// </summary>
        /// <param name="data"></param>
        /// <param name="v"></param>
        /// <param name="index"></param>
        protected void packInt(byte[] data, int v, ref int index)
        {
            // Writes the low byte first: 0x12345678 becomes 78 56 34 12; data needs 4 free bytes
            // at index.
            data[index++] = (byte)(v & 0xff);        //lo 
            data[index++] = (byte)((v >> 8) & 0xff);     //low
            data[index++] = (byte)((v >> 16) & 0xff);     //low
            data[index++] = (byte)((v >> 24) & 0xff);	    //hi
        }

        /// <summary>
        /// 按小端方式打包
        /// </summary>
        /// <param name="data"></param>
        /// <param name="v"></param>
        /// <param name="index"></param>
        protected void packShort(byte[] data, int v, ref int index)
        {
            // Only the low 16 bits of v are written: 0x12345 becomes 45 23.
            data[index++] = (byte)(v & 0xff);        //lo 
            data[index++] = (byte)((v >> 8) & 0xff);     //low
        }

        public override string ToString()
        {
            return base.ToString();
        }

        #region IBuryingPointResult impl

        public virtual string GetBuryingPointResult()
        {
            // Default result code for IBuryingPointResult; subclasses may override it.
            return "0";
        }

        public virtual string GetBuryingPointInfo()
        {
            return "";
        }
        #endregion

        /// <summary>
        /// 读取一字节长度及其后的数据
        /// </summary>
        public static void UnpackLenAndData(byte[] data, ref int offset, ref byte fieldLen, ref byte[] field)
        {
            // The one-byte prefix limits the field to 255 bytes; a new array is allocated on each
            // call.
            fieldLen = data[offset++];
            field = new byte[fieldLen];
            Utils.ArrayCopy(data, offset, field, 0, fieldLen);
            offset += fieldLen;
        }

        /// <summary>
        /// 读取两字节长度(小端)及其后的数据
        /// </summary>
        public static void UnpackLenAndData(byte[] data, ref int offset, ref ushort fieldLen, ref byte[] field)
        {
            // C# evaluates operands left to right, so the first byte read is the low byte: 05 01
            // gives a length of 0x0105 = 261.
            fieldLen = (ushort)(data[offset++] + (data[offset++] << 8));
            field = new byte[fieldLen];
            Utils.ArrayCopy(data, offset, field, 0, fieldLen);
            offset += fieldLen;
        }

        /// <summary>
        /// 读取两字节长度(小端)及其后的int数组(小端)
        /// </summary>
        public static void UnpackLenAndData(byte[] data, ref int offset, ref ushort fieldLen, ref int[] field)
        {
            // fieldLen counts ints, not bytes; each element is 4 little-endian bytes.
            fieldLen = (ushort)(data[offset++] + (data[offset++] << 8));
            field = new int[fieldLen];
            for (int i = 0; i < fieldLen; ++i)
            {
                int pos = offset + 4 * i;
                field[i] = data[pos] | data[pos + 1] << 8 | data[pos + 2] << 16 | data[pos + 3] << 24;
            }
            // The cursor moves once after the loop: a count of 2 skips 8 bytes.
            offset += fieldLen * 4;
        }
    }
}
