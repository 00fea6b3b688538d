//---------------------------------------------------------------------
//Desc：具体牌型类
//---------------------------------------------------------------------
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Eldeto.DDZ4P;

// 玩牌方式
public class PlayCardType : MonoBehaviour
{
    /// <summary>
    /// Classifies a list of card values into a CARDType with a comparison key, and finds runs of
    /// consecutive ranks in a hand. A card's rank is its value modulo 100, and the bomb and count
    /// checks pick out jokers by comparing the raw value with 500. IsCanPlay tries the checks in a
    /// fixed order and returns the first match. The single, pair, triple, three-with-pair and bomb
    /// checks also write _iKeyValue, read back through Value, so Value should be read right after
    /// IsCanPlay on the same instance. All run checks and Find helpers rest on FindContinuity,
    /// which maps each run's end rank to its length.
    /// </summary>
    private int _iKeyValue;	//关键牌值，用于比大小

    #region 属性

    public int Value
    {
        get { return _iKeyValue; }
        set { _iKeyValue = value; }
    }

    #endregion

    /// <summary>
    /// 是否可出牌
    /// </summary>
    /// <param name="temp">牌值列表</param>
    /// <returns>牌值类型</returns>
    public CARDType IsCanPlay(List<int> temp) //Δ 是否可出牌
    {
        // Null or empty input falls straight through with ctError. A list that matches no check
        // also ends as ctError.
        var cardType = CARDType.ctError;

        if (temp == null)
        {
            return cardType;
        }

        if (temp.Count == 0)
        {
            return cardType;
        }

        // The order decides overlaps. A four-of-a-kind matches IsBomb before any run check, and
        // five equal ranks fail the three-with-pair test, so they become a bomb.
        if (IsSingle(temp))
        {
            cardType = CARDType.ctOne;
        }
        else if (IsDouble(temp))
        {
            cardType = CARDType.ctTwo;
        }
        else if (IsThree(temp))
        {
            cardType = CARDType.ctThree;
        }
        else if (IsThreeBringDouble(temp))
        {
            cardType = CARDType.ctThreeTwo;
        }
        else if (IsBomb(temp))
        {
            cardType = CARDType.ctBombJ;
            if (temp.Count > 4)
            {
                // Bombs longer than four map to enum values by length: 5 cards give (CARDType)12
                // and 6 cards give 13.
                cardType = (CARDType)(11 + temp.Count - 4);
            }
            else
            {
                // Four jokers are told apart from a plain four-of-a-kind by the first raw value
                // alone.
                if (temp[0] > 500)
                    cardType = CARDType.ctBombJ;
                else
                    cardType = CARDType.ctBomb4;
            }
        }
        else if (IsShunZi(temp))
        {
            cardType = CARDType.ctSerial;
        }
        else if (IsDoubleShunZi(temp))
        {
            cardType = CARDType.ctDoubleSerial;
        }
        else if (IsPlane(temp))
        {
            cardType = CARDType.ctPlane;
        }
        else if (IsPlaneWithWings(temp))
        {
            cardType = CARDType.ctPlaneTwo;
        }
        else
        {
            cardType = CARDType.ctError;
        }

        return cardType;
    }

    /// <summary>
    /// 是否为单张
    /// </summary>
    /// <param name="temp"></param>
    /// <returns></returns>
    public bool IsSingle(List<int> temp) //Δ 是否是单张
    {
        if (temp.Count == 1)
        {
            // The rank only is kept, so equal ranks of different suits compare equal.
            _iKeyValue = temp[0] % 100;
            return true;
        }

        return false;
    }

    /// <summary>
    /// 是否为一对牌
    /// </summary>
    /// <param name="temp"></param>
    /// <returns></returns>
    public bool IsDouble(List<int> temp) //Δ 是否是一对
    {
        if (temp.Count != 2)
        {
            return false;
        }

        // Both cards must share a rank. Duplicate raw values pass the same way.
        if (temp[0] % 100 != temp[1] % 100)
        {
            return false;
        }

        _iKeyValue = temp[0] % 100;
        return true;
    }

    /// <summary>
    /// 是否为3张牌
    /// </summary>
    /// <param name="temp"></param>
    /// <returns></returns>
    public bool IsThree(List<int> temp) //Δ 是否是三张
    {
        if (temp.Count != 3)
        {
            return false;
        }

        int cardnum = temp[0] % 100;

        foreach (int card in temp)
        {
            if (cardnum != card % 100)
            {
                return false;
            }
        }
        _iKeyValue = temp[0] % 100;
        return true;
    }

