/*
 * Keeps one meld as three raw bytes and writes or reads them through PackUtility in a fixed order;
 * the properties only cast between those bytes and the enums.
 */
using Eldeto.Game.Utility.Convert;

namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 一组碰杠牌：牌、类型(MjBaseDef)、来自的座位。包体三个字节，依次为牌、类型、座位。
    /// </summary>
    public class MjPileInfo
    {
        /// <summary>
        /// The fields are stored as bytes so the wire form is fixed, and each setter narrows its
        /// enum to one byte.
        /// </summary>
        private byte m_Card;
        private byte m_Type;
        private byte m_From;

        public MjUICardType Card
        {
            get { return (MjUICardType)m_Card; }
            set { m_Card = (byte)value; }
        }

        public MjBaseDef Type
        {
            get { return (MjBaseDef)m_Type; }
            set { m_Type = (byte)value; }
        }

        public SitDirection From
        {
            get { return (SitDirection)m_From; }
            set { m_From = (byte)value; }
        }

        public void Pack(byte[] buff, ref int offset)
        {
            PackUtility.PackInto<byte>('B', m_Card, buff, ref offset);
            PackUtility.PackInto<byte>('B', m_Type, buff, ref offset);
            PackUtility.PackInto<byte>('B', m_From, buff, ref offset);
        }

        /// <summary>
        /// Must read in the same card, type, seat order that Pack writes, advancing the shared
        /// offset once per field.
        /// </summary>
        public void UnPack(byte[] buff, ref int offset)
        {
            m_Card = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            m_Type = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            m_From = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
        }
    }
}
