/*
 * Decodes one daily login-award block: four int headers followed by a 155-byte table with room for
 * 31 five-byte PriseCfgVal entries, of which Items returns the first circle.
 * WPServer_RespLoginPriseInfo decodes these from its buffer and steps past each one by SizeAll.
 */
using System.Collections.Generic;

namespace Eldeto.Common
{
    public class LoginAwardRespUnit : BasePacker
    {
        new public const int _SIZE = 171;//4*4 + 5*31
        const int SIZE_FIXED = 16;
        public const int MAXCIRCLE = 31; // 最大支持31天循环计算 cfgval.Length/5
        public int category;
        public int atype;
        public int focusday;
        public int circle;

        protected override void unpackMsgBody()
        {
            unpackField(ref category);
            unpackField(ref atype);
            unpackField(ref focusday);
            unpackField(ref circle);
            unpackField(cfgval);
        }

        public PRISE_CATEGORY Category { get { return (PRISE_CATEGORY)category; } }
        /// <summary>
        /// Counts only the bytes the entries use, e.g. circle 7 gives 16 + 35 = 51, while SizeAll
        /// stays 171 because the whole table is read.
        /// </summary>
        public int Size { get { return SIZE_FIXED + circle * 5; } }
        public int SizeAll { get { return _SIZE; } }

        public List<PriseCfgVal> Items { get { return ItemsHelper.GetItems<PriseCfgVal>(cfgval, circle); } }

        public override string ToString()
        {
            return FmtHelper.ToString(string.Format("{0}: category={1}({2}), awardType={3}, focusday={4}, circle={5}", base.ToString(), category, Category, atype, focusday, circle), Items, true);
        }

        private byte[] cfgval = new byte[5 * MAXCIRCLE];
    }
}