    /// <summary>
    /// 是否四张以上牌
    /// </summary>
    /// <param name="temp"></param>
    /// <returns></returns>
    public bool IsBomb(List<int> temp)
    {
        // Three or fewer cards are never a bomb, whatever their ranks.
        if (temp.Count < 4)
        {
            return false;
        }

        int cardnum = temp[0] % 100;

        if (temp.Count == 4)
        {
            //看看是否是4张王
            bool bRet = false;
            foreach (int card in temp)
            {
                //如果找到一个小于500的则认为不是王炸
                if (card < 500)
                {
                    bRet = true;
                }
            }
            // bRet stays false only when none of the four values is below 500. The key 999 then
            // outranks any four-card key such as 413.
            if (!bRet)
            {
                //找到的就是王炸
                _iKeyValue = 999;
                return true;
            }
        }

        foreach (int card in temp)
        {
            if (cardnum != card % 100)
            {
                return false;
            }
        }

        // The key puts the card count before the rank, so a longer bomb gets a larger key and
        // bombs of equal length compare by rank.
        _iKeyValue = temp.Count * 100 + cardnum;
        return true;
    }

    /// <summary>
    /// 是否为3带2张牌
    /// </summary>
    /// <param name="temp"></param>
    /// <returns></returns>
    public bool IsThreeBringDouble(List<int> temp) //Δ 是否是3带2
    {
        // Exactly five cards, grouped by rank into counts. For example, [305,105,205,109,209]
        // gives {5:3, 9:2}.
        if (temp.Count != 5)
        {
            return false;
        }

        //先将牌分组
        Dictionary<int, int> dic = new Dictionary<int, int>();

        foreach (int i in temp)
        {
            if (dic.ContainsKey(i % 100))
            {
                dic[i % 100] = dic[i % 100] + 1;
            }
            else
            {
                dic.Add(i % 100, 1);
            }
        }

        //将字典排序
        var dics = from i in dic
                   orderby i.Value descending, i.Key descending
                   select i;

        bool bIsTwo = false;
        bool bIsThree = false;
        int iThreeValue = 0;

        foreach (KeyValuePair<int, int> i in dics)
        {
            //找到一对
            if (i.Value == 2)
            {
                bIsTwo = true;
            }
            else if (i.Value == 3)
            {
                bIsThree = true;
                iThreeValue = i.Key;
            }
        }

        // Five cards can hold only one group of three, so the sort order does not change the
        // result. For the example above, the key becomes 5.
        if (bIsThree && bIsTwo)
        {
            _iKeyValue = iThreeValue % 100;
        }

        return bIsThree && bIsTwo;
    }

    /// <summary>
    /// 是否为顺子
    /// </summary>
    /// <param name="temp"></param>
    /// <returns></returns>
    public bool IsShunZi(List<int> temp) //Δ 是否是5567,注意只有12345有特殊性
    {
        if (temp.Count < 5)
        {
            return false;
        }

        // The raw list goes to IsCardListContinuity, so two cards of one rank shorten the run
        // below the card count and the check fails.
        return IsCardListContinuity(temp);
    }

    /// <summary>
    /// 是否为2连对
    /// </summary>
    /// <param name="temp"></param>
    /// <returns></returns>
    public bool IsDoubleShunZi(List<int> temp)
    {
        // Needs an even count of at least 6, with every rank present exactly twice. The distinct
        // ranks must then form one unbroken run. For example, 3,3,4,4,5,5 gives [3,4,5], which
        // FindContinuity returns as {5:3}.
        if (temp.Count < 6 || temp.Count % 2 != 0)
        {
            return false;
        }

        //先将牌分组
        Dictionary<int, int> dic = new Dictionary<int, int>();
        List<int> list = new List<int>();

        foreach (int i in temp)
        {
            if (dic.ContainsKey(i % 100))
            {
                dic[i % 100] = dic[i % 100] + 1;
            }
            else
            {
                dic.Add(i % 100, 1);
            }
        }

        //将字典排序
        var dics = from i in dic
                   orderby i.Value ascending, i.Key ascending
                   select i;

        //判断是否为2连对 ，1234为连续数数  2为一对 3234 为真
        foreach (KeyValuePair<int, int> i in dics)
        {
            // Any rank appearing once, three or four times rejects the whole list immediately.
            if (i.Value != 2)
            {
                return false;
            }
            if (!list.Contains(i.Key))
            {
                list.Add(i.Key);
            }
        }

        return IsCardListContinuity(list);
    }

