/*
 * Decodes one six-byte award entry for special-time awards: an id byte, a four-byte int value and
 * an accepted flag, read in that order from the table of SpecialTimeAwardRespUnit.
 */
namespace Eldeto.Common
{
    public class PriseCfgValSpec : BasePacker
    {
        new public const int _SIZE = 6;
        public int SIZE { get { return _SIZE; } }

        public byte id;
        public int iValue;
        public byte bAccepted;

        protected override void unpackMsgBody()
        {
            unpackField(ref id);
            unpackField(ref iValue);
            unpackField(ref bAccepted);
        }

        /// <summary>
        /// Any nonzero byte counts as accepted.
        /// </summary>
        public bool Accepted { get { if (bAccepted != 0) return true; else return false; } }

        public override string ToString()
        {
            return string.Format("{0}: {1}, {2}, {3}({4})", base.ToString(), id, iValue, bAccepted, Accepted ? "Accepted" : "Refused");
        }
    }
}
