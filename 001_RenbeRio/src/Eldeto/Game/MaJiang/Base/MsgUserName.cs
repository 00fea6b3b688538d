/*
 * Carries the four players' nicknames in seat order; Pack writes each with PackString and format
 * code 'B', and UnPack overwrites all four slots in the same order.
 */
using Eldeto.Game.Utility.Convert;
using MsgBase = EvtaLin.DouNiu.Base.MsgBase;

namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 四家的昵称，按座位（东南西北）依次为 UTF-8 字符串（一字节长度）
    /// </summary>
    public class MsgUserName : MsgBase
    {
        /// <summary>
        /// Fixed at four slots, one per SitDirection value 0 to 3; Down shares slot 0 with East,
        /// and any other value throws IndexOutOfRangeException.
        /// </summary>
        private string[] m_Names = new string[4];

        public MsgUserName()
            : base(1048587u)
        {
        }

        public string this[SitDirection idx]
        {
            get { return m_Names[(byte)idx]; }
            set { m_Names[(byte)idx] = value; }
        }

        public override bool Pack(byte[] buff, ref int offset)
        {
            for (int i = 0; i < m_Names.Length; i++)
            {
                // Null names are sent as empty strings, so every slot always produces an entry on
                // the wire.
                PackUtility.PackString('B', m_Names[i] ?? string.Empty, buff, ref offset);
            }
            return true;
        }

        public override bool UnPack(byte[] buff, int offset)
        {
            for (int i = 0; i < m_Names.Length; i++)
            {
                m_Names[i] = PackUtility.UnPackString('B', buff, ref offset);
            }
            return true;
        }

        public override string ToString()
        {
            return string.Format("[MsgUserName: MsgId={0}, Names={1}]", m_MsgId, MsgBase.ListToString<string>(m_Names));
        }
    }
}
