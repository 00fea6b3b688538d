// Stand-in for the three-player dou-di-zhu game server: one play's shape, as the table judges it.
using Eldeto.DDZ3P;

namespace GameServer
{
    public class Ddz3PPlay
    {
        public readonly CARDType Type;

        /// <summary>
        /// Rank of the part that decides (the single, pair, triple or four, a run's top card), with
        /// the three lowest and the big joker highest (Ddz3PRules.Rank).
        /// </summary>
        public readonly int Rank;

        public readonly int Count;

        public Ddz3PPlay(CARDType type, int rank, int count)
        {
            Type = type;
            Rank = rank;
            Count = count;
        }

        public bool IsBomb
        {
            get { return Type == CARDType.ctBomb4 || Type == CARDType.ctBombJ; }
        }

        /// <summary>
        /// The rocket beats everything, a bomb beats any other shape, and otherwise only the same
        /// shape with as many cards and a higher rank beats.
        /// </summary>
        public bool Beats(Ddz3PPlay other)
        {
            if (Type == CARDType.ctBombJ)
            {
                return true;
            }
            if (other.Type == CARDType.ctBombJ)
            {
                return false;
            }
            if (Type == CARDType.ctBomb4 && other.Type != CARDType.ctBomb4)
            {
                return true;
            }
            return Type == other.Type && Count == other.Count && Rank > other.Rank;
        }

        public override string ToString()
        {
            return string.Format("{0} rank {1} x{2}", Type, Rank, Count);
        }
    }
}
