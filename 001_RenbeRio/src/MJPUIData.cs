/*
 * Stores the per-tile UI records for the table. MJPUIInfo holds one tile's object, value, type,
 * target postion, owner and display flags. MJPUIData keeps one list per seat and tile type,
 * indexed by the int value of SitDirection. GANG is folded into PENG, so kong and pung tiles share
 * one list. Slots are created lazily, so Get never returns null, and the list it returns is the
 * live stored list. MJPUIEvent bundles the arguments of a select, unselect or discard interaction.
 */
using System.Collections.Generic;
using UnityEngine;
using Eldeto.Game.MaJiang.Base;


/// <summary>
/// 每个牌对象的数据信息
/// </summary>
public class MJPUIInfo
{
    public GameObject obj;//牌关联的GameObject
    public MaJiangPai value;//牌值
    public MJPUIType type;//牌类型
    public Vector3 postion;//在面板中的位置
    public Vector3 scale;//在面板中的缩放数值
    public SitDirection from;//牌数据的来源 ，A的打牌可能会变为 A_pai_da;
    public SitDirection own;//牌数据所属方，A的打牌为 A_pai_da ;
    public bool isGray = false;//是否是灰度状态
    public bool isFocus = false;//是否高亮状态
    public bool isAG = false;//牌是否是暗杠牌
    public bool isDirection = false;//是否是牌的第三方放弃
    public int pgindex = 4;//碰杠的时候显示牌的位置
    //-------------------------------------------
    public MJPUIInfo()
    {

    }

    public MJPUIInfo(MaJiangPai value, MJPUIType type, SitDirection own)
    {
        this.value = value;
        this.type = type;
        this.own = own;
    }
}
/// <summary>
/// 每个放置牌的面板数据
/// </summary>
public class MJPUIData
{
    /// <summary>
    /// Four slots indexed by (int)SitDirection. A value outside 0–3 throws IndexOutOfRangeException
    /// in Get, Set and CheckEmpty.
    /// </summary>
    private Dictionary<MJPUIType, List<MJPUIInfo>>[] mUserData = new Dictionary<MJPUIType, List<MJPUIInfo>>[4];
    //------------------对外函数开始-----------


    public List<MJPUIInfo> Get(SitDirection site, MJPUIType key)
    {
        if (key == MJPUIType.GANG)
        {
            key = MJPUIType.PENG;
        }
        CheckEmpty(site, key);
        return mUserData[(int)site][key];
    }

    /// <summary>
    /// Flattens seats 0 to 3 in order into a new list that holds the same MJPUIInfo objects. Seats
    /// never touched are skipped.
    /// </summary>
    public List<MJPUIInfo> GetAll()
    {
        List<MJPUIInfo> data = new List<MJPUIInfo>();
        for (int i = 0; i < 4; i++)
        {
            if (mUserData[i] == null)
            {
                continue;
            }
            foreach (List<MJPUIInfo> list in mUserData[i].Values)
            {
                data.AddRange(list);
            }
        }
        return data;
    }

    /// <summary>
    /// With add true the items are appended to the stored list. With add false the caller's own
    /// list becomes the stored list, so later changes to it also change the store.
    /// </summary>
    public void Set(SitDirection site, MJPUIType key, List<MJPUIInfo> data,bool add)
    {
        if (key == MJPUIType.GANG)
        {
            key = MJPUIType.PENG;
        }
        CheckEmpty(site, key);
        if(add)
        {
            mUserData[(int)site][key].AddRange(data);
        }
        else
        {
            mUserData[(int)site][key] = data;
        }
    }

    /// <summary>
    /// Creates the seat dictionary and the empty list on demand, which is why Get and Set never hit
    /// a missing key.
    /// </summary>
    private void CheckEmpty(SitDirection site, MJPUIType key)
    {
        if (mUserData[(int)site] == null)
        {
            mUserData[(int)site] = new Dictionary<MJPUIType, List<MJPUIInfo>>();
        }
        if (!mUserData[(int)site].ContainsKey(key))
        {
            mUserData[(int)site].Add(key, new List<MJPUIInfo>());
        }
    }
    /// <summary>
    /// Swaps in a new empty array. Lists that callers already obtained stay usable but no longer
    /// belong to the store.
    /// </summary>
    public void Clear()
    {
        mUserData = new Dictionary<MJPUIType, List<MJPUIInfo>>[4];
    }

    /// <summary>
    /// Builds a text dump per seat, for example "Self[SHOU[a，b，]]". Each value, including the last,
    /// is followed by a full-width comma, and a seat with no data prints as empty brackets.
    /// </summary>
    public override string ToString()
    {
        string log = "UserData[";
        for (int i = 0; i < 4; i++)
        {
            log += MJPUI.TurnSite((SitDirection)i) + "[";
            Dictionary<MJPUIType, List<MJPUIInfo>> dic = mUserData[i];
            if (dic == null)
            {
                log += "]";
                continue;
            }
            foreach (MJPUIType type in dic.Keys)
            {
                log += type + "[";
                foreach (MJPUIInfo info in dic[type])
                {
                    log += info.value + "，";
                }
                log += "]";
            }
            log += "]";
        }
        log += "]";
        return log;
    }
}
/// <summary>
/// 用来封装交互事件参数
/// </summary>
public class MJPUIEvent
{
    public enum EVENT { SELECT, UNSELECT, OUTCARD }
    ;
    public EVENT type;
    public MJPUIOPState state;
    public MaJiangPai value;
    public GameObject obj;
    public MJPUIEvent()
    {

    }

    /// <summary>
    /// This constructor does not set state, so it keeps its default value unless it is assigned
    /// afterwards.
    /// </summary>
    public MJPUIEvent(EVENT type, MaJiangPai value, GameObject obj)
    {
        this.type = type;
        this.value = value;
        this.obj = obj;
    }

    public override string ToString()
    {
        return "状态:" + state + ",类型:" + type + ",数值:" + value + ",对象:" + obj;
    }
}