    /// <summary>
    /// 是否为飞机
    /// </summary>
    /// <param name="temp"></param>
    /// <returns></returns>
    public bool IsPlane(List<int> temp)
    {
        // Needs a multiple of three, with at least 6 cards and every rank present exactly three
        // times.
        if (temp.Count < 6 || temp.Count % 3 != 0)
        {
            return false;
        }

        //先将牌分组
        Dictionary<int, int> dic = new Dictionary<int, int>();
        List<int> list = new List<int>();

        foreach (int i in temp)
        {
            if (dic.ContainsKey(i % 100))
            {
                dic[i % 100] = dic[i % 100] + 1;
            }
            else
            {
                dic.Add(i % 100, 1);
            }
        }

        //将字典排序
        var dics = from i in dic
                   orderby i.Value ascending, i.Key ascending
                   select i;

        //判断是否为飞机 1234为连续数数  3为一对 3334 为真
        foreach (KeyValuePair<int, int> i in dics)
        {
            if (i.Value != 3)
            {
                return false;
            }
            if (!list.Contains(i.Key))
            {
                list.Add(i.Key);
            }
        }
        // All groups have count 3, so list is in ascending rank order here. A pair of triples of
        // ranks 1 and 2 is rejected, while 1 and 13 is accepted without the run check.
        if (list.Count == 2)
        {
            if (list[0] % 100 == 1 && list[1] % 100 == 2)
            {
                return false;
            }
            else if (list[0] % 100 == 1 && list[1] % 100 == 13)
            {
                return true;
            }
        }

        return IsCardListContinuity(list);
    }

    /// <summary>
    /// 是否为飞机带对子
    /// </summary>
    /// <param name="temp"></param>
    /// <returns></returns>
    public bool IsPlaneWithWings(List<int> temp)
    {
        // Needs 10, 15, 20 and so on cards. A rank with five cards counts as both a triple and a
        // pair, so it goes into both lists.
        if (temp.Count < 10 || temp.Count % 5 != 0)
        {
            return false;
        }

        //先将牌分组
        Dictionary<int, int> dic = new Dictionary<int, int>();
        List<int> list = new List<int>();
        List<int> list2 = new List<int>();

        foreach (int i in temp)
        {
            if (dic.ContainsKey(i % 100))
            {
                dic[i % 100] = dic[i % 100] + 1;
            }
            else
            {
                dic.Add(i % 100, 1);
            }
        }

        //将字典排序
        var dics = from i in dic
                   orderby i.Value descending, i.Key ascending
                   select i;

        //判断是否为飞机 1234为连续数数  3为一对 3334 为真
        bool bIsFourFind = true; //是否全部为5张同值的牌
        // Sorting by count descending places five-card groups first, then triples, then pairs.
        // Ranks ascend within each count.
        foreach (KeyValuePair<int, int> i in dics)
        {
            if ((i.Value != 3) && (i.Value != 2) && (i.Value != 5))
            {
                return false;
            }
            if (i.Value == 3)
            {
                bIsFourFind = false;
                list.Add(i.Key);
            }
            else if (i.Value == 2)
            {
                bIsFourFind = false;
                list2.Add(i.Key);
            }
            else if (i.Value == 5)
            {
                list.Add(i.Key);
                list2.Add(i.Key);
            }
        }

        //全部为5张同值的牌则不算飞机带对子
        if (bIsFourFind)
        {
            // Reached only when every group had five cards, such as 10 cards of two ranks.
            return false;
        }

        //三张与对子的数量须相同
        if (list.Count != list2.Count)
        {
            // For example, 3,3,3,4,4,4,5,5,6,6 gives triples [3,4] and pairs [5,6]. The counts
            // match, and both lists are runs, so the result is true.
            return false;
        }

        //排除12飞机
        if (list.Count == 2)
        {
            if (list[0] % 100 == 1 && list[1] % 100 == 2)
            {
                return false;
            }
        }

        // FindContinuity regroups and sorts each list itself, so the order in which the lists were
        // filled does not affect this test.
        return IsCardListContinuity(list) && IsCardListContinuity(list2);
    }

