// Stand-in for the game server's four-player dou-di-zhu rules: what shape a set of cards is, whether
// it beats the play on the table, and the smallest set of a hand that beats it.
using Eldeto.DDZ4P;

namespace GameServer
{
    /// <summary>
    /// A play told by its shape: the type, its key point (the lowest point of the run, or the point
    /// of the triples or the bomb) and its card count. Points are the server's: 3 is 0 up to 2 at 12,
    /// the jokers 13 and 14.
    /// </summary>
    public class Ddz4PPlay
    {
        public const int Points = 15;
        public const int SmallJoker = 13;
        public const int BigJoker = 14;
        // The ace: runs stop here, twos and jokers never join one.
        private const int HighestRunPoint = 11;

        public CARDType Type;
        public int Key;
        public int Count;

        public bool IsBomb
        {
            get { return Type >= CARDType.ctBomb4; }
        }

        /// <summary>
        /// The shape of a set given as a count per point; ctError when it is none.
        /// </summary>
        public static Ddz4PPlay Of(int[] counts)
        {
            Ddz4PPlay play = new Ddz4PPlay();
            play.Type = CARDType.ctError;
            int n = 0;
            int first = -1;
            int last = -1;
            int kinds = 0;
            for (int p = 0; p < Points; p++)
            {
                if (counts[p] > 0)
                {
                    n += counts[p];
                    kinds++;
                    last = p;
                    if (first < 0)
                    {
                        first = p;
                    }
                }
            }
            play.Count = n;
            play.Key = first;
            if (n == 0)
            {
                return play;
            }
            if (kinds == 1)
            {
                if (n <= 3)
                {
                    play.Type = n == 1 ? CARDType.ctOne : n == 2 ? CARDType.ctTwo : CARDType.ctThree;
                }
                else if (first < SmallJoker)
                {
                    play.Type = (CARDType)((int)CARDType.ctBomb4 + n - 4);
                }
                return play;
            }
            if (n == 4 && counts[SmallJoker] == 2 && counts[BigJoker] == 2)
            {
                play.Type = CARDType.ctBombJ;
                play.Key = SmallJoker;
                return play;
            }
            if (n == 5 && kinds == 2)
            {
                for (int p = 0; p < Points; p++)
                {
                    if (counts[p] == 3)
                    {
                        for (int q = 0; q < Points; q++)
                        {
                            if (counts[q] == 2)
                            {
                                play.Type = CARDType.ctThreeTwo;
                                play.Key = p;
                                return play;
                            }
                        }
                    }
                }
                return play;
            }
            int run = last - first + 1;
            if (last <= HighestRunPoint && kinds == run)
            {
                if (allEqual(counts, first, last, 1) && n >= 5)
                {
                    play.Type = CARDType.ctSerial;
                }
                else if (allEqual(counts, first, last, 2) && n >= 6)
                {
                    play.Type = CARDType.ctDoubleSerial;
                }
                else if (allEqual(counts, first, last, 3) && n >= 6)
                {
                    play.Type = CARDType.ctPlane;
                }
                if (play.Type != CARDType.ctError)
                {
                    return play;
                }
            }
            // Triples in a run of two or more, each with one pair of wings.
            for (int start = 0; start < HighestRunPoint; start++)
            {
                int len = 0;
                while (start + len <= HighestRunPoint && counts[start + len] == 3)
                {
                    len++;
                }
                if (len >= 2 && n == len * 5 && wingsArePairs(counts, start, len))
                {
                    play.Type = CARDType.ctPlaneTwo;
                    play.Key = start;
                    return play;
                }
            }
            return play;
        }

        private static bool allEqual(int[] counts, int from, int to, int count)
        {
            for (int p = from; p <= to; p++)
            {
                if (counts[p] != count)
                {
                    return false;
                }
            }
            return true;
        }

