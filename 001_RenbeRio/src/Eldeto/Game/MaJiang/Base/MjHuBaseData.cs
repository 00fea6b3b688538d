/*
 * Holds one win record and converts it to and from a fixed six-byte array. Pull writes the array
 * and Push reads it back, so the two must keep the same layout. The static ToString joins a whole
 * array of records for logging.
 */
using System;
using System.Text;

namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 一次胡牌：胡牌的座位、胡的牌、番数。字节形式为座位、牌、番数(4 字节)。
    /// </summary>
    public class MjHuBaseData
    {
        /// <summary>
        /// One byte for the seat, one for the card and four for the fan count from BitConverter.
        /// </summary>
        private const int SIZE = 6;

        private SitDirection m_Idx;
        private MjUICardType m_Card;
        private int m_Fan;

        public SitDirection Idx
        {
            get { return m_Idx; }
            set { m_Idx = value; }
        }

        public MjUICardType Card
        {
            get { return m_Card; }
            set { m_Card = value; }
        }

        public int Fan
        {
            get { return m_Fan; }
            set { m_Fan = value; }
        }

        public byte[] Pull()
        {
            byte[] data = new byte[SIZE];
            data[0] = (byte)m_Idx;
            data[1] = (byte)m_Card;
            // BitConverter uses the machine byte order, so on a little-endian machine a Fan of 3
            // fills bytes 2 to 5 with 03 00 00 00, and Push reads it back in the same order.
            Array.Copy(BitConverter.GetBytes(m_Fan), 0, data, 2, 4);
            return data;
        }

        /// <summary>
        /// 不足六个字节（含 null）时保持原值。
        /// </summary>
        public void Push(byte[] data)
        {
            if (data == null || data.Length < SIZE)
            {
                return;
            }
            m_Idx = (SitDirection)data[0];
            m_Card = (MjUICardType)data[1];
            m_Fan = BitConverter.ToInt32(data, 2);
        }

        public override string ToString()
        {
            return string.Format("[Idx={0}, Card={1}, Fan={2}]", m_Idx, MaJiangPai.Convert(m_Card), m_Fan);
        }

        /// <summary>
        /// Returns "null" for a null array and "[]" for an empty one. Elements are joined by ", ",
        /// and a null element adds nothing between its separators.
        /// </summary>
        public static string ToString(MjHuBaseData[] list)
        {
            if (list == null)
            {
                return "null";
            }
            StringBuilder sb = new StringBuilder("[");
            for (int i = 0; i < list.Length; i++)
            {
                if (i > 0)
                {
                    sb.Append(", ");
                }
                sb.Append(list[i]);
            }
            sb.Append("]");
            return sb.ToString();
        }
    }
}
