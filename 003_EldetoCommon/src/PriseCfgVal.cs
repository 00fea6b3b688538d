/*
 * Decodes one five-byte award entry, a four-byte int value followed by an accepted flag byte, as
 * read from the cfgval table of LoginAwardRespUnit.
 */
namespace Eldeto.Common
{
    public class PriseCfgVal : BasePacker
    {
        new public const int _SIZE = 5;
        public int SIZE { get { return _SIZE; } }

        public int iValue;
        public byte bAccepted;

        protected override void unpackMsgBody()
        {
            unpackField(ref iValue);
            unpackField(ref bAccepted);
        }

        /// <summary>
        /// Any nonzero byte counts as accepted, not only 1.
        /// </summary>
        public bool Accepted { get { if (bAccepted != 0) return true; else return false; } }

        public override string ToString()
        {
            return string.Format("{0}: iValue={1}, {2}({3})", base.ToString(), iValue, bAccepted, Accepted ? "Accepted" : "Refused");
        }
    }
}
