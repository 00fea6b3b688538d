/*
 * Sub-game view states, Rooms zero through MatchRoom three.
 */
namespace RenbeRio.Helper
{
    public enum EM_SubgameView
    {
        Rooms,
        RoomsShow,
        RoomsHide,
        MatchRoom,
    }
}