        private static bool wingsArePairs(int[] counts, int start, int len)
        {
            for (int p = 0; p < Points; p++)
            {
                if ((p < start || p >= start + len) && counts[p] % 2 != 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// True when this play may follow the other: a bomb beats any plain play, a bomb of more cards
        /// a smaller one, the four jokers everything; else the same type and count with a higher key.
        /// </summary>
        public bool Beats(Ddz4PPlay other)
        {
            if (Type == CARDType.ctError || Type == CARDType.ctPass)
            {
                return false;
            }
            if (other == null)
            {
                return true;
            }
            if (Type == CARDType.ctBombJ)
            {
                return other.Type != CARDType.ctBombJ;
            }
            if (IsBomb)
            {
                if (!other.IsBomb)
                {
                    return true;
                }
                if (Type != other.Type)
                {
                    return Type > other.Type;
                }
                return Key > other.Key;
            }
            return Type == other.Type && Count == other.Count && Key > other.Key;
        }

        /// <summary>
        /// The smallest set of the hand (a count per point) that beats the play, or a single of the
        /// lowest point when the play is null (a free lead); null when nothing beats it.
        /// </summary>
        public static int[] SmallestBeating(int[] hand, Ddz4PPlay last)
        {
            if (last == null)
            {
                for (int p = 0; p < Points; p++)
                {
                    if (hand[p] > 0)
                    {
                        int[] single = new int[Points];
                        single[p] = 1;
                        return single;
                    }
                }
                return null;
            }
            if (!last.IsBomb)
            {
                for (int key = last.Key + 1; key < Points; key++)
                {
                    int[] set = sameShape(hand, last, key);
                    if (set != null)
                    {
                        return set;
                    }
                }
            }
            for (int size = 4; size <= 8; size++)
            {
                for (int p = 0; p < SmallJoker; p++)
                {
                    if (hand[p] >= size)
                    {
                        int[] bomb = new int[Points];
                        bomb[p] = size;
                        if (Of(bomb).Beats(last))
                        {
                            return bomb;
                        }
                    }
                }
            }
            if (hand[SmallJoker] == 2 && hand[BigJoker] == 2 && last.Type != CARDType.ctBombJ)
            {
                int[] jokers = new int[Points];
                jokers[SmallJoker] = 2;
                jokers[BigJoker] = 2;
                return jokers;
            }
            return null;
        }

        private static int[] sameShape(int[] hand, Ddz4PPlay last, int key)
        {
            int[] set = new int[Points];
            int each;
            int len;
            switch (last.Type)
            {
                case CARDType.ctOne:
                case CARDType.ctTwo:
                case CARDType.ctThree:
                    if (hand[key] < last.Count)
                    {
                        return null;
                    }
                    set[key] = last.Count;
                    return set;
                case CARDType.ctSerial:
                    each = 1;
                    len = last.Count;
                    break;
                case CARDType.ctDoubleSerial:
                    each = 2;
                    len = last.Count / 2;
                    break;
                case CARDType.ctPlane:
                    each = 3;
                    len = last.Count / 3;
                    break;
                case CARDType.ctThreeTwo:
                    each = 3;
                    len = 1;
                    break;
                case CARDType.ctPlaneTwo:
                    each = 3;
                    len = last.Count / 5;
                    break;
                default:
                    return null;
            }
            bool run = last.Type != CARDType.ctThreeTwo;
            if (run && key + len - 1 > HighestRunPoint)
            {
                return null;
            }
            for (int p = key; p < key + len; p++)
            {
                if (hand[p] < each)
                {
                    return null;
                }
                set[p] = each;
            }
            if (last.Type == CARDType.ctThreeTwo || last.Type == CARDType.ctPlaneTwo)
            {
                int wings = len;
                for (int p = 0; p < Points && wings > 0; p++)
                {
                    if (set[p] == 0 && hand[p] >= 2)
                    {
                        set[p] = 2;
                        wings--;
                    }
                }
                if (wings > 0)
                {
                    return null;
                }
            }
            return set;
        }
    }
}
