/*
 * Reads a run of back-to-back items of one type from a byte block: Utils.BytesToStruct builds each
 * item at the current offset, and the offset then moves on by the size Utils.SizeOfStruct reports
 * for that item.
 */
using System.Collections.Generic;

namespace Eldeto.Common
{
    /// <summary>
    /// 从数据块中连续解出条目
    /// </summary>
    public static class ItemsHelper
    {
        /// <summary>
        /// 解出 n 个条目，每个条目占 SizeOfStruct(条目) 字节
        /// </summary>
        public static List<T> GetItems<T>(byte[] data, int n)
        {
            return GetItemsWithCntVar<T>(n, data, data == null ? 0 : data.Length);
        }

        /// <summary>
        /// 解出 n 个条目(条目可变长)，不超出 maxLen 字节
        /// </summary>
        public static List<T> GetItemsWithCntVar<T>(int n, byte[] data, int maxLen)
        {
            List<T> items = new List<T>();
            if (data == null)
            {
                return items;
            }
            // A maxLen beyond the data is cut down to its length; only each item's start is
            // compared with end, and how far it reads is left to Utils.BytesToStruct.
            int end = maxLen < data.Length ? maxLen : data.Length;
            int offset = 0;
            for (int i = 0; i < n && offset < end; i++)
            {
                object item = Utils.BytesToStruct(data, typeof(T), offset);
                if (item == null)
                {
                    break;
                }
                items.Add((T)item);
                int size = Utils.SizeOfStruct(item);
                // A size of 0 or less would never move offset, so the loop stops here instead of
                // building the same item again.
                if (size <= 0)
                {
                    break;
                }
                offset += size;
            }
            return items;
        }
    }
}
