namespace Eldeto.Common
{
    public class WPServer_Update_Tally : BasePacker
    {
        public const int _SIZE = 0;


        public WPServer_Update_Tally()
        {
        }

        protected override void packMsgBody()
        {

        }

        protected override void unpackMsgBody()
        {

        }
    }
}
