/*
 * Holds the hall's current selection (game id, package name, sub game) and the previous game
 * scene, package and hall view, read across scenes through the static Singleton. Save and Load
 * have empty bodies, so the values are kept only in memory.
 */
using UnityEngine;
using Eldeto.Common;
using RenbeRio.Helper;

namespace RenbeRio.Modules
{
    public class JYHallModel : BaseModel
    {
        public static readonly JYHallModel Singleton = new JYHallModel();

        /// <summary>
        /// Static values outside the instance, shared by all callers.
        /// </summary>
        public static bool IsQuickStart = false;
        public static ushort ShareRuleId;

        /// <summary>
        /// Private constructor, so Singleton is the only instance.
        /// </summary>
        private JYHallModel()
        {
        }

        public override void Save()
        {
        }

        public override void Load()
        {
        }

        /// <summary>
        /// 当前选择进入的游戏ID
        /// </summary>
        public ushort SelectGameId { get; set; }

        /// <summary>
        /// 当前选择进入的游戏资源包名
        /// </summary>
        public string SelectGamePkgName { get; set; }

        /// <summary>
        /// 当前选择的子游戏
        /// </summary>
        public BaseSubGame CurSelectSubGame { get; set; }

        public string LastGameScene {
            get;
            set;
        }

        /// <summary>
        /// 上一次的资源包名
        /// </summary>
        public string LastGamePkgName
        {
            get;
            set;
        }

        public bool LastHallViewIsMain
        {
            get;
            set;
        }

        /// <summary>
        /// 进入匹配房比赛分数兑换比例
        /// </summary>
        public float MatchRoomRewardRate
        {
            get;
            set;
        }

    }

}
