/*
 * Defines four messages that each carry a single 4-byte userID: a cut-login notice, a user-cut
 * notice, an invite-list change notice and a kick message. All four unpack the ID. Only the kick
 * message also packs it, so it alone can be sent as well as read.
 */
namespace Eldeto.Common
{
    public class WPServer_CutUserLogin : BasePacker
    {
        public const int _SIZE = 4;

        public uint userID;				//User ID

        protected override void unpackMsgBody()
        {
            base.unpackField(ref userID);
        }
    }

    public class WPServer_UserCut : BasePacker
    {
        public const int _SIZE = 4;

        public uint userID;				//User ID

        protected override void unpackMsgBody()
        {
            base.unpackField(ref userID);
        }
    }

    /// <summary>
    /// 邀请列表变化通知
    /// </summary>
    public class WPServer_Hall_Invite : BasePacker
    {
        public const int _SIZE = 4;

        public uint userID;				//User ID

        protected override void unpackMsgBody()
        {
            base.unpackField(ref userID);
        }
    }

    public class WPServer_Hall_KickUser : BasePacker
	{
		public const int _SIZE = 4;
		
		public uint userID;				//User ID
		
		protected override void unpackMsgBody()
		{
			base.unpackField(ref userID);
		}
		
        protected override void packMsgBody()
        {
            base.packField(this.userID);
        }
	}
}
