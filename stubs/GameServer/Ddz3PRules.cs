// Stand-in for the three-player dou-di-zhu game server: the deck, the card forms of Eldeto.DDZ3P's
// packets (bit rows and one-byte cards), the play shapes and the rule the table plays its own seats by.
using System;
using System.Collections.Generic;
using System.Linq;
using Eldeto.DDZ3P;

namespace GameServer
{
    /// <summary>
    /// A card is point * 4 + colour. Points are the server's (emCARDPoint): 0 the two, 1 the three …
    /// 11 the king, 12 the ace, 13 and 14 the small and big joker; colours are emCOLORType's 0..3,
    /// and the jokers have colour 0.
    /// </summary>
    public static class Ddz3PRules
    {
        public const int CardsInHand = 17;
        private const int JokerPoint = 13;
        private const int AceRank = 11;

        public static List<int> Deck()
        {
            List<int> deck = new List<int>();
            for (int point = 0; point < JokerPoint; point++)
            {
                for (int colour = 0; colour < 4; colour++)
                {
                    deck.Add(point * 4 + colour);
                }
            }
            deck.Add(JokerPoint * 4);
            deck.Add((JokerPoint + 1) * 4);
            return deck;
        }

        public static List<int> Shuffled(Random random)
        {
            List<int> deck = Deck();
            for (int i = deck.Count - 1; i > 0; i--)
            {
                int j = random.Next(i + 1);
                int t = deck[i];
                deck[i] = deck[j];
                deck[j] = t;
            }
            return deck;
        }

        /// <summary>
        /// Rank in play: the three 0 … the king 10, the ace 11, the two 12, the jokers 13 and 14.
        /// </summary>
        public static int Rank(int card)
        {
            int point = card / 4;
            if (point == 0)
            {
                return 12;
            }
            return point < JokerPoint ? point - 1 : point;
        }

        /// <summary>
        /// The bit form: two bits a colour and a byte a point, four points to a word; the ace's row
        /// is the low byte of wCards3 and the jokers sit at its bits 8 and 10.
        /// </summary>
        public static BITCards ToBits(IEnumerable<int> cards)
        {
            BITCards bits = new BITCards();
            foreach (int card in cards)
            {
                int point = card / 4;
                int colour = card % 4;
                if (point < 4)
                {
                    bits.dwCards0 += 1 << (point * 8 + colour * 2);
                }
                else if (point < 8)
                {
                    bits.dwCards1 += 1 << ((point - 4) * 8 + colour * 2);
                }
                else if (point < 12)
                {
                    bits.dwCards2 += 1 << ((point - 8) * 8 + colour * 2);
                }
                else if (point == 12)
                {
                    bits.wCards3 += (ushort)(1 << (colour * 2));
                }
                else
                {
                    bits.wCards3 += (ushort)(1 << (8 + (point - JokerPoint) * 2));
                }
            }
            return bits;
        }

        public static List<int> FromBits(BITCards bits)
        {
            List<int> cards = new List<int>();
            for (int point = 0; point <= JokerPoint + 1; point++)
            {
                for (int colour = 0; colour < (point < JokerPoint ? 4 : 1); colour++)
                {
                    int field;
                    if (point < 4)
                    {
                        field = bits.dwCards0 >> (point * 8 + colour * 2);
                    }
                    else if (point < 8)
                    {
                        field = bits.dwCards1 >> ((point - 4) * 8 + colour * 2);
                    }
                    else if (point < 12)
                    {
                        field = bits.dwCards2 >> ((point - 8) * 8 + colour * 2);
                    }
                    else if (point == 12)
                    {
                        field = bits.wCards3 >> (colour * 2);
                    }
                    else
                    {
                        field = bits.wCards3 >> (8 + (point - JokerPoint) * 2);
                    }
                    if ((field & 3) == 1)
                    {
                        cards.Add(point * 4 + colour);
                    }
                }
            }
            return cards;
        }

        /// <summary>
        /// The one-byte form: Type the colour (4 for a joker), Point the server's point.
        /// </summary>
        public static Card ToCard(int card)
        {
            Card c = new Card();
            c.Point = (byte)(card / 4);
            c.Type = (byte)(card / 4 < JokerPoint ? card % 4 : 4);
            return c;
        }

        /// <summary>
        /// An empty slot: a type no card has.
        /// </summary>
        public static Card NoCard()
        {
            return new Card(0xFF);
        }

