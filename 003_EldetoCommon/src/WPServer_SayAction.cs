/*
 * Carries a who/target/action/param message: the constructors fill the four public fields,
 * packMsgBody writes them in declared order and unpackMsgBody reads them back in that same order,
 * so the two lists must change together.
 */
namespace Eldeto.Common
{
    public class WPServer_SayAction : BasePacker
    {
        /// <summary>
        /// 16 is 4+4+4+4, so the ENUM_ACTION field is counted as four bytes.
        /// </summary>
        public const int _SIZE = 16;

        public uint who;
        public uint target;
        public ENUM_ACTION action;
        public int param;

        public WPServer_SayAction()
        {
        }

        public WPServer_SayAction(uint who, uint target, ENUM_ACTION action, int param)
        {
            this.who = who;
            this.target = target;
            this.action = action;
            this.param = param;
        }

        protected override void packMsgBody()
        {
            packField(who);
            packField(target);
            packField(action);
            packField(param);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref who);
            unpackField(ref target);
            unpackField(ref action);
            unpackField(ref param);
        }
    }
}
