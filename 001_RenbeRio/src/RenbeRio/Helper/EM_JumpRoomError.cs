/*
 * Jump-room errors numbered zero to three, with InvalidId first.
 */
namespace RenbeRio.Helper
{
    public enum EM_JumpRoomError
    {
        InvalidId,
        NoGameNode,
        SubGameIsNull,
        NeedUpdateGame,
    }
}
