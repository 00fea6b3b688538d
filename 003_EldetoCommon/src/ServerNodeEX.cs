/*
 * Decodes a 16-byte server extension record (2+1+1+4+4+1+1+2) through unpackMsgBody and exposes
 * its packed bits as properties. Level reads the top five bits of byLevelFlag, and FieldType maps
 * that level onto EM_FIELD_TYPE. The room flags each test a single bit of dwUserData0.
 */
using System;

namespace Eldeto.Common
{
    public class ServerNodeEX : BasePacker
    {
        public const int _SIZE = 16;
        public ushort wServerID;
        public byte byLevelFlag;
        public byte byUserData;
        public uint dwUserData0;
        public uint nnRuleId;
        public byte bBoxSn;
        public byte bUserData22;
        public short wUserData23;

        public int Level
        {
            get
            {
                // Scans bits 0x80, 0x40, 0x20, 0x10 and 0x08 in that order and stops at the first
                // set one, so the highest bit wins: 0x20 gives 5-2 = 3, and 0xA0 gives 5. With
                // none of them set, or only 0x08 set, the result is 1.
                for (int i = 0; i < 5; ++i)
                {
                    if ((byLevelFlag & (128 >> i)) != 0)
                    {
                        return 5 - i;
                    }
                }
                return 1;
            }
        }
        /// <summary>
        /// Marked obsolete as an error, so any code that still reads it fails to compile.
        /// </summary>
        [Obsolete("老的游戏带的标识", true)]
        public bool IsMatchRoom
        {
            get
            {
                return (dwUserData0 & 0x04000000) != 0;
            }
        }
        public bool IsBox
        {
            get
            {
                return (dwUserData0 & 0x08000000) != 0;
            }
        }
        public bool IsBaiRenNNRoom
        {
            // 268435456 is 0x10000000, the bit just above the 0x08000000 that IsBox tests.
            get { return (this.dwUserData0 & 268435456) != 0; }
        }
        public bool IsQueueRoom
        {
            get
            {
                // 536870912 is 0x20000000, the next bit up from IsBaiRenNNRoom.
                return (dwUserData0 & 536870912) != 0;
            }
        }

        public EM_NNRuleID NNRuleID
        {
            get { return (EM_NNRuleID)this.nnRuleId; }
        }

        public EM_FIELD_TYPE FieldType
        {
            get
            {
                // Level is 1..5, so this casts 0..4; for example, a level of 3 becomes the enum
                // value 2.
                return (EM_FIELD_TYPE)(Level - 1);
            }
        }

        public override string ToString()
        {
            return FmtHelper.ToString(base.ToString(),
                wServerID,
                byUserData,
                string.Format("BoxSn:{0},byUserData:{1}, bUserData22:{2}, wUserData23:{3}", bBoxSn, byUserData, bUserData22, wUserData23),
                string.Format("dwUserData0:{0,10}(isQueueRoom:{1,-5})", dwUserData0, IsQueueRoom)
                );
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref wServerID);
            unpackField(ref byLevelFlag);
            unpackField(ref byUserData);
            unpackField(ref dwUserData0);
            unpackField(ref nnRuleId);
            unpackField(ref bBoxSn);
            unpackField(ref bUserData22);
            unpackField(ref wUserData23);
        }
    }
}
