/*
 * Message whose 1024-byte buff is turned into a T on demand, using T's constructor that takes a
 * byte array and a length.
 */
using System;

namespace Eldeto.Common
{
    /// <summary>
    /// 带可变长单元数据的消息: buff 中的数据按 T(byte[], int) 构造为 UnitData
    /// </summary>
    public class VarUnitDataContainer<T> : BasePacker where T : ISelfSize
    {
        public new const int _SIZE = 1024;

        public byte[] buff = new byte[1024];

        public T UnitData
        {
            // Builds a new T by reflection on every read, passing the whole buffer and 1024; a T
            // without that constructor fails here at run time.
            get { return (T)Activator.CreateInstance(typeof(T), new object[] { buff, buff.Length }); }
        }

        public virtual int GetSize()
        {
            return UnitData.GetSize();
        }
    }
}
