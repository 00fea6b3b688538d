/*
 * Fixed 14-byte record: an int f1 stored big-endian, followed by 10 raw bytes f2. ToBytes writes
 * that layout, and the byte[] constructor and ToObject read it back. The int byte order is the
 * reverse of BasePacker's little-endian helpers.
 */
using System;
using System.Collections.Generic;

namespace Eldeto.Common
{
    /// <summary>
    /// 自定义结构体，主要用于二进制。
    /// OK
    /// </summary>
    public class MyStruct : BasePacker
    {
        /// <summary>
        /// 4 bytes for f1 plus 10 for f2.
        /// </summary>
        public new const int _SIZE = 4 + 10;

        public int f1;
        public byte[] f2;

        public MyStruct(int vf1, byte[] vf2)
        {
            f1 = vf1;

            f2 = new byte[10];
            // vf2 longer than 10 bytes makes CopyTo throw; a shorter one leaves the remaining
            // bytes zero.
            vf2.CopyTo(f2, 0);
        }

        /// <summary>
        /// 打包数据
        /// </summary>
        public override byte[] ToBytes()
        {
            byte[] data = new byte[_SIZE];
            // High byte first: f1 = 0x01020304 becomes 01 02 03 04.
            data[0] = (byte)((f1 >> 24) & 0xff);
            data[1] = (byte)((f1 >> 16) & 0xff);
            data[2] = (byte)((f1 >> 8) & 0xff);
            data[3] = (byte)((f1) & 0xff);
            for (int i = 0; i < 10; ++i)
            {
                data[4 + i] = f2[i];
            }
            return data;
        }

        public MyStruct(byte[] data)
        {
            // data must hold at least 14 bytes.
            f1 = data[0] << 24 | data[1] << 16 | data[2] << 8 | data[3];
            f2 = new byte[10];
            for (int i = 0; i < 10; ++i)
            {
                f2[i] = data[4 + i];
            }
        }

        /// <summary>
        /// 构造对象
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static object ToObject(byte[] data)
        {
            int f1 = data[0] << 24 | data[1] << 16 | data[2] << 8 | data[3];//注意这种打包法的陷阱，单个int 指针data 以其为单位增加，去取一个int值的时候可就出错了; 另外注意比较大小方式的区别
            byte[] f2 = new byte[10];
            for (int i = 0; i < 10; ++i)
            {
                f2[i] = data[4 + i];
            }
            // Reflection picks the (int, byte[]) constructor, which copies f2 again into a new
            // 10-byte array.
            object o = Activator.CreateInstance(typeof(MyStruct), new object[] { f1, f2 });
            return o;
        }
    }
}
