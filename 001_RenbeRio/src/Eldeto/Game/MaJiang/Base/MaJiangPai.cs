/*
 * Represents one tile as a suit and point and converts it to and from the one-byte network card
 * and the atlas sprite name. The network byte holds the suit in its high four bits and the point
 * in its low four bits. getMJByName parses only the names getSpriteName produces for Wan, Tiao,
 * Tong and Back.
 */
namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 麻将牌：花色 + 点数
    /// </summary>
    public class MaJiangPai
    {
        private MaJiangPaiTypes m_MjType;
        private MaJiangPaiValues m_MjValue;

        public MaJiangPai(MaJiangPaiTypes type, MaJiangPaiValues value)
        {
            m_MjType = type;
            m_MjValue = value;
        }

        public MaJiangPaiTypes MjType
        {
            get { return m_MjType; }
            set { m_MjType = value; }
        }

        public MaJiangPaiValues MjValue
        {
            get { return m_MjValue; }
            set { m_MjValue = value; }
        }

        /// <summary>
        /// 网络牌值转为麻将牌：高四位为花色，低四位为点数。NULL 返回 null。
        /// </summary>
        public static MaJiangPai Convert(MjUICardType card)
        {
            if (card == MjUICardType.NULL)
            {
                return null;
            }
            byte b = (byte)card;
            // For example, byte 0x15 gives suit 1 (Tiao) and value 5.
            return new MaJiangPai((MaJiangPaiTypes)(byte)(b >> 4), (MaJiangPaiValues)(byte)(b & 0x0F));
        }

        /// <summary>
        /// 麻将牌转为网络牌值，null 为 NULL。
        /// </summary>
        public static MjUICardType Convert(MaJiangPai pai)
        {
            if (pai == null)
            {
                return MjUICardType.NULL;
            }
            // The point is masked to four bits so it cannot spill into the suit bits; Tong V9
            // gives (2 << 4) | 9 = 0x29.
            return (MjUICardType)(byte)(((byte)pai.m_MjType << 4) | ((byte)pai.m_MjValue & 0x0F));
        }

        public MjUICardType Convert()
        {
            return Convert(this);
        }

        /// <summary>
        /// 图集中的牌面名：花色小写 + 点数，例如 "wan1"、"tiao5"、"tong9"；牌背为 "back"。
        /// </summary>
        public string getSpriteName()
        {
            if (m_MjType == MaJiangPaiTypes.Back)
            {
                return "back";
            }
            // Casting the point to byte prints its digit, so Tiao V5 gives "tiao5" instead of
            // "tiaoV5".
            return m_MjType.ToString().ToLower() + (byte)m_MjValue;
        }

        /// <summary>
        /// getSpriteName 的反向转换，不认识的名字返回 null。
        /// </summary>
        public static MaJiangPai getMJByName(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            // Any name beginning with "back" counts as the back tile, whatever follows.
            if (name.StartsWith("back"))
            {
                return new MaJiangPai(MaJiangPaiTypes.Back, MaJiangPaiValues.BACK);
            }
            MaJiangPaiTypes[] types = { MaJiangPaiTypes.Wan, MaJiangPaiTypes.Tiao, MaJiangPaiTypes.Tong };
            foreach (MaJiangPaiTypes type in types)
            {
                string prefix = type.ToString().ToLower();
                byte value;
                // The value must parse as 1 to 9, so "wan10", "tong0" or "tiao" alone fall through
                // and end in null.
                if (name.StartsWith(prefix) && byte.TryParse(name.Substring(prefix.Length), out value) && value >= 1 && value <= 9)
                {
                    return new MaJiangPai(type, (MaJiangPaiValues)value);
                }
            }
            return null;
        }

        public override string ToString()
        {
            return string.Format("{0}{1}", m_MjType, (byte)m_MjValue);
        }
    }
}
