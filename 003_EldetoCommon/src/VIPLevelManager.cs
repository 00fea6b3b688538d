/*
 * Holds the VIP level table as a public list of entries, each pairing a level with the points and
 * money it needs; there is no logic beyond the list.
 */
using System.Collections.Generic;
namespace Eldeto.Common{
    public class VIPLevelItem
    {
        public int iVIPLevel = new int();
        public int iNeedPoint = new int();
        public int iNeedMoney = new int();
    }; 
    public class VIPLevelManager
    {
        //本处有两个地方用到
        //1、如果客户端用来判断豆子是否足够玩游戏，
        //2、有人在喇叭中发布消息＊刺激游戏发财好运来＊的时候生成作废消息
        //但vip等级列表不应该包含过多的列和最多等级的玩家的钱（已越权限），
        //临时解决方案：只返回服务器上设置的最小等级的VIP玩家的经验和VIP等级列表中的钱
        //* 最终方案通过协议序号将两个功能合一
        public List<VIPLevelItem> vip_level_list = new List<VIPLevelItem>();    
    }
}
