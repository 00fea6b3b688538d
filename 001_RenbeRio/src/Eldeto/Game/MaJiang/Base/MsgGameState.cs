/*
 * Message carrying one game state as a byte, cast to MjGameStateType on read.
 */
using Eldeto.Game.Utility.Convert;
using MsgBase = EvtaLin.DouNiu.Base.MsgBase;

namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 牌局状态
    /// </summary>
    public class MsgGameState : MsgBase
    {
        /// <summary>
        /// Raw byte, so a value not named in MjGameStateType still round-trips and shows as a
        /// number in ToString.
        /// </summary>
        private byte m_GameState;

        public MsgGameState()
            : base(1048586u)
        {
        }

        public MjGameStateType GameState
        {
            get { return (MjGameStateType)m_GameState; }
            set { m_GameState = (byte)value; }
        }

        public override bool Pack(byte[] buff, ref int offset)
        {
            PackUtility.PackInto<byte>('B', m_GameState, buff, ref offset);
            return true;
        }

        /// <summary>
        /// Reads from a copy of the offset, leaving the caller's offset unchanged.
        /// </summary>
        public override bool UnPack(byte[] buff, int offset)
        {
            m_GameState = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            return true;
        }

        public override string ToString()
        {
            return string.Format("[MsgGameState: MsgId={0}, GameState={1}]", m_MsgId, GameState);
        }
    }
}
