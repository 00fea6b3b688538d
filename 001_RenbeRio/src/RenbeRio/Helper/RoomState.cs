/*
 * Room occupancy states, declared from Spare through Common and Crowd to Full.
 */
namespace RenbeRio.Helper
{
    public enum RoomState
    {
        Spare,
        Common,
        Crowd,
        Full,
    }
}
