/*
 * Snapshot message of several table fields in one fixed sequence: seat byte, unsigned score,
 * signed time, flag byte, number byte, seat byte. Pack and UnPack list the same six fields in the
 * same order, so a field added to one must be added to the other at the same place.
 */
using Eldeto.Game.Utility.Convert;
using MsgBase = EvtaLin.DouNiu.Base.MsgBase;

namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 断线重入的牌局信息：庄家、底分、剩余时间、本家可做的操作、流程号、轮到的座位
    /// </summary>
    public class MsgMjExtendInfo : MsgBase
    {
        /// <summary>
        /// Banker seat as its raw byte.
        /// </summary>
        private byte m_Banker;
        private uint m_BaseScore;
        private int m_LeftTimeOut;
        /// <summary>
        /// A MjBaseDef value, narrowed to one byte by the setter.
        /// </summary>
        private byte m_MyOperFlag;
        /// <summary>
        /// Plain byte, passed through without interpretation.
        /// </summary>
        private byte m_ProcID;
        private byte m_Turn;

        public MsgMjExtendInfo()
            : base(3211283u)
        {
        }

        public SitDirection Banker
        {
            get { return (SitDirection)m_Banker; }
            set { m_Banker = (byte)value; }
        }

        public uint BaseScore
        {
            get { return m_BaseScore; }
            set { m_BaseScore = value; }
        }

        public int LeftTimeOut
        {
            get { return m_LeftTimeOut; }
            set { m_LeftTimeOut = value; }
        }

        public MjBaseDef MyOperFlag
        {
            get { return (MjBaseDef)m_MyOperFlag; }
            set { m_MyOperFlag = (byte)value; }
        }

        public byte ProcID
        {
            get { return m_ProcID; }
            set { m_ProcID = value; }
        }

        public SitDirection Turn
        {
            get { return (SitDirection)m_Turn; }
            set { m_Turn = (byte)value; }
        }

        public override bool Pack(byte[] buff, ref int offset)
        {
            PackUtility.PackInto<byte>('B', m_Banker, buff, ref offset);
            // After the first byte, the score goes in with 'I' and the time with 'i', matching the
            // unsigned and signed fields.
            PackUtility.PackInto<uint>('I', m_BaseScore, buff, ref offset);
            PackUtility.PackInto<int>('i', m_LeftTimeOut, buff, ref offset);
            PackUtility.PackInto<byte>('B', m_MyOperFlag, buff, ref offset);
            PackUtility.PackInto<byte>('B', m_ProcID, buff, ref offset);
            PackUtility.PackInto<byte>('B', m_Turn, buff, ref offset);
            return true;
        }

        /// <summary>
        /// Reads from a local copy of offset; the caller's position stays at the start of the body.
        /// </summary>
        public override bool UnPack(byte[] buff, int offset)
        {
            m_Banker = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            m_BaseScore = PackUtility.UnPackFrom<uint>('I', buff, ref offset);
            m_LeftTimeOut = PackUtility.UnPackFrom<int>('i', buff, ref offset);
            m_MyOperFlag = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            m_ProcID = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            m_Turn = PackUtility.UnPackFrom<byte>('B', buff, ref offset);
            return true;
        }

        public override string ToString()
        {
            return string.Format("[MsgMjExtendInfo: MsgId={0}, Banker={1}, BaseScore={2}, LeftTimeOut={3}, MyOperFlag={4}, ProcID={5}, Turn={6}]", m_MsgId, Banker, BaseScore, LeftTimeOut, MyOperFlag, ProcID, Turn);
        }
    }
}
