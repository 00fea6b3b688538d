/*
 * Shared declarations: a callback type for acknowledged messages, and one static class holding the
 * vendor number, rule, room and desk used when entering a game.
 */
using System.Collections;
using static Eldeto.Common.Pub;

namespace Eldeto.Common
{
    public delegate bool AckMsgHandler(bool success, TMsgIds ids, ArrayList ary);

    #region 访问厂商服务器的全局数据

    public static class BoxData_Enter
    {
        public static int boxNumber;        //启动时动态确定的厂商标识
        public static EM_NNRuleID ruleId;   // 游戏类型
        public static ushort roomId;        // 自动匹配牌型的房间Id
        public static uint deskId;         // 要起的桌子Id
    }
    #endregion
}
