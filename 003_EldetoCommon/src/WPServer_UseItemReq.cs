/*
 * Item-use request of three ints; two constructors fill them, the enum one casting to int and
 * chaining, and pack and unpack use the order iPropId, iParam1, iParam2.
 */
namespace Eldeto.Common
{
    /// <summary>
    /// 使用道具
    /// </summary>
    public class WPServer_UseItemReq : BasePacker
    {
        /// <summary>
        /// Three 4-byte ints: 12.
        /// </summary>
        public const int _SIZE = 12;

        public int iPropId;
        public int iParam1;
        public int iParam2;

        public WPServer_UseItemReq()
        {
        }

        public WPServer_UseItemReq(int propId, int param1, int param2)
        {
            iPropId = propId;
            iParam1 = param1;
            iParam2 = param2;
        }

        /// <summary>
        /// Lets callers pass an ENUM_PROPS_ID member; it is stored as its int value, so the wire
        /// form equals that of the int overload.
        /// </summary>
        public WPServer_UseItemReq(ENUM_PROPS_ID propId, int param1, int param2)
            : this((int)propId, param1, param2)
        {
        }

        protected override void packMsgBody()
        {
            packField(iPropId);
            packField(iParam1);
            packField(iParam2);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref iPropId);
            unpackField(ref iParam1);
            unpackField(ref iParam2);
        }
    }
}