        /// <summary>
        /// The play's shape, or null when the cards make none.
        /// </summary>
        public static Ddz3PPlay Classify(IList<int> cards)
        {
            int n = cards.Count;
            if (n == 0)
            {
                return null;
            }
            int[] counts = new int[15];
            foreach (int card in cards)
            {
                counts[Rank(card)]++;
            }
            if (n == 2 && counts[13] == 1 && counts[14] == 1)
            {
                return new Ddz3PPlay(CARDType.ctBombJ, 14, n);
            }
            int most = counts.Max();
            int top = Array.LastIndexOf(counts, most);
            if (most == n)
            {
                switch (n)
                {
                    case 1:
                        return new Ddz3PPlay(CARDType.ctOne, top, n);
                    case 2:
                        return new Ddz3PPlay(CARDType.ctTwo, top, n);
                    case 3:
                        return new Ddz3PPlay(CARDType.ctThree, top, n);
                    case 4:
                        return new Ddz3PPlay(CARDType.ctBomb4, top, n);
                }
                return null;
            }
            if (most == 4)
            {
                return n == 6 ? new Ddz3PPlay(CARDType.ctBombBringTwo, top, n) : null;
            }
            if (most == 3)
            {
                List<int> triples = Enumerable.Range(0, 15).Where(r => counts[r] == 3).ToList();
                int m = triples.Count;
                int rest = n - 3 * m;
                bool pairsOnly = Enumerable.Range(0, 15).All(r => counts[r] == 3 || counts[r] == 0 || counts[r] == 2);
                if (m == 1)
                {
                    if (rest == 1)
                    {
                        return new Ddz3PPlay(CARDType.ctThreeOne, top, n);
                    }
                    if (rest == 2 && pairsOnly)
                    {
                        return new Ddz3PPlay(CARDType.ctThreeTwo, top, n);
                    }
                    return null;
                }
                if (!IsRun(triples) || top > AceRank)
                {
                    return null;
                }
                if (rest == 0)
                {
                    return new Ddz3PPlay(CARDType.ctPlane, top, n);
                }
                if (rest == m)
                {
                    return new Ddz3PPlay(CARDType.ctPlaneOne, top, n);
                }
                if (rest == 2 * m && pairsOnly)
                {
                    return new Ddz3PPlay(CARDType.ctPlaneTwo, top, n);
                }
                return null;
            }
            List<int> ranks = Enumerable.Range(0, 15).Where(r => counts[r] > 0).ToList();
            if (!IsRun(ranks) || top > AceRank || ranks.Any(r => counts[r] != most))
            {
                return null;
            }
            if (most == 1 && n >= 5)
            {
                return new Ddz3PPlay(CARDType.ctSerial, top, n);
            }
            if (most == 2 && n >= 6)
            {
                return new Ddz3PPlay(CARDType.ctDoubleSerial, top, n);
            }
            return null;
        }

        private static bool IsRun(List<int> ranks)
        {
            return ranks.Count > 0 && ranks[ranks.Count - 1] - ranks[0] + 1 == ranks.Count;
        }

        /// <summary>
        /// What a seat the table plays puts down: leading, every card of its lowest rank;
        /// following, the smallest play of the same shape that beats the last one, or null (pass).
        /// </summary>
        public static List<int> Choose(List<int> hand, Ddz3PPlay last)
        {
            Dictionary<int, List<int>> byRank = new Dictionary<int, List<int>>();
            foreach (int card in hand)
            {
                int rank = Rank(card);
                if (!byRank.ContainsKey(rank))
                {
                    byRank[rank] = new List<int>();
                }
                byRank[rank].Add(card);
            }
            if (last == null)
            {
                return hand.Count == 0 ? null : new List<int>(byRank[byRank.Keys.Min()]);
            }
            Func<int, int> count = r => byRank.ContainsKey(r) ? byRank[r].Count : 0;
            switch (last.Type)
            {
                case CARDType.ctOne:
                case CARDType.ctTwo:
                case CARDType.ctThree:
                case CARDType.ctBomb4:
                    for (int r = last.Rank + 1; r < 15; r++)
                    {
                        if (last.Type == CARDType.ctBomb4 ? count(r) == 4 : count(r) >= last.Count)
                        {
                            return byRank[r].Take(last.Count).ToList();
                        }
                    }
                    return null;
                case CARDType.ctThreeOne:
                case CARDType.ctThreeTwo:
                    int wing = last.Count - 3;
                    for (int r = last.Rank + 1; r < 15; r++)
                    {
                        if (count(r) < 3)
                        {
                            continue;
                        }
                        for (int w = 0; w < 15; w++)
                        {
                            if (w != r && count(w) >= wing)
                            {
                                return byRank[r].Take(3).Concat(byRank[w].Take(wing)).ToList();
                            }
                        }
                    }
                    return null;
                case CARDType.ctSerial:
                case CARDType.ctDoubleSerial:
                    int each = last.Type == CARDType.ctSerial ? 1 : 2;
                    int length = last.Count / each;
                    for (int t = last.Rank + 1; t <= AceRank; t++)
                    {
                        bool all = true;
                        for (int r = t - length + 1; r <= t; r++)
                        {
                            all &= count(r) >= each;
                        }
                        if (all)
                        {
                            List<int> run = new List<int>();
                            for (int r = t - length + 1; r <= t; r++)
                            {
                                run.AddRange(byRank[r].Take(each));
                            }
                            return run;
                        }
                    }
                    return null;
            }
            return null;
        }
    }
}
