/*
 * Extends MsgUnknownPacker with the packing hooks and the factories that turn raw bytes into
 * message objects. packBegin resets m_offset, so each pack writes from the start and subclasses
 * then add fields in packMsgBody. CreateObject(Type, ...) sizes the read from the type's _SIZE
 * constant through Utils.SizeOfStruct. It limits that size to the bytes left after offset and to
 * 1024, then creates the instance and calls Unpack. The array overloads of unpackField forward to
 * inherited two-argument versions, passing false.
 */
using BuryingPoint.Core;
using System;
using System.Linq;

namespace BuryingPoint.Network
{
	/// <summary>
    /// Packer.m_buf需要预先分配内存,用以解包操作
    /// </summary>
    class Packer :MsgUnknownPacker
    {
        #region 生成-相关

        protected override void packBegin()
        {
            m_offset = 0;
        }

        protected override void packEnd()
        {

        }

        #endregion

        #region 解析-相关

        protected override void unpackBegin()
        {
        }

        #region 解包2
        /// <summary>
        /// 按照offset位置解包并返回解包数据大小
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="ary"></param>
        /// <returns></returns>
        protected new int unpackField<T>(T[] ary)
        {
            return unpackField(ary, false);
        }
        protected void unpackField(byte[] ary)
        {
            unpackField(ary, false);
        }

        protected new void unpackField(sbyte[] ary)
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

        #endregion
        /// <summary>
        /// 返回数据类型的byte长度
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        private int sizeOf<T>()
        {
            return Utils.sizeOf<T>();
        }
        /// <summary>
        /// 指定数据类型为tp的字节数据大小
        /// </summary>
        /// <param name="tp"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        private ValueType valueOf(Type tp, out int len)
        {
            len = 0;
            //目前处理的数据类型相对较少，故使用下列方法获取数据类型对应的字节大小，
            //缺点在于兼容性不好
            //优点在于方法要比反射要快
            if (tp.Namespace.Contains("System"))
            {
                switch (tp.Name)
                {
                    case "bool":
                    case "Char":
                    case "Byte":
                    case "SByte":
                    case "Boolean":
                        {
                            len = 1;
                            break;
                        }
                    case "Int16":
                    case "UInt16":
                        {
                            len = 2;
                            break;
                        }
                    case "Int32":
                    case "UInt32":
                        {
                            len = 4;
                            break;
                        }
                    default:
                        {
                            len = 1;
                            break;
                        }
                }
            }

            // The len bytes at m_offset are added together, not shifted, so bytes 0x01, 0x02 read
            // as Int16 give 3. m_offset is not advanced.
            int val = 0;
            for (int i = 0; i < len; ++i)
            {
                val += m_buf[m_offset + i];
            }

            return (ValueType)val;

        }

        #endregion
        /// <summary>
        /// 将数据转数转换为消息对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="data"></param>
        /// <param name="dataLen"></param>
        /// <returns></returns>
        internal static T CreateObject<T>(byte[] data, int dataLen = 0)
        {
            T obj;
            // T must have a constructor taking (byte[], int). A dataLen of 0 means the whole
            // array, so a 20-byte array with dataLen 0 passes 20.
            obj = (T)Activator.CreateInstance(typeof(T), new Object[] { data, dataLen == 0 ?  data.Length : dataLen});
            return obj;
        }
        /// <summary>
        /// 返回指定类型的指定字节数组中的对象
        /// </summary>
        /// <param name="data"></param>
        /// <param name="tp"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        internal static object CreateObject (Type tp, byte[] data , int offset=0)
        {
            // For a reply with _SIZE 1020 and a 1500-byte array at offset 100, dlen goes 1400,
            // then 1020, and stays under the 1024 cap. A 500-byte array at offset 0 gives 500.
            int size = Utils.SizeOfStruct(tp);
            int dlen = data.Length - offset;
            dlen = dlen > size ? size : dlen;
            if (dlen > CONSTANT.MAX_MSG_LEN) dlen = CONSTANT.MAX_MSG_LEN;

            object obj = null;
            try
            {
                // tp needs a parameterless constructor and must be a Packer.
                obj = Activator.CreateInstance(tp);
                ((Packer)obj).Unpack(data, dlen, offset);
            }
            catch (Exception e)
            {
                // Failures are logged, not thrown. The result is null if creation failed, or a
                // partly filled instance if Unpack failed.
                Common.Log.Exception("CreateObject(exception) ==> {0}", e, obj);
            }
            return obj;
        }

        /// <summary>
        /// 消息体，解包时预先分配内存，否则将导致空数组
        /// 提前预留1024长度
        /// </summary>
        protected byte[] m_buf = new byte[1024];
    }
}
