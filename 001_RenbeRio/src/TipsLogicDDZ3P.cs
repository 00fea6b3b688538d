/*
 * Builds hint plays: given a hand and the cards just played, it lists the combinations in the hand
 * that beat that play. GetCardListFromHandByList is the entry point. It picks a finder by
 * CARDType, turns the finders' rank-to-count dictionaries into concrete card lists, and can append
 * four-of-a-kind groups and the 514/515 pair as extra options. Cards are compared by value % 100,
 * with ranks 1 and 2 shifted above 13 so they order highest, and runs treat a top of 1 as 14.
 * Every finder calls the PlayCardTypeDDZ3P component fetched in Start, so hints cannot be
 * requested before Start has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Eldeto.DDZ3P;
using System.Diagnostics;

public class TipsLogicDDZ3P : MonoBehaviour {
    /// <summary>
    /// Null until Start assigns it; the finders dereference it without a check.
    /// </summary>
    private PlayCardTypeDDZ3P Type;
    public List<int> PlayCardList;

    private void Start() {
        // GetComponent returns null when this GameObject has no PlayCardTypeDDZ3P, and every later
        // finder would then throw.
        Type = transform.GetComponent<PlayCardTypeDDZ3P>();
    }

    /// <summary>
    /// 通过两个List<int>返回手牌中可以完全打出出牌
    /// </summary>
    /// <param name="handCard">手牌名单</param>
    /// <param name="playCard">出牌名单</param>
    /// <returns></returns>
    public List<List<int>> GetCardListFromHandByList(List<int> handCard, List<int> playCard, CARDType ty) {
        int playcount = playCard.Count;
        List<List<int>> li = new List<List<int>>();
        // An empty play, ctError or ctNone yields null rather than an empty list, so callers must
        // check for null.
        if (playcount == 0 || ty == CARDType.ctError || ty == CARDType.ctNone) {
            return null;
        }
        // tips collects rank-to-count results from the dictionary finders; the whole-hand branches
        // (three with one, three with two, plane with wings, four with two) fill li directly and
        // leave tips empty.
        Dictionary<int, int> tips = new Dictionary<int, int>();

        if (ty == CARDType.ctOne) {
            tips = GetTipsSingleCard(handCard, playCard);
        }
        else if (ty == CARDType.ctTwo) {
            tips = GetTipsTwoCard(handCard, playCard);
        }
        else if (ty == CARDType.ctThree) {
            tips = GetTipsThreeCard(handCard, playCard);
        }
        else if (ty == CARDType.ctThreeOne) {
            li = GetTipsThreeBringOneCard(handCard, playCard);
        }
        else if (ty == CARDType.ctThreeTwo) {
            li = GetTipsThreeBringTwoCard(handCard, playCard);
        }
        else if (ty == CARDType.ctSerial) {
            tips = GetTipsShunZiCard(handCard, playCard);
        }
        else if (ty == CARDType.ctDoubleSerial) {
            tips = GetTipsDoubleShunZiCard(handCard, playCard);
        }
        else if (ty == CARDType.ctPlane) {
            tips = GetTipsPlaneCard(handCard, playCard);
        }
        else if (ty == CARDType.ctPlaneTwo) {
            // The wing finder returns null when the played plane tops out at rank 1, leaving li
            // empty; when it succeeds it is run a second time for the assignment.
            if (GetTipsPlaneWithWingCard(handCard, playCard) != null) {
                li = GetTipsPlaneWithWingCard(handCard, playCard);
            }
        }
        else if (ty == CARDType.ctBombBringTwo) {
            li = GetTipsBombWithTwoCard(handCard, playCard);
        }
        else {
            // Every other type, bombs included, goes to GetTipsBombCard, which returns null when
            // the play holds only ranks above 13.
            tips = GetTipsBombCard(handCard, playCard);
        }

        bool isNoBomb = false;
        // tips is null when a run finder found no run in hand or the played run ends on rank 1, or
        // when the bomb finder met a play of only high ranks; li is still empty here, so only
        // bombs can be offered.
        if (tips == null) {

            // A play of four zero cards passes GetTipsBombCard's check (0 is not above 13) with
            // max 0, so every group of four or more copies plus the 514/515 pair qualifies; a hand
            // with four 7s, 514 and 515 gives {7:4, 514:2}.
            List<int> playcard = new List<int>();
            playcard.Add(0);
            playcard.Add(0);
            playcard.Add(0);
            playcard.Add(0);
            // Only types whose enum value is below 14 get bombs offered; for values of 14 and up
            // li is returned as it is.
            if ((int)ty < 14) {
                var bombli = GetTipsBombCard(handCard, playcard);
                if (bombli == null) {
                    return li;
                }
                foreach (var item in bombli) {
                    List<int> mList = new List<int>();
                    for (int i = 0; i < item.Value; i++) {
                        // Ordinary ranks are repeated Value times (7,7,7,7); the key 514 expands
                        // with key + i to 514 then 515.
                        if (item.Key < 500) {
                            mList.Add(item.Key);
                        } else {
                            mList.Add(item.Key + i);
                        }
                    }
                    li.Add(mList);
                }

            }
            isNoBomb = true;
            return li;
        }
        
        // Reached when a finder returned an empty dictionary and no whole-hand finder produced a
        // list; the same bomb-only fallback is returned.
        if (tips.Count == 0 && li.Count == 0) {
            List<int> playcard = new List<int>();
            playcard.Add(0);
            playcard.Add(0);
            playcard.Add(0);
            playcard.Add(0);
            if ((int)ty < 14) {
                var bombli = GetTipsBombCard(handCard, playcard);
                if (bombli == null) {
                    return li;
                }
                foreach (var item in bombli) {
                    List<int> mList = new List<int>();
                    for (int i = 0; i < item.Value; i++) {
                        if (item.Key < 500) {
                            mList.Add(item.Key);
                        } else {
                            mList.Add(item.Key + i);
                        }
                    }
                    li.Add(mList);
                }

            }
            isNoBomb = true;
            return li;
        }


        // Turns each rank-to-count entry into cards; for runs the key is the lowest rank and the
        // value the run length.
        foreach (var item in tips) {
            // Singles, pairs, triples and bomb-type entries are one rank repeated Value times,
            // except a count-2 entry keyed 514 or above, which becomes 514 and 515.
            if (ty == CARDType.ctOne || ty == CARDType.ctTwo || ty == CARDType.ctThree || (int)ty >= 14) {
                List<int> mList = new List<int>();
                for (int i = 0; i < item.Value; i++) {
                    if (item.Value == 2 && item.Key >= 514) {
                        mList.Add(item.Key + i);
                    } else {
                        mList.Add(item.Key);
                    }
                }
                li.Add(mList);
            } else if (ty == CARDType.ctSerial || ty == CARDType.ctDoubleSerial || ty == CARDType.ctPlane) {
                List<int> mList = new List<int>();
                for (int i = 0; i < item.Value; i++) {
                    if (item.Key + i == 14) {
                        mList.Add(1);
                        if (ty == CARDType.ctDoubleSerial) {
                            mList.Add(1);
                        } else if (ty == CARDType.ctPlane) {
                            mList.Add(1);
                            mList.Add(1);
                        }
                    } else {
                        mList.Add(item.Key + i);
                        if (ty == CARDType.ctDoubleSerial) {
                            mList.Add(item.Key + i);
                        } else if (ty == CARDType.ctPlane) {
                            mList.Add(item.Key + i);
                            mList.Add(item.Key + i);
                        }
                    }
                }
                li.Add(mList);
            }

        }
        // isNoBomb is set only just before the early returns, so this always runs: for types below
        // 14, bombs in hand are appended after the ordinary hints.
        if (!isNoBomb) {
            List<int> playcard = new List<int>();
            playcard.Add(0);
            playcard.Add(0);
            playcard.Add(0);
            playcard.Add(0);
            if ((int)ty < 14) {
                var bombli = GetTipsBombCard(handCard, playcard);
                if (bombli == null) {
                    return li;
                }
                foreach (var item in bombli) {
                    List<int> mList = new List<int>();
                    for (int i = 0; i < item.Value; i++) {
                        if (item.Key < 500) {
                            mList.Add(item.Key);
                        } else {
                            mList.Add(item.Key + i);
                        }
                    }
                    li.Add(mList);
                }

            }
        }
        return li;


    }

    /// <summary>
    /// 查找提示单张
    /// </summary>
    /// <param name="handCard">手牌</param>
    /// <param name="playCard">上家出的牌</param>
    /// <returns></returns>
    public Dictionary<int, int> GetTipsSingleCard(List<int> handCard, List<int> playCard) {

        // handli is read as rank to count; counts only steer the order, and each hit is emitted as
        // one card.
        Dictionary<int, int> handli = Type.FindCardByCount(handCard, 1);

        Dictionary<int, int> li = new Dictionary<int, int>();

        // The played rank and the hand ranks get +200 when they are 1, 2 or above 13, so they
        // outrank 3 to 13. Example: a played 2 becomes 202; a hand 1 (201) does not beat it, while
        // 14 (214) does.
        int max = playCard[0] % 100; //获取出牌的值

        if (max == 1 || max == 2 || max > 13) {
            max = max + 200;
        }

        foreach (var item in handli) {
            int key = item.Key;
            if (key == 1 || key == 2 || key > 13) {
                key = item.Key + 200;
            }

            if (key > max) {
                li.Add(key, item.Value);
            }
        }

        // Sorting by count first offers ranks held fewer times before those that would break a
        // larger group; within a count, lower ranks come first.
        var tips = li.OrderBy(i => i.Value).ThenBy(i => i.Key);

        Dictionary<int, int> tipsResult = new Dictionary<int, int>();
        foreach (var item in tips) {
            // % 100 undoes the +200 shift, and the shifted keys 201, 202, 214, 215 stay distinct
            // from plain 3 to 13 after it; the result is built in the sorted order.
            tipsResult.Add(item.Key % 100, 1);
        }

        return tipsResult;
    }

    /// <summary>
    /// 查找提示对子
    /// </summary>
    /// <param name="handCard">手牌</param>
    /// <param name="playCard">上家出的牌</param>
    /// <returns></returns>
    public Dictionary<int, int> GetTipsTwoCard(List<int> handCard, List<int> playCard) {

        // Same ranking and ordering as GetTipsSingleCard, applied to the count-2 groups; each hit
        // is emitted as a pair.
        Dictionary<int, int> handli = Type.FindCardByCount(handCard, 2);

        Dictionary<int, int> li = new Dictionary<int, int>();

        int max = playCard[0] % 100; //获取出牌的值

        if (max == 1 || max == 2 || max > 13) {
            max = max + 200;
        }

        foreach (var item in handli) {
            int key = item.Key;
            if (key == 1 || key == 2 || key > 13) {
                key = item.Key + 200;
            }

            if (key > max) {
                li.Add(key, item.Value);
            }
        }

        var tips = li.OrderBy(i => i.Value).ThenBy(i => i.Key);

        Dictionary<int, int> tipsResult = new Dictionary<int, int>();
        foreach (var item in tips) {
            tipsResult.Add(item.Key % 100, 2);
        }

        return tipsResult;
    }

    /// <summary>
    /// 查找提示三张
    /// </summary>
    /// <param name="handCard">手牌</param>
    /// <param name="playCard">上家出的牌</param>
    /// <returns></returns>
    public Dictionary<int, int> GetTipsThreeCard(List<int> handCard, List<int> playCard) {

        // Same scheme for triples, except that among hand ranks only 1 and 2 are shifted by 200.
        Dictionary<int, int> handli =  Type.FindCardByCount(handCard, 3);
        Dictionary<int, int> li = new Dictionary<int, int>();

        int max = playCard[0] % 100; //获取出牌的值

        if (max == 1 || max == 2 || max > 13) {
            max = max + 200;
        }

        foreach (var item in handli) {
            int key = item.Key;
            if (key == 1 || key == 2) {
                key = item.Key + 200;
            }
            if (key > max) {
                li.Add(key, item.Value);
            }
        }

        var tips = li.OrderBy(i => i.Value).ThenBy(i => i.Key);

        Dictionary<int, int> tipsResult = new Dictionary<int, int>();
        foreach (var item in tips) {
            tipsResult.Add(item.Key % 100, 3);
        }

        return tipsResult;
    }

    /// <summary>
    /// 查找提示三代一
    /// </summary>
    /// <param name="handCard">手牌</param>
    /// <param name="playCard">上家出的牌 两个元素</param>
    /// <returns></returns>
    public List<List<int>> GetTipsThreeBringOneCard(List<int> handCard, List<int> playCard) {

        // handli and playCardli are triple groups in the hand and in the play; the played triple's
        // rank sets the bar.
        Dictionary<int, int> handli = Type.FindCardByCount(handCard, 3);
        Dictionary<int, int> playCardli = Type.FindCardByCount(playCard, 3);

        Dictionary<int, int> li = new Dictionary<int, int>();

        int maxPlace = -1;
        // Each hand triple whose shifted rank exceeds the played triple's is kept under its
        // shifted key.
        foreach (var item in playCardli) {
            int playItemKey = item.Key;

            if (playItemKey == 1 || playItemKey == 2) {
                playItemKey = playItemKey + 200;
            }

            foreach (var handitem in handli) {
                int key = handitem.Key;
                if (key == 1 || key == 2) {
                    key = handitem.Key + 200;
                }
                if (key > playItemKey) {
                    maxPlace = item.Key;
                    li.Add(key, handitem.Value);
                }
            }
        }
        var tips = li.OrderBy(i => i.Value).ThenBy(i => i.Key);

        //带牌排序，去掉炸弹
        Dictionary<int, int> maxli = new Dictionary<int, int>();
        int otherMax = 0;
        // Kicker candidates come from the count-1 query, with groups of four or more copies left
        // out, and are sorted by count and then shifted rank.
        Dictionary<int, int> _handli = Type.FindCardByCount(handCard, 1);

        Dictionary<int, int> _orderedHandli1 = new Dictionary<int, int>();
        foreach (var item in _handli) {
            int key = item.Key;
            if (key == 1 || key == 2 || key > 13) {
                key = item.Key + 200;
            }
            if (item.Value < 4) {
                _orderedHandli1.Add(key, item.Value); //去掉大于4个的单牌
            }
        }
        var _tips1Results = _orderedHandli1.OrderBy(i => i.Value).ThenBy(i => i.Key);

        List<List<int>> finalResult = new List<List<int>>();
        // Each hint is the triple plus only the first sorted candidate, which is skipped when it
        // has the triple's rank, leaving three cards. Example: candidates 7:1, 9:2, 5:3 sort as 7,
        // 9, 5, so triple 555 gets kicker 7.
        foreach (var item in tips) {
            List<int> firstList = new List<int>();
            otherMax = item.Key;
            firstList.Add(item.Key % 100);
            firstList.Add(item.Key % 100);
            firstList.Add(item.Key % 100);
            foreach (var single in _tips1Results) {

                if (single.Key != item.Key) {
                    firstList.Add(single.Key % 100);
                }
                break;
            }

            finalResult.Add(firstList);
        }

        return finalResult;
    }


    /// <summary>
    /// 查找提示三代二
    /// </summary>
    /// <param name="handCard">手牌</param>
    /// <param name="playCard">上家出的牌</param>
    /// <returns></returns>
    public List<List<int>> GetTipsThreeBringTwoCard(List<int> handCard, List<int> playCard) {

        // Triples are matched as in GetTipsThreeBringOneCard; kickers come from the count-2 query
        // and are added as two copies of one rank.
        Dictionary<int, int> handli = Type.FindCardByCount(handCard, 3);
        Dictionary<int, int> playCardli = Type.FindCardByCount(playCard, 3);
        Dictionary<int, int> li = new Dictionary<int, int>();

        int maxPlace = -1;
        foreach (var item in playCardli) {
            int playItemKey = item.Key;

            if (playItemKey == 1 || playItemKey == 2) {
                playItemKey = playItemKey + 200;
            }

            foreach (var handitem in handli) {
                int key = handitem.Key;
                if (key == 1 || key == 2) {
                    key = handitem.Key + 200;
                }
                if (key > playItemKey) {
                    maxPlace = item.Key;
                    li.Add(key, handitem.Value);
                }

            }
        }
        var tips = li.OrderBy(i => i.Value).ThenBy(i => i.Key);

        //带牌排序，去掉炸弹
        Dictionary<int, int> maxli = new Dictionary<int, int>();
        int otherMax = 0;
        Dictionary<int, int> _handli = Type.FindCardByCount(handCard, 2);
        Dictionary<int, int> _orderedHandli1 = new Dictionary<int, int>();
        foreach (var item in _handli) {
            int key = item.Key;
            if (key == 1 || key == 2 || key > 13) {
                key = item.Key + 200;
            }
            // Candidates whose raw rank equals maxPlace, the played triple's rank recorded above,
            // or -1 when no hand triple beat it, are left out.
            if (item.Key != maxPlace) {
                _orderedHandli1.Add(key, item.Value);
            }
        }
        var _tips1Results = _orderedHandli1.OrderBy(i => i.Value).ThenBy(i => i.Key);

        List<List<int>> finalResult = new List<List<int>>();
        foreach (var item in tips) {
            UnityEngine.Debug.LogFormat("handCard is{0} 个 {1}", item.Value, item.Key);
            List<int> firstList = new List<int>();
            otherMax = item.Key;
            firstList.Add(item.Key % 100);
            firstList.Add(item.Key % 100);
            firstList.Add(item.Key % 100);
            foreach (var single in _tips1Results) {

                if (single.Key != item.Key) {
                    firstList.Add(single.Key % 100);
                    firstList.Add(single.Key % 100);
                }
                break;
            }

            // A hint is kept only when some pair candidate exists; it can still hold only the
            // triple when the first candidate shares the triple's rank.
            if (_orderedHandli1.Count > 0) {
                finalResult.Add(firstList);
            }
        }

        return finalResult;
    }

    /// <summary>
    /// 查找提示顺子
    /// </summary>
    /// <param name="handCard">手牌</param>
    /// <param name="playCard">上家出的牌</param>
    /// <returns></returns>
    public Dictionary<int, int> GetTipsShunZiCard(List<int> handCard, List<int> playCard) {

        var handli = FindLineCardByCountWithHand(handCard, playCard, 1);

        return handli;
    }

    /// <summary>
    /// 查找双顺
    /// </summary>
    /// <param name="handCard">手牌</param>
    /// <param name="playCard">上家出的牌</param>
    /// <returns></returns>
    public Dictionary<int, int> GetTipsDoubleShunZiCard(List<int> handCard, List<int> playCard) {
        var handli = FindLineCardByCountWithHand(handCard, playCard, 2);

        return handli;
    }

    /// <summary>
    /// 查找飞机
    /// </summary>
    /// <param name="handCard">手牌</param>
    /// <param name="playCard">上家出的牌</param>
    /// <returns></returns>
    public Dictionary<int, int> GetTipsPlaneCard(List<int> handCard, List<int> playCard) {
        var handli = FindLineCardByCountWithHand(handCard, playCard, 3);
        return handli;
    }

    /// <summary>
    /// 在手牌中查找能压过上家的连牌
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, int> FindLineCardByCountWithHand(List<int> handcard, List<int> playcard, int Count) {
        // FindContinuity results are read as top rank to run length, for runs of Count copies per
        // rank (1 for singles, 2 for pairs, 3 for triples).
        Dictionary<int, int> handli = Type.FindContinuity(handcard, Count, 0); //在手牌中找连续的牌
        Dictionary<int, int> playli = Type.FindContinuity(playcard, Count, 0);

        if (handli.Count == 0) {
            return null;
        }

        int max = 0; //保存上家出牌值
        int MaxDif = 0;//保存上家的连张数
        // Only the last run found in the play is kept: max is its top rank, MaxDif its length.
        foreach (var item in playli) {
            max = item.Key;
            MaxDif = item.Value;
        }
        // A played run topped by rank 1, which counts as 14, has no higher run of the same length,
        // so null is returned.
        if (max % 100 == 1) {
            return null;
        }

        // begin is the lowest rank of the played run; 3 to 7 gives max 7, MaxDif 5, begin 3.
        int begin = (max - MaxDif + 1);

        int maxValue = 0;

        Dictionary<int, int> li = new Dictionary<int, int>();

        foreach (var item in handli) {
            int key = item.Key;
            // A hand run topped by 1 is treated as ending at 14, so 10 to 1 has top 14 and start
            // 10.
            if (key == 1) {
                key = 14;
            }

            // maxValue is the top minus the length plus one, that is, the lowest rank of the hand
            // run.
            maxValue = key - item.Value + 1; //手牌最大值

            // Each branch emits the windows of MaxDif ranks inside the hand run that start above
            // begin, keyed by start rank; here the hand run starts higher, so all Value - MaxDif +
            // 1 windows qualify.
            if (maxValue > begin && item.Value >= MaxDif) {
                for (int i = 0; i <= item.Value - MaxDif; i++) {
                    int p = maxValue + i;
                    if (p == 14) {
                        p = 1;
                    }
                    li.Add(p, MaxDif);
                }
            }
            else if (maxValue == begin && item.Value > MaxDif) {
                // Same start as the played run: the first window would only tie, so windows start
                // from begin + 1. Example: play 3 to 7 and hand 3 to 9 give starts 4 and 5, that
                // is 4-8 and 5-9.
                for (int i = 0; i <= item.Value - MaxDif - 1; i++) {
                    int p = maxValue + i + 1;
                    if (p == 14) {
                        p = 1;
                    }
                    li.Add(p, MaxDif);
                }
            }
            else if ((maxValue < begin) && (item.Value - MaxDif) > (begin - maxValue)) {
                // The hand run starts lower: windows start at begin + 1 and run to the hand run's
                // end; with begin 5, MaxDif 5 and hand 3 to 10 only the window 6-10 fits.
                for (int i = 0; i <= (item.Value - MaxDif) - (begin - maxValue) - 1; i++) {
                    int p = begin + 1 + i;
                    if (p == 14) {
                        p = 1;
                    }
                    li.Add(p, MaxDif);
                }
            }
        }

        return li;
    }

    /// <summary>
    /// 查找飞机裙
    /// </summary>
    /// <param name="handCard">手牌</param>
    /// <param name="playCard">上家出的牌</param>
    /// <returns></returns>
    public List<List<int>> GetTipsPlaneWithWingCard(List<int> handCard, List<int> playCard) {
        Stopwatch sw = new Stopwatch();
        sw.Start();
        // Triple runs in the play and the hand are read as top rank to length, as in
        // FindLineCardByCountWithHand.
        Dictionary<int, int> playli = Type.FindContinuity(playCard, 3, 0);
        Dictionary<int, int> handli = Type.FindContinuity(handCard, 3, 0);

        int max = 0; //保存上家出牌值
        int MaxDif = 0;//保存上家的连张数
        foreach (var item in playli) {
            max = item.Key;
            MaxDif = item.Value;
        }
        // A played plane topped by rank 1 leaves nothing higher; the caller checks this null
        // before using the result.
        if (max % 100 == 1) {
            return null;
        }

        int begin = (max - MaxDif + 1);

        int maxValue = 0;

        Dictionary<int, int> deli = new Dictionary<int, int>();

        foreach (var item in handli) {
            int key = item.Key;
            if (key == 1) {
                key = 14;
            }

            maxValue = key - item.Value + 1; //手牌最大值

            // Keys stored in deli are the top rank of each candidate plane, not the start.
            // Example: 333444 plus wings gives max 4, MaxDif 2 and begin 3. Hand triples 5 to 7
            // (key 7, length 3) give maxValue 5 and tops 6 and 7.
            if (maxValue > begin && item.Value >= MaxDif) {
                for (int i = 0; i <= item.Value - MaxDif; i++) {
                    int p = maxValue + MaxDif - 1 + i;
                    if (p == 14) {
                        p = 1;
                    }
                    deli.Add(p, MaxDif);
                }
            }
            else if (maxValue == begin && item.Value > MaxDif) {
                // Same start as the played plane: tops run from begin + MaxDif, one past the
                // played top, up to the hand run's top.
                for (int i = 0; i < item.Value - MaxDif; i++) {
                    int p = maxValue + MaxDif + i;
                    if (p == 14) {
                        p = 1;
                    }
                    deli.Add(p, MaxDif);
                }
            }
            else if ((maxValue < begin) && (item.Value - MaxDif) > (begin - maxValue)) {
                // The hand run starts lower: tops run from begin + MaxDif up to the hand run's
                // top, so every plane starts above begin.
                for (int i = 0; i < (item.Value - MaxDif - (begin - maxValue)); i++) {
                    int p = begin + MaxDif + i;
                    if (p == 14) {
                        p = 1;
                    }
                    deli.Add(p, MaxDif);
                }
            }
        }


        //压牌
        bool isNoAviable = true;
        List<List<int>> finalli = new List<List<int>>();
        // Wing cards per triple are (cards played minus 3 per triple) / triples. Example: 333444
        // with 5 and 6 has 8 cards and MaxDif 2, giving 1; with 55 and 66 it has 10 cards, giving
        // 2.
        int playBringCount = (playCard.Count - 3 * MaxDif) / MaxDif;
        foreach (var item in deli) {
            List<int> planeBringlist = new List<int>();
            isNoAviable = true;
            // removeList is a fresh copy of the hand for each candidate, so removing plane cards
            // leaves handCard and the other candidates untouched.
            List<int> removeList = new List<int>();
            for (int i = 0; i < handCard.Count; i++) {
                removeList.Add(handCard[i]);
            }
            for (int i = 0; i < item.Value; i++) {
                // Walks down from the top rank; a top of 1 counts as 14 so 13 and 12 follow, and
                // 14 is written back as 1.
                int p = (item.Key == 1 ? 14 : item.Key) - i;
                if (p == 14) {
                    p = 1;
                }

                planeBringlist.Add(p);// 飞机外包牌

                planeBringlist.Add(p);// 飞机外包牌

                planeBringlist.Add(p);// 飞机外包牌

                // Removes three cards of rank p, scanning from the end and taking the first match
                // each time, so wings can only come from leftover cards.
                for (int g = 0; g < 3; g++) {
                    for (int j = removeList.Count - 1; j >= 0; j--) {
                        if (p == removeList[j] % 100) {
                            removeList.RemoveAt(j);
                            break;
                        }
                    }
                }

            }


            // Wings are the first MaxDif groups from the count query on the leftovers, each added
            // playBringCount times; with fewer than MaxDif groups the candidate is dropped.
            Dictionary<int, int> tem = Type.FindCardByCount(removeList, playBringCount);
            if (tem.Count >= MaxDif) {
                isNoAviable = false;
                int mNum = 0;
                foreach (var temitem in tem) {

                    if (mNum == MaxDif) {
                        break;
                    }

                    for (int i = 0; i < playBringCount; i++) {
                        planeBringlist.Add(temitem.Key);
                    }

                    mNum++;
                }
            }
            if (!isNoAviable) {
                finalli.Add(planeBringlist);
            }


        }
        sw.Stop();
        TimeSpan ts2 = sw.Elapsed;
        double time = ts2.TotalMilliseconds;
        return finalli;
    }

    /// <summary>
    /// 查找提示炸弹
    /// </summary>
    /// <param name="handCard">手牌</param>
    /// <param name="playCard">上家出的牌</param>
    /// <returns></returns>
    public Dictionary<int, int> GetTipsBombCard(List<int> handCard, List<int> playCard) {
        bool _noBomb = true;
        // _noBomb stays true only when every played card has a rank above 13, as with the 514/515
        // pair; an empty play also returns null here.
        foreach (int pk in playCard) {
            if (pk % 100 <= 13) {
                _noBomb = false;
            }
        }
        if (_noBomb) {
            return null;
        }
        Dictionary<int, int> li = new Dictionary<int, int>();
        Dictionary<int, int> handli = Type.FindCardByCount(handCard, 4);
        int max = 0;
        // Ranks 1 and 2 are shifted by 100 here, not 200, which still puts them above 3 to 13.
        if (playCard[0] % 100 != 1 && playCard[0] % 100 != 2) {
            max = playCard[0] % 100;
        }
        else {
            max = playCard[0] % 100 + 100;
        }
        foreach (var item in handli) {
            int key = item.Key;
            if (key == 1 || key == 2) {
                key = key + 100;
            }


            // A group with more copies than the play has cards beats it outright, while an equal
            // count needs a higher shifted rank; keys are stored unshifted. Example: against 5555,
            // four 1s (101) qualify and four 4s do not.
            if (item.Value > playCard.Count) {
                li.Add(item.Key, item.Value);
            }
            else if (item.Value == playCard.Count && key > max) {
                li.Add(item.Key, item.Value);
            }
        }

        //王炸
        if (handCard.Contains(514) && handCard.Contains(515)) {
            li.Add(514, 2);
        }

        return li;
    }

    /// <summary>
    /// 四带二
    /// </summary>
    /// <param name="handCard">手牌</param>
    /// <param name="playCard">上家出的牌</param>
    /// <returns></returns>
    public List<List<int>> GetTipsBombWithTwoCard(List<int> handCard, List<int> playCard) {
        // Same guard as GetTipsBombCard: a play made only of ranks above 13 returns null.
        bool _noBomb = true;
        foreach (int pk in playCard) {
            if (pk % 100 <= 13) {
                _noBomb = false;
            }
        }
        if (_noBomb) {
            return null;
        }

        List<List<int>> finalli = new List<List<int>>();
        Dictionary<int, int> li = new Dictionary<int, int>();
        Dictionary<int, int> handli = Type.FindCardByCount(handCard, 4);

        Dictionary<int, int> playHandli = Type.FindCardByCount(playCard, 4);

        int max = 0;
        // max comes from the play's four-group only when exactly one is found; otherwise it stays
        // 0 and any four-group in hand qualifies.
        if (playHandli.Count == 1) {
            foreach (var item in playHandli) {
                max = item.Key % 100;
                if (max == 1 || max == 2) {
                    max = max + 100;
                }
            }

        }


        foreach (var item in handli) {
            int key = item.Key;
            if (key == 1 || key == 2) {
                key = key + 100;
            }


            // Groups of more than four copies are kept whatever their rank; groups of exactly four
            // must outrank max, with 1 and 2 shifted by 100.
            if (item.Value > 4) {
                li.Add(item.Key, item.Value);
            }
            else if (item.Value == 4 && key > max) {
                li.Add(item.Key, item.Value);
            }
        }
        // bringSize is the number of extra cards: 2 for two singles, 4 for two pairs.
        int bringSize = playCard.Count - 4;
        
        foreach (var item in li) {
            List<int> ali = new List<int>();
            // A copy of the hand for each candidate; one card of rank p is removed for each copy
            // put into ali.
            List<int> removeList = new List<int>(handCard);
            for (int i = 0; i < item.Value; i++) {
                int p = item.Key;

                ali.Add(p);
                for (int j = removeList.Count - 1; j >= 0; j--) {
                    if (p == removeList[j] % 100) {
                        removeList.RemoveAt(j);
                        break;
                    }
                }

            }


            // Kickers are taken only from what remains after the group's cards are removed.
            Dictionary<int, int> doublehand = Type.FindCardByCount(removeList, 2);
            Dictionary<int, int> singlehand = Type.FindCardByCount(removeList, 1);
            // Two pairs are added only when at least two pair groups remain; otherwise ali keeps
            // the group alone.
            if (bringSize == 4) {
                if (doublehand.Count >= 2) {
                    int num1 = 0;
                    foreach (var item2 in doublehand) {
                        ali.Add(item2.Key % 100);
                        ali.Add(item2.Key % 100);
                        num1++;
                        if (num1 == 2) {
                            break;
                        }
                    }
                }
            } else if (bringSize == 2) {
                if (singlehand.Count < 2) {// 剩下三张单牌，如4333
                    int num1 = 0;
                    foreach (var item2 in doublehand) {
                        ali.Add(item2.Key % 100);
                        ali.Add(item2.Key % 100);
                        num1++;
                        if (num1 == 1) {
                            break;
                        }
                    }
                } else { // 剩下两张单牌，如44321
                    int num1 = 0;
                    foreach (var item2 in singlehand) {
                        ali.Add(item2.Key % 100);
                        num1++;
                        if (num1 == 2) {
                            break;
                        }
                    }
                }
            }
            // Every candidate is added, even when no kickers were attached or bringSize is neither
            // 2 nor 4.
            finalli.Add(ali);
        }





        return finalli;
    }
}
