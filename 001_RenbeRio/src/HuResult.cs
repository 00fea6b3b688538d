using Eldeto.Game.MaJiang.Base;
using System.Collections;

/// <summary>
/// CLASS 处理结算画面
/// </summary>
public class HuResult
{
    /// <summary>
    /// CLASS 一个胡牌记录
    /// </summary>
    public class SubHuResult
    {
        /// <summary>
        /// ATTRIB 胡牌类型
        /// </summary>
        public string huName;

        /// <summary>
        /// ATTRIB 番数
        /// </summary>
        public int fan;

        /// <summary>
        /// ATTRIB 操作执行者
        /// </summary>
        public SitDirection OprTurn;
    }

    /// <summary>
    ///  ATTRIB 胡牌的玩家名称
    /// </summary>
    public string userName;

    /// <summary>
    /// ATTRIB 胡牌的玩家座位
    /// </summary>
    public SitDirection DstTurn;

    /// <summary>
    /// ATTRIB 正常胡牌的话，此为true，如果没有胡的牌而结算，此为false
    /// </summary>
    public bool zimo;

    /// <summary>
    /// ATTRIB 一把牌的得分记录
    /// </summary>
    public Hashtable tableScore = new Hashtable();

    /// <summary>
    ///  ATTRIB 每一次胡牌的记录
    /// </summary>
    public ArrayList subHuList = new ArrayList();

    /// <summary>
    /// ATTRIB 哪一张胡牌牌
    /// </summary>
    public MaJiangPai pai;

}
