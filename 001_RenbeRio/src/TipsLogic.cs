/*
 * Computes play hints for a card game: given the hand and the last play, it lists hand
 * combinations of the same type that beat it, plus bomb groups. GetCardListFromHandByList is the
 * entry point. It calls one per-type finder, which returns either a rank-to-count map or ready
 * card lists, and expands map entries into lists of ranks. For non-bomb plays it then appends
 * every qualifying four-card group. All finders read card values with % 100, treating that as the
 * rank, and rely on the PlayCardType component fetched in Start for grouping and run detection.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using RenbeRio;
using Eldeto.Common;
using Eldeto.DDZ4P;
using UnityEngine;

public class TipsLogic : MonoBehaviour
{
    /// <summary>
    /// Set in Start from a PlayCardType on the same GameObject; every finder calls its
    /// FindCardByCount or FindContinuity, so hints must not be requested before Start has run.
    /// </summary>
    PlayCardType Type;

    public List<int> PlayCardList;

 
    void Start()
    {
        Type = transform.GetComponent<PlayCardType>();
    }

    /// <summary>
    /// Returns null for an empty play, ctError or ctPass; otherwise a list of candidate plays, each
    /// a list of ranks. Map-based finders yield entries whose Key is a rank (or a run's first rank)
    /// and whose Value is a count (or a run length); these are expanded below, and bombs are
    /// appended after them. The list can be empty but is not null past the first check.
    /// </summary>
    public List<List<int>> GetCardListFromHandByList(List<int> handCard, List<int> playCard, CARDType ty)
    {
        int count = playCard.Count;
        List<List<int>> ResultList = new List<List<int>>();
        //出牌错误或者是pass则不返回
        if (count == 0 || ty == CARDType.ctError || ty == CARDType.ctPass)
        {
            return null;
        }
        // Stays an empty map for ctThreeTwo and ctPlaneTwo, whose finders fill ResultList
        // directly, so those types skip the expansion loop and only pick up bombs.
        Dictionary<int, int> Hint = new Dictionary<int, int>();
        if (ty == CARDType.ctOne)
        {
            Hint = GetTipsSingleCard(handCard, playCard);

        }
        else if (ty == CARDType.ctTwo)
        {
            Hint = GetTipsTwoCard(handCard, playCard);
        }
        else if (ty == CARDType.ctThree)
        {
            Hint = GetTipsThreeCard(handCard, playCard);
        }
        else if (ty == CARDType.ctThreeTwo)
        {
            ResultList = GetTipsThreeBringTwoCard(handCard, playCard);
        }
        else if (ty == CARDType.ctSerial)
        {
            Hint = GetTipsShunZiCard(handCard, playCard);
        }
        else if (ty == CARDType.ctDoubleSerial)
        {
            Hint = GetTipsDoubleShunZiCard(handCard, playCard);
        }
        else if (ty == CARDType.ctPlane)
        {
            Hint = GetTipsPlaneCard(handCard, playCard);
        }
        else if (ty == CARDType.ctPlaneTwo)
        {
            // When the current room's GameID is 44, no plane-with-wings candidates are built, so
            // only bombs can be offered for that type.
            if (HallLogic.CurrentRoom.GameID != 44)
            {
                if (GetTipsPlaneWithWingCard(handCard, playCard) != null)
                    ResultList = GetTipsPlaneWithWingCard(handCard, playCard);
            }
        }
        else
        {
            Hint = GetTipsBombCard(handCard, playCard);
        }
        bool check = false;
        // Null comes from FindLineCardByCountWithHand (no run in hand, or the played run tops at
        // rank 1) or from GetTipsBombCard (every played card above 13); only bombs are offered
        // then.
        if (Hint == null)
        {
            // A fake four-card play of rank 0 makes GetTipsBombCard accept every group it
            // considers: rank 0 is at most 13, so null is not returned, and each four-card group
            // outranks 0.
            List<int> TestCard = new List<int>();
            TestCard.Add(0);
            TestCard.Add(0);
            TestCard.Add(0);
            TestCard.Add(0);
            // Bomb plays are not topped up here: their own finder already compared against the
            // played bomb. For example, a played joker pair typed as a bomb makes GetTipsBombCard
            // return null, so the result stays empty.
            if (ty < CARDType.ctBomb4)
            {
                Dictionary<int, int> Bomb = GetTipsBombCard(handCard, TestCard);
                if (Bomb == null)
                {
                    return ResultList;
                }
                foreach (KeyValuePair<int, int> pair in Bomb)
                {
                    List<int> OnePlayCard = new List<int>();
                    for (int i = 0; i < pair.Value; i++)
                    {
                        OnePlayCard.Add(pair.Key);
                    }
                    ResultList.Add(OnePlayCard);
                }
            }
            check = true;
            return ResultList;
        }
        else if (Hint.Count == 0&& ResultList.Count == 0)
        {
            List<int> TestCard = new List<int>();
            TestCard.Add(0);
            TestCard.Add(0);
            TestCard.Add(0);
            TestCard.Add(0);
            if (ty < CARDType.ctBomb4)
            {
                Dictionary<int, int> Bomb = GetTipsBombCard(handCard, TestCard);
                if (Bomb == null)
                {
                    return ResultList;
                }
                foreach (KeyValuePair<int, int> pair in Bomb)
                {
                    List<int> OnePlayCard = new List<int>();
                    for (int i = 0; i < pair.Value; i++)
                    {
                        OnePlayCard.Add(pair.Key);
                    }
                    ResultList.Add(OnePlayCard);                       
                }
            }

            check = true;
            return ResultList;
        }
        // Single, pair, triple and bomb entries become Value copies of Key. Run entries become
        // Value consecutive ranks starting at Key, each repeated once, twice or three times for
        // serial, double serial and plane.
        foreach (KeyValuePair<int, int> pair in Hint)
        {
            if (ty == CARDType.ctOne || ty == CARDType.ctTwo || ty == CARDType.ctThree || ty >= CARDType.ctBomb4)
            {
                List<int> OnePlayCard = new List<int>();
                for (int i = 0; i < pair.Value; i++)
                {
                    OnePlayCard.Add(pair.Key);
                }
                ResultList.Add(OnePlayCard);
            }
            else if (ty == CARDType.ctSerial || ty == CARDType.ctDoubleSerial || ty == CARDType.ctPlane)
            {
                List<int> OnePlayCard = new List<int>();
                for (int i = 0; i < pair.Value; i++)
                {
                    // Rank 14 is written as 1, so a run starting at 10 with length 5 expands to
                    // 10, 11, 12, 13, 1.
                    if (pair.Key + i == 14)
                    {
                        OnePlayCard.Add(1);
                        if (ty == CARDType.ctDoubleSerial)
                        {
                            OnePlayCard.Add(1);
                        }
                        else if (ty == CARDType.ctPlane)
                        {
                            OnePlayCard.Add(1);
                            OnePlayCard.Add(1);
                        }
                    }
                    else
                    {
                        OnePlayCard.Add(pair.Key + i);
                        if (ty == CARDType.ctDoubleSerial)
                        {
                            OnePlayCard.Add(pair.Key + i);
                        }
                        else if (ty == CARDType.ctPlane)
                        {
                            OnePlayCard.Add(pair.Key + i);
                            OnePlayCard.Add(pair.Key + i);
                        }
                    }
                }
                ResultList.Add(OnePlayCard);
            }
        }
        // check is only set just before an early return, so execution always enters this block and
        // bombs follow the ordinary hints.
        if (!check)
        {
            List<int> TestCard = new List<int>();
            TestCard.Add(0);
            TestCard.Add(0);
            TestCard.Add(0);
            TestCard.Add(0);
            if (ty < CARDType.ctBomb4)
            {
                Dictionary<int, int> Bomb = GetTipsBombCard(handCard, TestCard);
                if (Bomb == null)
                {
                    return ResultList;
                }
                foreach (KeyValuePair<int, int> pair in Bomb)
                {
                    List<int> OnePlayCard = new List<int>();
                    for (int i = 0; i < pair.Value; i++)
                    {
                        OnePlayCard.Add(pair.Key);
                    }
                    ResultList.Add(OnePlayCard);

                }
            }
            return ResultList;
        }
        return ResultList;
    }

    //显示提示单牌
    public Dictionary<int, int> GetTipsSingleCard(List<int> handCard, List<int> playCard)
    {

        // Ranks 1, 2 and anything above 13 get +200 on both sides, so they sort above 3..13. For
        // example, a played 2 becomes 202, a hand 1 (201) loses and a hand 14 (214) wins.
        Dictionary<int, int> two = Type.FindCardByCount(handCard, 1);
        Dictionary<int, int> Ffour = new Dictionary<int, int>();
        int playCard1 = playCard[0] % 100;
        if (playCard1 == 1 || playCard1 == 2 || playCard1 > 13)
        {
            playCard1 += 200;
        }
        foreach (KeyValuePair<int, int> pair in two)
        {
            int key1 = pair.Key;
            if (pair.Key == 1 || pair.Key == 2 || pair.Key > 13)
            {
                key1 = pair.Key + 200;
            }
            if (key1 > playCard1)
                Ffour.Add(key1, pair.Value);
        }
        // Candidates are ordered by the count FindCardByCount gives, then by adjusted rank, and
        // are inserted into the result in that order.
        var ientry = from objDict in Ffour orderby objDict.Value, objDict.Key select objDict;

        Dictionary<int, int> Fiv = new Dictionary<int, int>();
        foreach (KeyValuePair<int, int> pair in ientry)
        {
            // % 100 undoes the +200 adjustment, so the caller gets plain ranks, each mapped to the
            // single-card count 1.
            Fiv.Add(pair.Key % 100, 1);
        }
        return Fiv;
    }

    public Dictionary<int, int> GetTipsTwoCard(List<int> handCard, List<int> playCard)
    {

        // Works like the single-card finder, but uses groups from FindCardByCount with 2 and maps
        // every result to 2.
        Dictionary<int, int> two = Type.FindCardByCount(handCard, 2);
        Dictionary<int, int> Ffour = new Dictionary<int, int>();
        int playCard1 = playCard[0] % 100;
        if (playCard1 == 1 || playCard1 == 2 || playCard1 > 13)
        {
            playCard1 += 200;
        }
        foreach (KeyValuePair<int, int> pair in two)
        {
            int key1 = pair.Key;
            if (pair.Key == 1 || pair.Key == 2 || pair.Key > 13)
            {
                key1 = pair.Key + 200;
            }
            if (key1 > playCard1)
                Ffour.Add(key1, pair.Value);
        }
        var ientry = from objDict in Ffour orderby objDict.Value, objDict.Key select objDict;

        Dictionary<int, int> Fiv = new Dictionary<int, int>();
        foreach (KeyValuePair<int, int> pair in ientry)
        {
            Fiv.Add(pair.Key % 100, 2);
        }
        return Fiv;
    }

    public Dictionary<int, int> GetTipsThreeCard(List<int> handCard, List<int> playCard)
    {

        // Works like the single-card finder for triples. The hand side raises only ranks 1 and 2,
        // while the played rank is still raised above 13.
        Dictionary<int, int> two = Type.FindCardByCount(handCard, 3);
        Dictionary<int, int> Ffour = new Dictionary<int, int>();
        int playCard1 = playCard[0] % 100;
        if (playCard1 == 1 || playCard1 == 2 || playCard1 > 13)
        {
            playCard1 += 200;
        }
        foreach (KeyValuePair<int, int> pair in two)
        {
            int key1 = pair.Key;
            if (pair.Key == 1 || pair.Key == 2)
            {
                key1 = pair.Key + 200;
            }
            if (key1 > playCard1)
                Ffour.Add(key1, pair.Value);
        }
        var ientry = from objDict in Ffour orderby objDict.Value, objDict.Key select objDict;

        Dictionary<int, int> Fiv = new Dictionary<int, int>();
        foreach (KeyValuePair<int, int> pair in ientry)
        {
            Fiv.Add(pair.Key % 100, 3);
        }
        return Fiv;
    }

    public List<List<int>> GetTipsThreeBringTwoCard(List<int> handCard, List<int> playCard)
    {
        // Builds complete triple-plus-pair plays: each hand triple that beats a triple in the
        // play, combined with the lowest-ordered pair in the hand.
        List<List<int>> List1 = new List<List<int>>();
        Dictionary<int, int> three = Type.FindCardByCount(handCard, 3);
        Dictionary<int, int> playcardThree = Type.FindCardByCount(playCard, 3);
        Dictionary<int, int> Ffour = new Dictionary<int, int>();
        // Records the rank of the last beating triple found, so that rank is not reused as the
        // pair.
        int Num = -1;
        foreach (KeyValuePair<int, int> play in playcardThree)
        {
            int playcardValue = play.Key;
            if (playcardValue == 1 || playcardValue == 2)
            {
                playcardValue = playcardValue + 200;
            }

            foreach (KeyValuePair<int, int> pair in three)
            {
                int key1 = pair.Key;
                if (pair.Key == 1 || pair.Key == 2)
                {
                    key1 = pair.Key + 200;
                }
                if (key1 > playcardValue)
                {
                    Num = pair.Key % 100;
                    Ffour.Add(key1, pair.Value);
                }
            }
        }
        var ientry = from objDict in Ffour orderby objDict.Value, objDict.Key select objDict;

        Dictionary<int, int> Fiv = new Dictionary<int, int>();

        int FScReu = 0;
        //获得二对牌
        Dictionary<int, int> pairsSource = Type.FindCardByCount(handCard, 2);

        Dictionary<int, int> TryPair = new Dictionary<int, int>();
        foreach (KeyValuePair<int, int> pair in pairsSource)
        {
            int key1 = pair.Key;
            // Pair ranks are adjusted like single cards so the ordering below puts 1, 2 and ranks
            // above 13 last.
            if (pair.Key == 1 || pair.Key == 2 || pair.Key > 13)
            {
                key1 = pair.Key + 200;
            }
            if (pair.Key != Num)
                TryPair.Add(key1, pair.Value);
        }
        var ientry2 = from objDict in TryPair orderby objDict.Value, objDict.Key select objDict;
        foreach (KeyValuePair<int, int> pair in ientry)
        {
            List<int> OnePlayCard = new List<int>();
            FScReu = pair.Key;
            OnePlayCard.Add(pair.Key % 100);
            OnePlayCard.Add(pair.Key % 100);
            OnePlayCard.Add(pair.Key % 100);
            // Only the first pair in order is considered, because of the break. If its adjusted
            // rank equals the triple's, the entry holds the three cards alone.
            foreach (KeyValuePair<int, int> pair2 in ientry2)
            {
                if (pair2.Key != pair.Key)
                {
                    OnePlayCard.Add(pair2.Key % 100);
                    OnePlayCard.Add(pair2.Key % 100);
                }
                break;

            }
            // A triple is offered only when the hand has at least one pair other than the excluded
            // Num rank.
            if (TryPair.Count > 0)
                List1.Add(OnePlayCard);
        }
        return List1;

    }

    public Dictionary<int, int> GetTipsShunZiCard(List<int> handCard, List<int> playCard)
    {
        // Count 1 asks for runs of single cards. The double serial and plane finders below pass 2
        // and 3.
        Dictionary<int, int> ziCardFive = FindLineCardByCountWithHand(handCard, playCard, 1);

        return ziCardFive;
    }

    public Dictionary<int, int> GetTipsDoubleShunZiCard(List<int> handCard, List<int> playCard)
    {
        Dictionary<int, int> ziCardFive = FindLineCardByCountWithHand(handCard, playCard, 2);
        return ziCardFive;
    }
    public Dictionary<int, int> GetTipsPlaneCard(List<int> handCard, List<int> playCard)
    {
        Dictionary<int, int> ziCardFive = FindLineCardByCountWithHand(handCard, playCard, 3);
        return ziCardFive;
    }

    public Dictionary<int, int> FindLineCardByCountWithHand(List<int> handcard, List<int> playcard, int Count)
    {
        //开始设置变量
        Dictionary<int, int> sourceHashtable = Type.FindContinuity(handcard, Count, 0);
        // Each entry is treated as a run ending at Key with length Value. Only the last entry of
        // the play is used as the run to beat.
        Dictionary<int, int> playHashtable = Type.FindContinuity(playcard, Count, 0);

        // Keys are start ranks of beating runs, with 14 written as 1; values are the played run
        // length.
        Dictionary<int, int> Relush = new Dictionary<int, int>();

        //第一次筛选
        if (sourceHashtable.Count == 0)
        {
            return null;
        }

        //获取出牌的最大值
        int playCardMaxKey = 0;
        int playCardMaxValue = 0;
        foreach (KeyValuePair<int, int> pair in playHashtable)
        {
            playCardMaxKey = pair.Key;
            playCardMaxValue = pair.Value;
        }
        //2不行
        if (playCardMaxKey % 100 == 1)
        {
            // A played run whose top is rank 1 returns null, which makes the caller offer bombs
            // only.
            return null;
        }
        // For example, a played run ending at 7 with length 5 starts at 3.
        int playCardFirstKey = playCardMaxKey - playCardMaxValue + 1;//为搜索做准备，该出牌的初始值

        int sourceFirstKey = 0;//手牌搜索项目的第一张牌
        foreach (KeyValuePair<int, int> pair in sourceHashtable)
        {
            int pairKey = pair.Key;
            // Rank 1 is counted as 14 in hand runs, so it can end a run above 13.
            if (pairKey == 1)
            {
                pairKey = 14;
            }
            sourceFirstKey = pairKey - pair.Value + 1;//第一种高于这个数
            // A hand run starting higher offers every window of the played length. For example,
            // hand 5..10 (length 6) against play 3..7 gives starts 5 and 6.
            if (sourceFirstKey > playCardFirstKey && pair.Value >= playCardMaxValue)
            {
                for (int i = 0; i <= pair.Value - playCardMaxValue; i++)
                {
                    int add = sourceFirstKey + i;
                    if (add == 14) add = 1;
                    Relush[add] = playCardMaxValue;
                }
            }
            else if (sourceFirstKey == playCardFirstKey && pair.Value > playCardMaxValue)
            {
                DebugLog.Log("---" + 2 + "---");
                // A hand run with the same start must begin at least one rank higher. For example,
                // hand 3..9 against play 3..7 gives starts 4 and 5.
                for (int i = 0; i <= pair.Value - playCardMaxValue - 1; i++)
                {
                    int add = sourceFirstKey + i + 1;
                    if (add == 14) add = 1;
                    Relush[add] = playCardMaxValue;
                }
            }
            else if (sourceFirstKey < playCardFirstKey && pair.Value - playCardMaxValue > playCardFirstKey - sourceFirstKey)
            {
                // A lower-starting hand run is used only from the play's start + 1. For example,
                // hand 4..12 against play 5..9 gives starts 6, 7 and 8.
                for (int i = 0; i <= pair.Value - playCardMaxValue - playCardFirstKey + sourceFirstKey - 1; i++)
                {
                    int add = playCardFirstKey + 1 + i;
                    if (add == 14) add = 1;
                    Relush[add] = playCardMaxValue;
                }

            }
        }
        return Relush;
    }

    public List<List<int>> GetTipsPlaneWithWingCard(List<int> handCard, List<int> playCard)
    {
        Stopwatch sw = new Stopwatch();
        sw.Start();

        // Finds plane runs in the hand that beat the played plane, then for each run looks for
        // consecutive pairs among the remaining cards as wings. Candidates without wings are
        // dropped.
        Dictionary<int, int> playcard = Type.FindContinuity(playCard, 3, 0);
        Dictionary<int, int> handcard3 = Type.FindContinuity(handCard, 3, 0);
        int playCardMaxKey = 0;
        int playCardMaxValue = 0;
        foreach (KeyValuePair<int, int> pair in playcard)
        {
            playCardMaxKey = pair.Key;
            playCardMaxValue = pair.Value;
        }
        if (playCardMaxKey % 100 == 1)
        {
            return null;
        }
        int playCardFirstKey = playCardMaxKey - playCardMaxValue + 1;//为搜索做准备，该出牌的初始值
        int sourceFirstKey = 0;//手牌搜索项目的第一张牌

        Dictionary<int, int> Match = new Dictionary<int, int>();
        foreach (KeyValuePair<int, int> pair in handcard3)
        {
            int pairKey = pair.Key;
            if (pairKey == 1)
            {
                pairKey = 14;
            }
            sourceFirstKey = pairKey - pair.Value + 1;//第一种高于这个数
            if (sourceFirstKey > playCardFirstKey && pair.Value >= playCardMaxValue)
            {
                for (int i = 0; i <= pair.Value - playCardMaxValue; i++)
                {
                    // Unlike FindLineCardByCountWithHand, Match keys are the top rank of each
                    // candidate run. For example, hand 5..8 against play 3..4 gives tops 6, 7 and
                    // 8.
                    int add = sourceFirstKey + playCardMaxValue - 1 + i;
                    if (add == 14) add = 1;
                    // Add throws if two hand runs produce the same top rank.
                    Match.Add(add, playCardMaxValue);
                }
            }
            else if (sourceFirstKey == playCardFirstKey && pair.Value > playCardMaxValue)
            {
                for (int i = 0; i < pair.Value - playCardMaxValue; i++)
                {
                    int add = sourceFirstKey + playCardMaxValue + i;
                    if (add == 14) add = 1;
                    Match.Add(add, playCardMaxValue);
                }
            }
            else if (sourceFirstKey < playCardFirstKey && pair.Value - playCardMaxValue > playCardFirstKey - sourceFirstKey)
            {
                for (int i = 0; i <= pair.Value - playCardMaxValue - playCardFirstKey + sourceFirstKey - 1; i++)
                {
                    int add = playCardFirstKey + playCardMaxValue + i;
                    if (add == 14) add = 1;
                    Match.Add(add, playCardMaxValue);
                }

            }
        }

        bool nocheck = true;
        List<List<int>> resultList = new List<List<int>>();
        int serialCount = playCardMaxValue;
        foreach (KeyValuePair<int, int> pair in Match)
        {
            List<int> Player = new List<int>();
            nocheck = true;
            List<int> playCard100 = new List<int>();
            // A fresh copy of the hand for each candidate, so removing this candidate's triples
            // does not affect the others.
            for (int i = 0; i < handCard.Count; i++)
            {
                playCard100.Add(handCard[i]);
            }
            for (int i = 0; i < pair.Value; i++)
            {
                // Ranks are walked down from the top. A top of 1 steps to 0 and wraps to 13, so an
                // ace-topped run continues with 13, 12 and so on.
                int index = pair.Key - i;
                if (index <= 0)
                {
                    index = index + 13;
                }
                Player.Add(index);
                Player.Add(index);
                Player.Add(index);
                for (int j = 0; j < 3; j++)
                {
                    // Removes one card of the rank per pass, three in all, comparing index with
                    // card % 100, so the same cards cannot be reused as wings.
                    for (int z = playCard100.Count - 1; z >= 0; z--)
                    {
                        if (index == playCard100[z] % 100)
                        {
                            playCard100.RemoveAt(z);
                            break;
                        }
                    }
                }
            }


            // The wings come from the first entry FindContinuity returns for the remaining cards
            // with count 2 and the played run length. Its key is treated as the top rank, and
            // pairs are added downward with the same wrap to 13.
            Dictionary<int, int> baby = Type.FindContinuity(playCard100, 2, serialCount);
            if (baby.Count > 0)
            {
                nocheck = false;
                foreach (KeyValuePair<int, int> pair2 in baby)
                {
                    for (int i = 0; i < serialCount; i++)
                    {
                        int index = pair2.Key - i;
                        if (index <= 0)
                        {
                            index = index + 13;
                        }
                        Player.Add(index);
                        Player.Add(index);
                    }
                    break;
                }
            }
            if (!nocheck)
            {
                resultList.Add(Player);
            }
        }
        sw.Stop();
        TimeSpan ts2 = sw.Elapsed;
        double timeSpend = ts2.TotalMilliseconds;
        return resultList;

    }

    //显示提示四张牌
    public Dictionary<int, int> GetTipsBombCard(List<int> handCard, List<int> playCard)
    {
        // Returns null when no played card has a rank of 13 or lower. Otherwise a hand group beats
        // the play if it has more cards, or the same number of cards with a higher rank. Ranks 1
        // and 2 are raised by 100 on both sides.
        bool card13 = true;
        foreach (int num in playCard)
        {
            if (num % 100 <= 13)
            {
                card13 = false;
            }
        }
        if (card13)
        {
            return null;
        }
        else
        {
            Dictionary<int, int> playedCal = new Dictionary<int, int>();
            Dictionary<int, int> two = Type.FindCardByCount(handCard, 4); //查找牌里面有几张牌一样的
            int playHelp = 0;
            // The played rank is taken from the first played card only. Ranks 1 and 2 get +100,
            // matching the hand side below.
            if (playCard[0] % 100 != 1 && playCard[0] % 100 != 2)
            {
                playHelp = playCard[0] % 100;
            }
            else
            {
                playHelp = playCard[0] % 100 + 100;
            }

            foreach (KeyValuePair<int, int> pair in two)
            {
                int key1 = pair.Key;
                if (pair.Key == 1 || pair.Key == 2)
                {
                    key1 = pair.Key + 100;
                }
                // A group with more cards than the play wins whatever its rank. The result keeps
                // raw ranks, and the caller expands each into Value copies.
                if (pair.Value > playCard.Count)
                {
                    playedCal.Add(pair.Key, pair.Value);
                }
                else if ((pair.Value) == playCard.Count && key1 > playHelp)
                {
                    playedCal.Add(pair.Key, pair.Value);
                }
            }

            return playedCal;
        }
    }

}
