/*
 * A per-player record that wraps a CommonUserInfo and passes identity and balance properties
 * straight through to it. Game-local data stays here: the leave flag, win and game counts, ready
 * state, tiles and winnable tiles. Setters write into the wrapped object, so changes show up in
 * any other reference to the same CommonUserInfo.
 */
using System.Collections.Generic;
using Eldeto.Game.MaJiang.Base;
using UnityEngine;

public class UserInfo
{
    private CommonUserInfo m_CommonInfo;

    public bool IsTestUser = false;
    public bool leave; // 退出标志
    public int winNumber; // 胜利次数
    public int totalGameNumber; // 总局数
    public bool prepared; //是否准备
    public MajiangFu pai = new MajiangFu(); //麻将牌

    public List<HuMaJiangPai> HuPaiList = new List<HuMaJiangPai>(); //可胡牌列表

    public UserInfo()
    {
        m_CommonInfo = new CommonUserInfo();
    }

    public UserInfo(CommonUserInfo info)
    {
        // A null argument gets a fresh CommonUserInfo; the field is only set in the constructors,
        // so the properties never read through null.
        if (info == null)
        {
            m_CommonInfo = new CommonUserInfo();
        }
        else
        {
            m_CommonInfo = info;
        }
    }

    public long Uid
    {
        get { return m_CommonInfo.Uid; }
        set { m_CommonInfo.Uid = value; }
    }

    public int AvatarIndex
    {
        get { return m_CommonInfo.AvatarIndex; }
        set { m_CommonInfo.AvatarIndex = value; }
    }

    public string Nickname
    {
        get { return m_CommonInfo.Nickname; }
        set { m_CommonInfo.Nickname = value; }
    }

    public bool Sex
    {
        get { return m_CommonInfo.Sex; }
        set { m_CommonInfo.Sex = value; }
    }

    public bool IsTrust
    {
        get { return m_CommonInfo.IsTrust; }
        set { m_CommonInfo.IsTrust = value; }
    }

    public string LoginName
    {
        get { return m_CommonInfo.LoginName; }
        set { m_CommonInfo.LoginName = value; }
    }

    public long Coin
    {
        get { return m_CommonInfo.Coin; }
        set { m_CommonInfo.Coin = value; }
    }

    public int Golden
    {
        get { return m_CommonInfo.Golden; }
        set { m_CommonInfo.Golden = value; }
    }

    public string win
    {
        get { return m_CommonInfo.win; }
        set { m_CommonInfo.win = value; }
    }

    public string escape
    {
        get { return m_CommonInfo.escape; }
        set { m_CommonInfo.escape = value; }
    }

    /// <summary>
    /// Money is an alias for Coin, so reading or writing either one touches the same underlying
    /// value.
    /// </summary>
    public long Money
    {
        get { return Coin; }
        set { Coin = value; }
    }
}
