/*
 * Exposes per-seat hu data from GamingData.CardPlayers through a single shared instance: the hu
 * tile list, the fan total, the nickname and the seat's header sprite name. Seat numbers are used
 * directly as list and array indices.
 */
using UnityEngine;
using Eldeto.Game.MaJiang.Base;
using System.Collections.Generic;

public class HuPaiList
{

    private static HuPaiList instance = new HuPaiList();

    //头像图片
    private static string[] OrientationNames = { "east1", "south1", "west1", "north1","maker1" };

    public static HuPaiList ins()
    {
        return instance;
    }

    public void addTestHuPai()
    {
        // Appends ten wan-3 entries oriented Self to each of seats 0 to 3, with fans 3, 3+i, 2, 1,
        // 3, 3+i, 2, 1, 1, 1. Entries accumulate on repeated calls.
        for (int i = 0; i < 4; i++)
        {
            List<HuMaJiangPai> HuPaiList = GamingData.CardPlayers[i].HuPaiList;
            HuPaiList.Add(new HuMaJiangPai(new MaJiangPai(MaJiangPaiTypes.Wan, MaJiangPaiValues.V3), Orientation.Self, 3));
            HuPaiList.Add(new HuMaJiangPai(new MaJiangPai(MaJiangPaiTypes.Wan, MaJiangPaiValues.V3), Orientation.Self, 3 + i));
            HuPaiList.Add(new HuMaJiangPai(new MaJiangPai(MaJiangPaiTypes.Wan, MaJiangPaiValues.V3), Orientation.Self, 2));
            HuPaiList.Add(new HuMaJiangPai(new MaJiangPai(MaJiangPaiTypes.Wan, MaJiangPaiValues.V3), Orientation.Self, 1));
            HuPaiList.Add(new HuMaJiangPai(new MaJiangPai(MaJiangPaiTypes.Wan, MaJiangPaiValues.V3), Orientation.Self, 3));
            HuPaiList.Add(new HuMaJiangPai(new MaJiangPai(MaJiangPaiTypes.Wan, MaJiangPaiValues.V3), Orientation.Self, 3 + i));
            HuPaiList.Add(new HuMaJiangPai(new MaJiangPai(MaJiangPaiTypes.Wan, MaJiangPaiValues.V3), Orientation.Self, 2));
            HuPaiList.Add(new HuMaJiangPai(new MaJiangPai(MaJiangPaiTypes.Wan, MaJiangPaiValues.V3), Orientation.Self, 1));
            HuPaiList.Add(new HuMaJiangPai(new MaJiangPai(MaJiangPaiTypes.Wan, MaJiangPaiValues.V3), Orientation.Self, 1));
            HuPaiList.Add(new HuMaJiangPai(new MaJiangPai(MaJiangPaiTypes.Wan, MaJiangPaiValues.V3), Orientation.Self, 1));
        }
    }

    public List<HuMaJiangPai> getHuMaJiangPaiList(int userIndex)
    {
        List<HuMaJiangPai> HuPaiList = GamingData.CardPlayers[(int)(userIndex)].HuPaiList;
        return HuPaiList;
    }

    /// <summary>
    /// 得到胡牌分值
    /// </summary>
    /// <param name="userIndex"></param>
    /// <returns></returns>
    public int getHuPaiCount(int userIndex)
    {
        List<HuMaJiangPai> HuPaiList = GamingData.CardPlayers[(int)(userIndex)].HuPaiList;
        int result = 0;
        // Sums the fan of every entry, so fans 3, 4 and 2 give 9, and an empty list gives 0.
        foreach (HuMaJiangPai hu in HuPaiList)
        {
            result = result + hu.fan;  
        }
        return result;
    }

    /// <summary>
    /// 得到用户名字
    /// </summary>
    /// <param name="userIndex"></param>
    /// <returns></returns>
    public string getUserName(int userIndex)
    {
        return GamingData.CardPlayers[(int)(userIndex)].Nickname;
    }


    public string getSprite(int userIndex)
    {
        // The banker's seat maps to maker1 instead of its direction name. For example, with the
        // banker at seat 2, seat 2 gets maker1 and seat 1 still gets south1.
        if (userIndex == (int)GamingData.Banker)
        {
            userIndex = 4;  //庄家定装
        }
        return OrientationNames[userIndex];
    }
	
	
	
}
