// Stand-in for the game's web service: an activity as the service lists it (the link says what
// the activity opens, the image is a name under the service's image folder).
namespace GameServer
{
    public class WebActivity
    {
        public string ID;
        public string ActiveName;
        public bool IsBlackAD;
        public string ImgLink;
        public string ImgUrl;
        public string SortId;
        public string Extends1;
    }
}
