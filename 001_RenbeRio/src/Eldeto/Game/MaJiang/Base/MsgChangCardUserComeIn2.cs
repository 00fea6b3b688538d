/*
 * Message for the swap stage on reconnect: a stage byte followed by a card list, read back in the
 * order they are written.
 */
using Eldeto.Game.Utility.Convert;
using MsgBase = EvtaLin.DouNiu.Base.MsgBase;

namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 断线重入时换三张的进度：进度(1 字节)和本家选出的三张牌（计数一字节，一张牌一字节）
    /// </summary>
    public class MsgChangCardUserComeIn2 : MsgBase
    {
        /// <summary>
        /// Stages of the swap, with the values they take on the wire; the progress field stores one
        /// of these as a raw byte.
        /// </summary>
        public enum ProcessState : byte
        {
            Begin = 0,
            WaitingChoose = 1,
            Dice = 2,
            Move = 3,
            Show = 4,
            End = 5,
        }

        /// <summary>
        /// Kept as a byte so any received value survives, even one outside ProcessState.
        /// </summary>
        private byte m_ModuleProcess;
        private MjUICardType[] m_ChangeCards;

        public MsgChangCardUserComeIn2()
            : base(5242897u)
        {
        }

        public ProcessState ModuleProcess
        {
            get { return (ProcessState)m_ModuleProcess; }
            set { m_ModuleProcess = (byte)value; }
        }

        public MjUICardType[] ChangeCards
        {
            get { return m_ChangeCards; }
            set { m_ChangeCards = value; }
        }

        public override bool Pack(byte[] buff, ref int offset)
        {
            PackUtility.PackInto<byte>('B', m_ModuleProcess, buff, ref offset);
            // The card list is written after the stage byte, and UnPack relies on that order to
            // find the list's count.
            PackUtility.PackList<MjUICardType>('B', m_ChangeCards, buff, ref offset);
            return true;
        }

        public override bool UnPack(byte[] buff, int offset)
        {
            m_ModuleProcess = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            m_ChangeCards = PackUtility.UnPackList<MjUICardType>('B', buff, ref offset);
            return true;
        }

        public override string ToString()
        {
            return string.Format("[MsgChangCardUserComeIn2: MsgId={0}, ModuleProcess={1}, ChangeCards={2}]", m_MsgId, ModuleProcess, MsgBase.ListToString<MjUICardType>(m_ChangeCards));
        }
    }
}
