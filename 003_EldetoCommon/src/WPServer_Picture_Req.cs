/*
 * Packs a picture request as three ints, picture id first, which the pack and unpack methods
 * handle in the same order. ToString shows all three values for logging.
 */
namespace Eldeto.Common
{
    /// <summary>
    /// 请求图片地址：4 (picture id) + 4 (user id) + 4 (user data) = 12 bytes.
    /// </summary>
    public class WPServer_Picture_Req : BasePacker
    {
        public const int _SIZE = 12;

        public int iPicID;
        public int iUserID;
        public int iUserData;

        public WPServer_Picture_Req()
        {
        }

        public WPServer_Picture_Req(int picId, int userId, int userData)
        {
            iPicID = picId;
            iUserID = userId;
            iUserData = userData;
        }

        protected override void packMsgBody()
        {
            packField(iPicID);
            packField(iUserID);
            packField(iUserData);
        }

        protected override void unpackMsgBody()
        {
            unpackField(ref iPicID);
            unpackField(ref iUserID);
            unpackField(ref iUserData);
        }

        /// <summary>
        /// Logs every field next to the base class's text, so all three ids can be matched against
        /// the reply.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}: iPicID={1}, iUserID={2}, iUserData={3}", base.ToString(), iPicID, iUserID, iUserData);
        }
    }
}
