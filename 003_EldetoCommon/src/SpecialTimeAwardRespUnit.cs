/*
 * Decodes one special-time award block: three int headers, then a 186-byte table with room for 31
 * six-byte PriseCfgValSpec entries, of which Items returns the first circle. The response parser
 * steps past the block by SizeAll, 198 bytes, whatever value circle holds.
 */
using System.Collections.Generic;

namespace Eldeto.Common
{
    public class SpecialTimeAwardRespUnit : BasePacker
    {
        new public const int _SIZE = 198;//3*4 + 6*31
        public const int MAXCIRCLE = 31; // 最大支持31天循环计算 cfgval.Length/6
        public int category;
        public int atype;
        public int circle;

        protected override void unpackMsgBody()
        {
            unpackField(ref category);
            unpackField(ref atype);
            unpackField(ref circle);
            unpackField(cfgval);
        }

        public PRISE_CATEGORY Category { get { return (PRISE_CATEGORY)category; } }
        /// <summary>
        /// Counts only the used bytes, e.g. circle 3 gives 12 + 18 = 30.
        /// </summary>
        public int Size { get { return 12 + circle * 6; } }
        public int SizeAll { get { return _SIZE; } }

        public List<PriseCfgValSpec> Items { get { return ItemsHelper.GetItems<PriseCfgValSpec>(cfgval, circle); } }

        public override string ToString()
        {
            return FmtHelper.ToString(string.Format("{0}: {1}, {2}, {3}", base.ToString(), category, atype, circle), Items, true);
        }

        private byte[] cfgval = new byte[6 * MAXCIRCLE];
    }
}
