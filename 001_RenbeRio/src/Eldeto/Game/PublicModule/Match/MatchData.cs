using Eldeto.Common;
using System.Collections.Generic;



namespace Eldeto.Game.PublicModule.Match
{
    /// <summary>
    /// Match state held in static fields, so values last for the whole process until overwritten.
    /// </summary>
    public class MatchData
    {
        /// <summary>
        /// 比赛场次
        /// </summary>
        public static uint EntryId = 0;
        public const byte LeftRoomFlag = 1;
        /// <summary>
        /// 是否在比赛中
        /// </summary>
        public static bool IsMatchGaming = false;
        /// <summary>
        /// 超级名次数
        /// </summary>
        public static int SuperLimitNum = 0;
        /// <summary>
        /// 当前参赛人数
        /// </summary>
        public static int CurJoinNum = 0;
        /// <summary>
        /// 总人数
        /// </summary>
        public static int RankTotal = 0;
        /// <summary>
        /// 开赛时间
        /// </summary>
        public static int TimeStartSeconds = 60;
        /// <summary>
        /// TimeStartSeconds 60 and TimeJoinNum 100 are starting values used until something assigns
        /// them.
        /// </summary>
        public static int TimeJoinNum = 100;
        /// <summary>
        /// 自己的排名
        /// </summary>
        public static int SelfRank = 0;
        /// <summary>
        /// 自己的生命数
        /// </summary>
        public static int SelfLife = 0;
        /// <summary>
        /// 需要添加的生命数
        /// </summary>
        public static int NeedAddLife = 0;
        /// <summary>
        /// 晋级桌状态
        /// </summary>
        public static byte GroupDeskStatus = 0;
        /// <summary>
        /// 还能晋级人数
        /// </summary>
        public static int CanGradeNum = 0;
        public static int WaitBackLifeTime = 10;
        /// <summary>
        /// 晋级桌等待人数
        /// </summary>
        public static int GradeWaitPlayerNum = 0;
        public static List<MatchAwardUnit> MatchAward = new List<MatchAwardUnit>();
        //比赛名称
        public static string MatchName = "谁是掼蛋王";
        /// <summary>
        /// 晋级等待时间
        /// </summary>
        public static int GradeSuccessWaitTime = 10;
        /// <summary>
        /// Null until assigned, so readers must check it; MatchAward and AwardPicList start empty
        /// instead.
        /// </summary>
        public static MatchRank_Unit[] RankList = null;

        /// <summary>
        /// 比赛总复活机会
        /// </summary>
        public static byte ReliveTotal = 0;
        /// <summary>
        /// 当前剩余复活机会
        /// </summary>
        public static byte CurRelive = 0;
        //比赛当前提示
        public static string RoundHint = string.Empty;
        //比赛结束是否显示排名
        public static bool IsGameEndShowRank = true;
        //基础积分
        public static uint BaseScore = 0;

        public static Dictionary<string, string> AwardPicList = new Dictionary<string, string>();

    }
}
