// Stand-in for the game's hall server: a match room, listed with the common-match bit (4) of its
// flags beside the money bit, so the client files it under the match rooms (the room list's match
// tile and MatchRoomListView); it seats its players as the other rooms do.
namespace GameServer
{
    public partial class HallRoom
    {
        /// <summary>
        /// Bit 4 of a room's flags: a common match room.
        /// </summary>
        public const ushort MATCH_FLAG = 4;

        /// <summary>
        /// The room is a match room.
        /// </summary>
        public bool MatchRoom;
    }
}
