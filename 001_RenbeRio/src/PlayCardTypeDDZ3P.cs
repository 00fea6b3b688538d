/*
 * Classifies a selected set of card values into a play type and finds runs and groups in a hand.
 * Each card's rank is its value modulo 100, and values above 500 are handled apart from the ranks.
 * IsCanPlay tries each shape predicate in a fixed order, and the first match decides the type.
 * Every matching predicate also writes the deciding rank into _iKeyValue, which callers read
 * through Value after a check. The Find methods build on FindContinuity to list runs, and
 * FindCardByCount lists ranks held at least a given number of times.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Eldeto.DDZ3P;
using Eldeto.Common;

public class PlayCardTypeDDZ3P : MonoBehaviour
{

    /// <summary>
    /// Holds the rank that decided the last successful check, such as the triple's rank or the top
    /// of a run. Only a match writes it, so after a failed check it still holds an earlier result.
    /// </summary>
    int _iKeyValue = 0;

    public int Value
    {
        set
        {
            this._iKeyValue = value;
        }
        get
        {
            return this._iKeyValue;
        }
    }

    /// <summary>
    /// Order matters because the first match wins and its _iKeyValue stays. For example, four cards
    /// of one rank fail IsThreeSingle, since it needs two distinct ranks, and then match IsBomb. A
    /// null or empty list returns ctError without touching _iKeyValue.
    /// </summary>
    public CARDType IsCanPlay(List<int> temp)
    {
        CARDType ct;
        ct = CARDType.ctError;
        if (temp == null) return ct;
        if (temp.Count == 0) return ct;

        if (IsSingle(temp))//单张 
        {
            ct = CARDType.ctOne;
        }
        else if (IsDouble(temp))//对牌
        {
            ct = CARDType.ctTwo;
        }
        else if (IsThree(temp))//三张
        {
            ct = CARDType.ctThree;
        }
        else if (IsThreeSingle(temp))//三带一
        {
            ct = CARDType.ctThreeOne;
        }
        else if (IsBomb(temp))//四炸弹
        {
            ct = CARDType.ctBombJ;
            // IsBomb accepts only two or four cards, so the count alone picks between the two-card
            // and four-card bomb types below.
            if (temp.Count > 4)
            {
                ct = (CARDType)(14 + temp.Count - 4);
            }
            else if (temp[0] > 500)
            {
                ct = CARDType.ctBombJ;
            }
            else
            {
                ct = CARDType.ctBomb4;
            }

        }
        else if (IsThreeBringDouble(temp))
        {
            ct = CARDType.ctThreeTwo;
        }
        else if (IsShunZi(temp))
        {
            ct = CARDType.ctSerial;
        }
        else if (IsDoubleShunZi(temp))
        {
            ct = CARDType.ctDoubleSerial;
        }
        else if (IsBombWithTwo(temp))
        {
            ct = CARDType.ctBombBringTwo;
        }
        else if (IsPlane(temp))
        {
            ct = CARDType.ctPlane;
        }
        else if (IsPlaneWithWings(temp))
        {
            ct = CARDType.ctPlaneTwo;
        }

        return ct;
    }

    /// <summary>
    /// A single card's rank is its key, for example 207 gives 7.
    /// </summary>
    public bool IsSingle(List<int> temp)//单牌
    {
        if (temp.Count == 1)
        {
            _iKeyValue = (int)temp[0] % 100;
            return true;
        }
        return false;
    }

    public bool IsDouble(List<int> temp)//对子
    {
        if (temp.Count != 2) return false;
        if (temp[0] % 100 != temp[1] % 100) return false;
        _iKeyValue = (int)temp[0] % 100;
        return true;
    }

    public bool IsThree(List<int> temp)
    {
        if (temp.Count != 3) return false;
        int index = temp[0] % 100;
        foreach (int i in temp)
        {
            if (index != i % 100) return false;
        }
        _iKeyValue = (int)temp[0] % 100;
        return true;
    }

    /// <summary>
    /// Counts cards per rank and needs exactly two ranks with one of them held three times. For
    /// example, [105,205,305,107] gives {5:3, 7:1}, so the key is 5.
    /// </summary>
    public bool IsThreeSingle(List<int> temp)//三带一
    {
        if (temp.Count != 4) return false;
        Dictionary<int, int> card = new Dictionary<int, int>();
        for (int i = 0; i < temp.Count; i++)
        {
            if (card.ContainsKey(temp[i] % 100))
            {
                card[temp[i] % 100]++;
            }
            else
            {
                card.Add(temp[i] % 100, 1);
            }
        }

        if (card.Count == 2 && card.ContainsValue(3))
        {
            foreach (KeyValuePair<int, int> kvp in card)
            {
                if (kvp.Value == 3)
                {
                    _iKeyValue = (int)kvp.Key % 100;
                }
            }
            return true;
        }

        return false;
    }

    public bool IsBomb(List<int> temp)//四炸
    {
        // Two cards count as a bomb only if neither value is below 500. Such a pair gets key 999,
        // which is above any rank modulo 100.
        if (temp.Count == 2)
        {
            bool l_isKingCard = false;
            foreach (var item in temp)
            {
                if (item < 500)
                {
                    l_isKingCard = true;
                    break;
                }
            }
            if (!l_isKingCard)
            {
                _iKeyValue = 999;
                return true;
            }
        }

        // Otherwise it needs four cards of one rank, and that rank becomes the key.
        if (temp.Count != 4) return false;
        int index = temp[0] % 100;
        foreach (int i in temp)
        {
            if (index != i % 100) return false;
        }

        _iKeyValue = index;
        return true;
    }

    /// <summary>
    /// With five cards, a rank held three times plus a rank held twice is the only split that sets
    /// both flags. The key is the triple's rank.
    /// </summary>
    public bool IsThreeBringDouble(List<int> temp)//三带二
    {
        if (temp.Count != 5) return false;
        Dictionary<int, int> card = new Dictionary<int, int>();
        foreach (int i in temp)
        {
            if (card.ContainsKey(i % 100))
            {
                card[i % 100]++;
            }
            else
            {
                card.Add(i % 100, 1);
            }
        }

        var result = (from i in card orderby i.Value descending, i.Key descending select i);
        bool p = false;
        bool h = false;
        int n = 0;

        foreach (KeyValuePair<int, int> kvp in result)
        {
            if (kvp.Value == 2)
            {
                p = true;
            }
            else if (kvp.Value == 3)
            {
                h = true;
                n = kvp.Key;
            }
        }

        if (p && h)
        {
            _iKeyValue = (int)n % 100;
        }

        return p && h;

    }

    public bool IsShunZi(List<int> temp)//判断是否为顺子
    {
        if (temp.Count < 5) return false;
        return IsCardListContinuity(temp);
    }

    /// <summary>
    /// Needs an even count of at least six, and every rank must appear exactly twice. Rank 2 is
    /// refused outright, and the distinct ranks must then form one unbroken run. For example,
    /// 3,3,4,4,5,5 passes with key 5.
    /// </summary>
    public bool IsDoubleShunZi(List<int> temp)//判断双连
    {
        if (temp.Count < 6 || temp.Count % 2 != 0) return false;

        Dictionary<int, int> card = new Dictionary<int, int>();
        List<int> pai = new List<int>();

        foreach (int i in temp)
        {
            if (card.ContainsKey(i % 100))
            {
                card[i % 100]++;
            }
            else
            {
                card.Add(i % 100, 1);
            }
        }

        var result = (from i in card orderby i.Value, i.Key select i);

        foreach (KeyValuePair<int, int> kvp in result)
        {
            if (kvp.Value != 2 || kvp.Key == 2) return false;
            if (!pai.Contains(kvp.Key))
            {
                pai.Add(kvp.Key);
            }
        }

        return IsCardListContinuity(pai);

    }
    /// <summary>
    /// Every rank must appear exactly three times. Because all counts are equal, the ordering
    /// leaves pai in ascending rank.
    /// </summary>
    public bool IsPlane(List<int> temp)//飞机
    {
        if (temp.Count < 6 || temp.Count % 3 != 0) return false;

        Dictionary<int, int> card = new Dictionary<int, int>();
        List<int> pai = new List<int>();

        foreach (int i in temp)
        {
            if (card.ContainsKey(i % 100))
            {
                card[i % 100]++;
            }
            else
            {
                card.Add(i % 100, 1);
            }
        }

        var result = (from i in card orderby i.Value, i.Key select i);

        foreach (KeyValuePair<int, int> kvp in result)
        {
            if (kvp.Value != 3) return false;
            if (!pai.Contains(kvp.Key))
            {
                pai.Add(kvp.Key);
            }
        }

        // For two triples, ranks 1 and 2 are refused, while ranks 1 and 13 are accepted with key
        // 14 so that this pair ranks above 12 and 13.
        if (pai.Count == 2)
        {
            if (pai[0] % 100 == 1 && pai[1] % 100 == 2)
            {
                return false;
            }

            if (pai[0] % 100 == 1 && pai[1] % 100 == 13)
            {
                _iKeyValue = 14;
                return true;
            }
        }

        return IsCardListContinuity(pai);
    }

    /// <summary>
    /// Needs six or eight cards with exactly one rank held four times. A second four-of-a-kind
    /// returns false at once. The leftover cards, counted as singles or pairs, must add up to an
    /// even number. For example, 9,9,9,9,3,5 gives single = 2, so it passes with key 9.
    /// </summary>
    public bool IsBombWithTwo(List<int> temp)
    {
        if (temp.Count != 6 && temp.Count != 8) return false;

        Dictionary<int, int> card = new Dictionary<int, int>();
        List<int> BombCard = new List<int>();
        List<int> DoubleCard = new List<int>();

        foreach (int i in temp)
        {
            if (card.ContainsKey(i % 100))
            {
                card[i % 100]++;
            }
            else
            {
                card.Add(i % 100, 1);
            }
        }

        var result = (from i in card orderby i.Value descending, i.Key select i);
        int single = 0;

        foreach (KeyValuePair<int, int> kvp in result)
        {

            if (kvp.Value == 4)
            {
                if (BombCard.Count == 1)
                {
                    return false;
                }
                BombCard.Add(kvp.Key);

            }
            else if (kvp.Value == 2)
            {
                single += 2;
                DoubleCard.Add(kvp.Key);
            }
            else if (kvp.Value == 1)
            {
                single += 1;
                DoubleCard.Add(kvp.Key);
            }
        }

        if (single % 2 == 0 && BombCard.Count == 1)
        {
            _iKeyValue = (int)BombCard[0] % 100;
            return true;
        }

        return false;
    }
    public bool IsPlaneWithWings(List<int> temp)
    {
        if (temp.Count % 4 != 0 && temp.Count % 5 != 0 && temp.Count >= 8) return false;
        Dictionary<int, int> card = new Dictionary<int, int>();
        List<int> ThreeCard = new List<int>();
        List<int> DoubleCard = new List<int>();
        List<int> SingleCard = new List<int>();


        foreach (int i in temp)
        {
            if (card.ContainsKey(i % 100))
            {
                card[i % 100]++;
            }
            else
            {
                card.Add(i % 100, 1);
            }
        }

        var result = (from i in card orderby i.Value descending, i.Key select i);
        int single = 0;

        // A rank held three times becomes a triple. A rank held four times counts as a triple plus
        // one extra wing card. A pair adds two wing cards and a single adds one.
        foreach (KeyValuePair<int, int> kvp in result)
        {
            if (kvp.Value == 3)
            {
                ThreeCard.Add(kvp.Key);
            }
            else if (kvp.Value == 4)
            {
                ThreeCard.Add(kvp.Key);
                SingleCard.Add(kvp.Key);
                single += 1;
            }
            else if (kvp.Value == 2)
            {
                single += 2;
                DoubleCard.Add(kvp.Key);
            }
            else if (kvp.Value == 1)
            {
                single += 1;
                SingleCard.Add(kvp.Key);
            }
        }

        ThreeCard.Sort();
        // There may be no more distinct wing ranks than triples.
        if (ThreeCard.Count < (SingleCard.Count + DoubleCard.Count))
        {
            return false;
        }
        if (ThreeCard.Count == 2)
        {
            if (ThreeCard[0] % 100 == 1 && ThreeCard[1] % 100 == 2)
            {
                return false;
            }

            // Same two-triple rule as IsPlane: ranks 1 and 2 are refused, and ranks 1 and 13 get
            // key 14.
            if (ThreeCard[0] % 100 == 1 && ThreeCard[1] % 100 == 13)
            {
                _iKeyValue = 14;
                return true;
            }
        }

        bool iscontinuty = IsCardListContinuity(ThreeCard);
        int iThersSize = ThreeCard.Count;
        bool result2 = false;
        if (iscontinuty)
        {


            // The wing cards must number one per triple or two per triple. For example,
            // 3,3,3,4,4,4,5,6 gives triples [3,4] and single = 2, so it passes with key 3. The key
            // is the lowest triple rank and replaces the one IsCardListContinuity just set.
            if ((iThersSize == single) || (iThersSize * 2 == single))
            {
                _iKeyValue = (int)ThreeCard[0] % 100;
                result2 = true;
            }


        }
        return result2;
    }



    /// <summary>
    /// Passes only if FindContinuity, using a limit equal to the list length, reports a single run
    /// covering every card. The key is then the highest rank, or 1 when the run holds both 13 and
    /// 1. For example, [10,11,12,13,1] gives the run {1:5}, so the key is 1.
    /// </summary>
    public bool IsCardListContinuity(List<int> temp)//判断是否连续
    {
        Dictionary<int, int> dic = FindContinuity(temp, 1, temp.Count);
        if (dic.Count == 0) return false;
        if (dic.Count > 1) return false;
        if (dic.First().Value != temp.Count) return false;

        int max = 0;
        bool b = false;
        for (int i = 0; i < temp.Count; i++)
        {
            if (((int)temp[i]) % 100 >= max)
                max = (int)temp[i] % 100;
            if (((int)temp[i]) % 100 == 1)
                b = true;
        }

        if (max % 100 == 13 && b)
        {
            _iKeyValue = 1;
        }
        else
        {
            _iKeyValue = max;
        }

        return true;
    }

    /// <summary>
    /// The list must not be empty, because index 0 is read. Two cards pass if their ranks are
    /// adjacent or are 1 and 13. Longer lists pass if they span from 1 to 13 or contain any two
    /// adjacent ranks.
    /// </summary>
    public bool IsCardListPartContinuity(List<int> temp)
    {
        List<int> mtemp = (from i in temp orderby i % 100 select i % 100).ToList();
        if (temp.Count == 2)
        {
            if (mtemp[1] - mtemp[0] == 1 || (mtemp[1] - mtemp[0] == 12))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        if (mtemp[0] == 1 && mtemp[temp.Count - 1] == 13)
        {
            return true;
        }

        for (int i = 1; i < temp.Count; i++)
        {
            if ((((int)mtemp[i] % 100) - (int)mtemp[i - 1]) == 1)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Returns a map from the rank that ends each run to the run's length. Pair is the number of
    /// copies a rank needs in order to join a run. When limit is 0, the minimum length defaults to
    /// 5, 3 or 2 for Pair 1, 2 or 3.
    /// </summary>
    public Dictionary<int, int> FindContinuity(List<int> temp, int Pair = 1, int limit = 0)
    {
        if (limit == 0)
        {
            if (Pair == 1)
                limit = 5;
            else if (Pair == 2)
                limit = 3;
            else if (Pair == 3)
                limit = 2;
        }

        List<int> card = new List<int>();
        Dictionary<int, int> d = new Dictionary<int, int>();
        Dictionary<int, int> dRslut = new Dictionary<int, int>();
        foreach (int item in temp)
        {
            int iTemp = item;
            // Ranks of 14 and above are dropped before counting.
            if (iTemp % 100 >= 14)
            {
                continue;
            }

            if (d.ContainsKey(iTemp % 100))
            {
                d[iTemp % 100]++;
            }
            else
            {
                d.Add(iTemp % 100, 1);
            }
        }
        var result = (from i in d orderby i.Key % 100 select i);

        foreach (KeyValuePair<int, int> kvp in result)
        {
            if (kvp.Value >= Pair)
            {
                card.Add((int)kvp.Key);
            }
        }

        // The pair of ranks 1 and 13 alone is reported as a run of two ending at 1, as long as the
        // limit allows two.
        if (card.Count == 2 && card.Contains(1) && card.Contains(13) && card.Count >= limit)
        {
            dRslut.Add(1, 2);
            return dRslut;

        }

        Dictionary<int, int> mContinueValue = new Dictionary<int, int>();
        foreach (int item in card)
        {
            // Rank 2 never joins a run.
            if (item >= 14 || item == 2) continue;
            // Ranks are visited in ascending order. A rank extends the run that ended one below it
            // by moving that entry up, and otherwise starts a new run of length 1.
            if (!mContinueValue.ContainsKey(item - 1))
            {
                if (!mContinueValue.ContainsKey(item))
                {
                    mContinueValue.Add(item, 1);
                }
            }
            else
            {

                int temp2 = mContinueValue[item - 1];
                mContinueValue.Remove(item - 1);
                mContinueValue.Add(item, ++temp2);
                // When a run reaches 13 and rank 1 is held, the run is moved to end at 1 with one
                // added to its length. Rank 1 came first in the order, so its own length-1 entry
                // is removed before this.
                if (item == 13 && card.Contains(1) && temp2 != 13)
                {

                    mContinueValue.Remove(item);
                    if (mContinueValue.ContainsKey(1))
                    {
                        mContinueValue.Remove(1);
                    }
                    mContinueValue.Add(1, ++temp2);

                }
            }

        }

        foreach (KeyValuePair<int, int> kvp in mContinueValue)
        {

            // Runs from the limit up to 12 long are kept, except that a 12-long run ending at 12
            // is stored as 11.
            if (kvp.Value >= limit && kvp.Value <= 12)
            {
                if (kvp.Value == 12 && kvp.Key == 12)
                {
                    dRslut.Add(kvp.Key, kvp.Value - 1);
                }
                else
                {

                    dRslut.Add(kvp.Key, kvp.Value);
                }

            }
            else
            {
                // Runs shorter than the limit also reach this branch, but for them the loop bound
                // is negative, so they add nothing.
                for (int m = 0; m <= (kvp.Value - 12); m++)
                {
                    if (m == 1)
                    {
                        dRslut.Add(11, 11);
                    }
                    else
                    {

                        dRslut.Add(13 - m, 12);
                    }
                }
            }
        }
        return dRslut;
    }

    /// <summary>
    /// These three wrappers use the default minimum lengths: 5 for single runs, 3 for paired runs
    /// and 2 for triples.
    /// </summary>
    public Dictionary<int, int> FindShunZi(List<int> temp)
    {
        Dictionary<int, int> Sunziresult = FindContinuity(temp);
        return Sunziresult;
    }

    public Dictionary<int, int> FindTwoShunZi(List<int> temp)
    {
        Dictionary<int, int> Sunziresult = FindContinuity(temp, 2);
        return Sunziresult;
    }

    public Dictionary<int, int> FindPlane(List<int> temp)
    {
        Dictionary<int, int> PlaneResult = FindContinuity(temp, 3);
        return PlaneResult;
    }

    /// <summary>
    /// Groups the cards by rank and returns each rank held at least count times, together with its
    /// count.
    /// </summary>
    public Dictionary<int, int> FindCardByCount(List<int> temp, int count)//寻找temp中至少有count张的牌
    {
        Dictionary<int, int> card = new Dictionary<int, int>();
        Dictionary<int, int> rslut = new Dictionary<int, int>();
        foreach (int item in temp)
        {
            int iTemp = item;
            // When count is 4 or more, values above 500 are pooled under key 500. The pool is
            // reported only when it holds exactly four cards.
            if (iTemp > 500 && count >= 4)
            {
                if (card.ContainsKey(500))
                {
                    card[500]++;
                }
                else
                {
                    card.Add(500, 1);
                }
                continue;
            }
            int itemp = iTemp % 100;
            if (itemp == 1 || itemp == 2)
            {
                // When count is 4, ranks 1 and 2 are keyed 101 and 102, so they sort after other
                // ranks with the same count. Taking the key modulo 100 on output restores their
                // ranks.
                if (count == 4)
                {
                    itemp = itemp + 100;
                }
            }

            if (card.ContainsKey(itemp))
            {
                card[itemp]++;
            }
            else
            {
                card.Add(itemp, 1);
            }
        }
        var result = (from i in card orderby i.Value, i.Key select i);

        foreach (KeyValuePair<int, int> kvp in result)
        {
            if (kvp.Value >= count && kvp.Key != 500)
            {
                rslut.Add(kvp.Key % 100, kvp.Value);
            }
            else if (kvp.Value == 4 && kvp.Key == 500 && count >= 4)
            {
                rslut.Add(kvp.Key, kvp.Value);
            }
        }
        return rslut;
    }
}
