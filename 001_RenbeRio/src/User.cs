/*
 * Holds one player's profile and per-game state: name, sex, score, honor, money, win/lose/total
 * counters, seat direction, and GameObjects for the avatar, a robot and the cards played. The two
 * constructors that copy from server user structs are the only ones that set the unique id. The
 * class owns those GameObjects, and DestroyCards and DestroyAll destroy them immediately.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class User
{
    private string username;
    private long score;
    private long mHonor;
    private long money;
    private int gameMoney;
    /// <summary>
    /// 1:男  0:女
    /// </summary>
    private int sex;
    private GameObject avatar;
    /// <summary>
    /// Seat direction, cast from the constructors' int argument without checks.
    /// </summary>
    private Oritation direct;
    private GameObject robot;
    private bool isManaged;
    /// <summary>
    /// Win, loss and total game counters. A draw raises only the total, so the total can exceed
    /// wins plus losses.
    /// </summary>
    private uint dwWinNum;
    private uint dwLoseNum;
    private uint dwTotalNum;
    private int headlogo;
    private bool isVip;
    #region
    /// <summary>
    /// 这个值非常重要一定要唯一
    /// </summary>
    private uint m_userId;
    /// <summary>
    /// 用于记录已经出牌后 还剩余的牌数   为 -1的时候 标示没有出牌
    /// </summary>
    private int cardNumber = -1;
    /// <summary>
    /// 这里面记录的是牌的游戏物体  人站玩家是没有这个物体  因为需要展现牌面接受或显示
    /// </summary>
    private List<GameObject> outCards = new List<GameObject>();
    #endregion

    #region 构造
    public User()
    {

    }

    /// <summary>
    /// Leaves score, counters and userId at 0.
    /// </summary>
    public User(string username, int sex, int direct)
    {
        this.username = username;
        this.sex = sex;
        this.direct = (Oritation)direct;
    }
    public User(string username, int sex, int score, int direct)
    {
        this.username = username;
        this.sex = sex;
        this.score = score;
        this.direct = (Oritation)direct;
    }
    /// <summary>
    /// Copies name, sex, score, counters, id and honor from the server struct. Direction, money and
    /// the GameObjects keep their defaults.
    /// </summary>
    public User(Eldeto.Common.ST_Simple_TableUser_EX user)
    {
        this.username = user.NickName;
        this.sex = user.bSex;
        this.score = user.iScore;
        this.dwWinNum = user.dwWinNum;
        this.dwLoseNum = user.dwLoseNum;
        this.dwTotalNum = user.dwTotalNum;

        this.m_userId = user.userID;

        this.mHonor = user.i64Honour;
    }
    public User(Eldeto.Common.WP_WPServe_UserComeInRoomEX user)
    {
        this.username = user.NickName;
        this.sex = user.bSex;
        this.score = user.iScore;
        this.dwWinNum = user.dwWinNum;
        this.dwLoseNum = user.dwLoseNum;
        this.dwTotalNum = user.dwTotalNum;
        this.m_userId = user._userID;

        this.mHonor = user.i64Honour;
    }

    /// <summary>
    /// 唯一id
    /// </summary>
    public uint userId
    {
        get
        {
            return m_userId;
        }
    }

    /// <summary>
    /// 获取胜率
    /// </summary>
    public string winRate
    {
        // Rounded to two decimals, with a total of 0 treated as 1. Examples: 3 wins of 8 gives
        // "37.5%", 1 of 3 gives "33.33%", and no games gives "0%".
        get
        {

            return string.Format("{0}%", Math.Round((float)dwWinNum * 100 / (dwTotalNum == 0 ? 1 : dwTotalNum), 2));
        }
    }

    /// <summary>
    /// 设置玩家胜利局数
    /// </summary>
    public void SetWinNum()
    {
        dwWinNum++;
        dwTotalNum++;
    }
    public void SetLoseNum()
    {
        dwLoseNum++;
        dwTotalNum++;
    }
    public void SetDrawNum()
    {
        dwTotalNum++;
    }
    /// <summary>
    /// Picks the counter by the sign of score: positive counts a win, negative a loss, and zero a
    /// draw.
    /// </summary>
    public void SetWinDrawLoseNum(int score)
    {
        if (score > 0)
        {
            SetWinNum();
        }
        else if (score < 0)
        {
            SetLoseNum();
        }
        else
        {
            SetDrawNum();
        }
    }
    /// <summary>
    /// Destroys and clears any cards already held, so the list holds only the latest set.
    /// </summary>
    public void AddCards(List<GameObject> list)
    {
        DestroyCards();
        this.outCards.AddRange(list);
    }

    /// <summary>
    /// Returns the internal list itself, not a copy.
    /// </summary>
    public List<GameObject> GetCards()
    {
        return this.outCards;
    }
    #endregion
    /// <summary>
    /// Uses DestroyImmediate, so the objects are gone before the list is emptied.
    /// </summary>
    public void DestroyCards()
    {
        if (this.outCards == null || this.outCards.Count == 0)
            return;
        foreach (GameObject item in outCards)
        {
            GameObject.DestroyImmediate(item);
        }
        outCards.Clear();

    }
    /// <summary>
    /// Clears the name and immediately destroys the avatar, robot and held cards; score and
    /// counters are left as they are.
    /// </summary>
    public void DestroyAll()
    {
        username
 = string.Empty;
        GameObject.DestroyImmediate(avatar);
        GameObject.DestroyImmediate(robot);
        DestroyCards();
    }
    #region 属性
    public string Username
    {
        get
        {
            return username;
        }

        set
        {
            username = value;
        }
    }

    public long Score
    {
        get
        {
            return score;
        }

        set
        {
            score = value;
        }
    }
    public long Honor
    {
        get
        {
            return mHonor;
        }

        set
        {
            mHonor = value;
        }
    }

    public long Money
    {
        get
        {
            return money;
        }

        set
        {
            money = value;
        }
    }
    public int GameMoney
    {
        get { return gameMoney; }
        set { gameMoney = value; }
    }
    /// <summary>
    /// Same text as winRate.
    /// </summary>
    public string WinRate
    {
        get
        {
            return winRate;
        }
    }
    public Oritation Direct
    {
        get
        {
            return direct;
        }

        set
        {
            direct = value;
        }
    }

    public int CardNumber
    {
        get
        {
            return cardNumber;
        }

        set
        {
            cardNumber = value;
        }
    }

    public int Sex
    {
        get
        {
            return sex;
        }

        set
        {
            sex = value;
        }
    }

    public GameObject Avatar
    {
        get
        {
            return avatar;
        }

        set
        {
            avatar = value;
        }
    }

    public GameObject Robot
    {
        get
        {
            return robot;
        }

        set
        {
            robot = value;
        }
    }

    public bool IsManaged
    {
        get
        {
            return isManaged;
        }

        set
        {
            isManaged = value;
        }
    }

    public uint WinNum
    {
        get
        {
            return dwWinNum;
        }

        set
        {
            dwWinNum = value;
        }
    }

    public uint LoseNum
    {
        get
        {
            return dwLoseNum;
        }

        set
        {
            dwLoseNum = value;
        }
    }

    public uint TotalNum
    {
        get
        {
            return dwTotalNum;
        }

        set
        {
            dwTotalNum = value;
        }
    }

    public  int HeadLogo
    {
        get
        {
            return headlogo;
        }

        set
        {
            headlogo = value;
        }
    }

    public bool IsVip
    {
        get
        {
            return isVip;
        }

        set
        {
            isVip = value;
        }
    }
    #endregion
}
