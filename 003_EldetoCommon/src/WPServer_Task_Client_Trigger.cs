/*
 * Trigger report of five values, set by the constructor and packed and unpacked in one fixed
 * order: userID, gameID, trigger, triggerOP, triggerNum.
 */
namespace Eldeto.Common
{
    public class WPServer_Task_Client_Trigger : BasePacker
    {
        /// <summary>
        /// The four 4-byte numbers make 16, so the 20 counts the EM_TRIGGER field as 4 bytes.
        /// </summary>
        public const int _SIZE = 20;

        public uint userID;
        public int gameID;
        public EM_TRIGGER trigger;
        public int triggerOP;
        public int triggerNum;

        public WPServer_Task_Client_Trigger()
        {
        }

        public WPServer_Task_Client_Trigger(uint userID, int gameID, EM_TRIGGER trigger, int triggerOP, int triggerNum)
        {
            this.userID = userID;
            this.gameID = gameID;
            this.trigger = trigger;
            this.triggerOP = triggerOP;
            this.triggerNum = triggerNum;
        }

        protected override void packMsgBody()
        {
            packField(userID);
            packField(gameID);
            packField(trigger);
            packField(triggerOP);
            packField(triggerNum);
        }

        /// <summary>
        /// Reads must follow the pack order exactly; swapping two of the int reads would swap their
        /// values unnoticed, since both are the same width.
        /// </summary>
        protected override void unpackMsgBody()
        {
            unpackField(ref userID);
            unpackField(ref gameID);
            unpackField(ref trigger);
            unpackField(ref triggerOP);
            unpackField(ref triggerNum);
        }
    }
}
