/*
 * A lazily created singleton that maps kick-player result codes to user-facing messages. The
 * private constructor fills the table once, and getKickMsgByIndex looks codes up in it.
 */
using UnityEngine;
using System.Collections.Generic;

class MsgInfoConfig
{

    private static MsgInfoConfig instance = null;

    private Dictionary<uint, string> KickOutMsg;

    private MsgInfoConfig()
    {
        KickOutMsg = new Dictionary<uint, string>();
        KickOutMsg.Add(0, "踢人成功");
        KickOutMsg.Add(1, "不能踢你自己");
        KickOutMsg.Add(2, "您不是会员玩家，无法踢人！");
        KickOutMsg.Add(3, "游戏进行中，无法踢人！");
        KickOutMsg.Add(4, "您必须与被踢玩家处于同一桌子！");
        KickOutMsg.Add(5, "该玩家会员等级较高，您无法踢他！");
        KickOutMsg.Add(6, "网络异常，踢人失败！");
    }

    public static MsgInfoConfig GetInstance()
    {
        if (instance == null)
        {
            instance = new MsgInfoConfig();
        }
        return instance;
    }

    ///<summary>
    ///根据index，获取踢人的结果
    ///</summary>
    public string getKickMsgByIndex(uint index)
    {
        //防错处理
        if (!KickOutMsg.ContainsKey(index))
        {
            // Codes outside 0 to 6 return a fixed not-registered message instead of throwing
            // KeyNotFoundException.
            return "消息内容未注册！";
        }
        return KickOutMsg[index];
    }

}
