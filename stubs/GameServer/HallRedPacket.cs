// Stand-in for the game's hall server: a red packet handed to an account, and the gold it holds.
using Eldeto.Common;

namespace GameServer
{
    public class HallRedPacket
    {
        public int Id;
        public EM_RedPacketType Type;
        public string Title;
        public int Gold;

        public HallRedPacket(int id, EM_RedPacketType type, string title, int gold)
        {
            Id = id;
            Type = type;
            Title = title;
            Gold = gold;
        }
    }
}
