/*
 * Five kick-out kinds numbered zero to four, None first.
 */
namespace RenbeRio.Helper
{
    public enum EM_KickedOutType
    {
        None,
        KickedOutFromRoomByGM,
        KickedOutFromTableByGM,
        KickedOutFromTableByPlayer,
        Exchange,
    }
}