    /// <summary>
    /// 是否是连续的牌值
    /// </summary>
    /// <returns></returns>
    public bool IsCardListContinuity(List<int> temp)
    {
        // The limit equals the list length, so only a run covering every element can be returned.
        Dictionary<int, int> dic = FindContinuity(temp, 1, temp.Count);

        if (dic.Count == 0)
        {
            return false;
        }

        if (dic.Count > 1)
        {
            return false;
        }

        // Exactly one run must come back, and its length must equal the element count. Any
        // duplicate rank makes the run shorter, so the check fails.
        if (dic.First().Value != temp.Count)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 是否是前几张是连续的牌值
    /// </summary>
    /// <returns></returns>
    public bool IsCardListPartContinuity(List<int> temp)
    {
        // This helper is not called by the type checks. It reports whether some two ranks touch,
        // not whether the whole list is a run.
        var newtemp = from i
                      in temp
                      orderby i % 100
                      select i;
        List<int> newlist = new List<int>();

        //如果长度为2
        if (temp.Count == 2)
        {
            // Two cards are compared by sorted rank.
            int iDiff = newtemp.Last() % 100 - newtemp.First() % 100;
            // A difference of 12 covers a 1 with a 13 as neighbours.
            if (iDiff == 1 || iDiff == 12)
            {
                return true;
            }

            return false;
        }

        foreach (int i in newtemp)
        {
            newlist.Add(i % 100);
        }

        //判断12345的问题
        if (newlist[0] == 1 && newlist[temp.Count - 1] == 13)
        {
            return true;
        }

        // The first adjacent pair differing by one is enough. For example, 3,9,4 sorts to 3,4,9
        // and returns true.
        for (int i = 1; i < temp.Count; i++)
        {
            //等同于相差1
            if (newlist[i] - newlist[i - 1] == 1)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 列出一堆牌里面的连续牌
    /// </summary>
    /// <returns>返回以头牌和长度的连牌</returns>
    public Dictionary<int, int> FindContinuity(List<int> temp, int Pair = 1, int limit = 0)
    {
        // A limit of 0 picks the minimum run length from Pair: 5 for singles, 3 for pairs and 2
        // for triples. Any other Pair leaves the limit at 0.
        if (limit == 0)
        {
            if (Pair == 1)
            {
                limit = 5; //单连的长度最低是5
            }
            else if (Pair == 2)
            {
                limit = 3; //对连的长度最低是3
            }
            else if (Pair == 3)
            {
                limit = 2; //三连的长度最低是2
            }
        }
        List<int> listValue = new List<int>();
        Dictionary<int, int> dicValue = new Dictionary<int, int>();
        Dictionary<int, int> dicReturn = new Dictionary<int, int>();

        //先获取这些牌有多少张
        foreach (int i in temp)
        {
            int card = i;
            //不能是王
            if (card % 100 >= 14)
            {
                continue;
            }

            int l = card % 100;
            //1和2加100
            if (l == 1 || l == 2)
            {
                // The +100 is dropped again by the % 100 in the ordering and when copying, so
                // ranks 1 and 2 still sort first.
                l += 100;
            }

            if (dicValue.ContainsKey(l))
            {
                dicValue[l] = dicValue[l] + 1;
            }
            else
            {
                dicValue.Add(l, 1);
            }
        }

        //转换成list，这样按大小排序
        var scs = from i in dicValue
                  orderby i.Key % 100 ascending
                  select i;

        //转换
        foreach (KeyValuePair<int, int> i in scs)
        {
            // Only ranks held at least Pair times enter listValue, each once, in ascending rank
            // order.
            if (i.Value >= Pair)
            {
                listValue.Add(i.Key % 100); //还原
            }
        }

        //如果最终只有2张牌并且存在A和K的话，那么必是12345，因为不可能是345612
        if (listValue.Count == 2 && listValue.Contains(1) && listValue.Contains(13) && listValue.Count >= limit)
        {
            // With only ranks 1 and 13 present, the result is one run keyed 1 with length 2,
            // provided the limit allows two.
            dicReturn.Add(1, 2);
            return dicReturn;
        }


        //4以上的牌判断出来的集合
        Dictionary<int, int> dicTemp = new Dictionary<int, int>();
        //找出连续的牌
        foreach (int i in listValue)
        {
            if (i >= 14)
            {
                break;
            }

            // A rank that extends the previous run replaces that entry with a longer one keyed by
            // the new rank. For example, 3,4,5,6,7 ends as {7:5}.
            if (dicTemp.ContainsKey(i - 1))
            {
                int j = dicTemp[i - 1];
                dicTemp.Remove(i - 1);
                dicTemp.Add(i, ++j);
                // When 1 is present, a run reaching 13 is rekeyed to 1 and lengthened by one. For
                // example, [1,10,11,12,13] becomes {1:5}, because the entry for 13 with length 4
                // is replaced. A full 1 to 13 run is left keyed 13.
                if (i == 13 && listValue.Contains(1))
                {
                    if (j != 13)
                    {
                        dicTemp.Remove(i);
                        if (dicTemp.ContainsKey(1))
                            dicTemp.Remove(1);
                        dicTemp.Add(1, ++j);
                    }
                }
            }
            else
            {
                if (!dicTemp.ContainsKey(i))
                {
                    dicTemp.Add(i, 1);
                }
            }
        }

        //遍历一次，找出不小于最低长度的连牌
        foreach (KeyValuePair<int, int> i in dicTemp)
        {
            //以2结尾且长度为2的，则不考虑
            if (i.Key == 2 && i.Value == 2)
            {
                // A run of 1 followed by 2 is never returned on its own.
                continue;
            }

            //大于最低连牌的作为返回值
            if (i.Value >= limit && i.Value <= 12)
            {
                //特别判断12以上的单张，这种情况应该放在12
                if (i.Value == 12 && i.Key == 12)
                {
                    // A run of length 12 ending at 12 covers 1 through 12 and is recorded with
                    // length 11.
                    dicReturn.Add(i.Key, 11);
                }
                else
                {
                    dicReturn.Add(i.Key, i.Value);
                }

                continue;
            }
            else //拆开
            {
                //找到需要补充的数量
                for (int j = 0; j <= i.Value - 12; j++)
                {
                    //默认从左边开始往后拆
                    if (j == 1)
                    {
                        //11的特殊算法
                        dicReturn.Add(11, 11);
                        continue;
                    }

                    // Shorter runs have a negative loop bound and are dropped here. A 13-long run
                    // is split into (13,12) and (11,11).
                    dicReturn.Add(13 - j, 12);
                }
            }
        }

        return dicReturn;
    }

    /// <summary>
    /// 拆分出顺子
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, int> FindShunZi(List<int> temp)
    {
        // Pair 1 with the default limit, so only runs of five or more ranks are returned.
        var dic = FindContinuity(temp);

        return dic;
    }

    /// <summary>
    /// 拆分出连对
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, int> FindTwoShunZi(List<int> temp)
    {
        // Counts ranks with at least two cards, and runs need at least three such ranks.
        var dic = FindContinuity(temp, 2);

        return dic;
    }

    /// <summary>
    /// 拆分出飞机
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, int> FindPlane(List<int> temp)
    {
        // Counts ranks with at least three cards, and runs need at least two such ranks.
        var dic = FindContinuity(temp, 3);
        return dic;
    }

    /// <summary>
    /// 拆分出具体的n张牌
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, int> FindCardByCount(List<int> temp, int count)
    {
        //先将牌分组
        Dictionary<int, int> dic = new Dictionary<int, int>();
        // The result maps rank to group size for every group with at least count cards.
        Dictionary<int, int> ret = new Dictionary<int, int>();

        foreach (int i in temp)
        {
            int card = i;

            //把大小王返回
            if (card > 500 && count >= 4)
            {
                // From count 4 upward, all jokers are pooled under key 500, whatever their ranks.
                if (dic.ContainsKey(500))
                {
                    dic[500] = dic[500] + 1;
                }
                else
                {
                    dic.Add(500, 1);
                }

                continue;
            }

            int l = card % 100;
            //1和2加100
            if (l == 1 || l == 2)
            {
                // The +100 only applies when count is 4. It is removed again by % 100 when the
                // result is built.
                if (count == 4)
                {
                    l += 100;
                }
            }

            if (dic.ContainsKey(l))
            {
                dic[l] = dic[l] + 1;
            }
            else
            {
                dic.Add(l, 1);
            }
        }

        //将字典排序
        var dics = from i in dic
                   orderby i.Value ascending, i.Key ascending
                   select i;

        //找出所有的count张牌
        foreach (KeyValuePair<int, int> i in dics)
        {
            // Groups larger than count are included too. For example, count 2 returns a rank held
            // three times, with value 3.
            if (i.Value >= count && i.Key != 500)
            {
                ret.Add(i.Key % 100, i.Value);
            }
            else if (i.Value == 4 && i.Key == 500 && (count >= 4))
            {
                // The pooled jokers appear only when there are exactly four of them. They keep the
                // key 500.
                ret.Add(i.Key, i.Value);
            }
        }

        return ret;
    }
}
