/*
 * Holds the resource names of the UI panels this game opens, plus one helper that builds a load
 * path for any of them. Panel passes PREFAB_PATH and a panel name to StringUtils.Contact, so each
 * constant here is meant to be given to Panel rather than used as a path on its own.
 */
using UnityEngine;
using Eldeto.Common;

public static class DDZ4P_Constants
{
    /// <summary>
    /// Panel uses this folder prefix, spelled as it stands, as the first part of every panel path.
    /// </summary>
    public const string PREFAB_PATH = "Prefebs/";

    public const string PANEL_CHAT = "Panel_Chat";          //玩家聊天框
    public const string PANEL_PLAYER_INFO = "Panel_PlayInfo_DDZ";     //玩家信息

    // 带倒计时自动关闭的弹出提示
    public const string PANEL_TIP_YELLOW = "Panel_Tip";                     // 提示面板-黄色
    /// <summary>
    /// The blue tip panels carry a _DDZ3P suffix, while PANEL_NAME_TIP_BLUE_CUSTOM_BTN below names
    /// the two-button panel without it, so choose the constant by the resource you want.
    /// </summary>
    public const string PANEL_TIP_BLUE = "Panel_Tip_DDZ3P";                   // 提示面板-兰色
    public const string PANEL_TIP_BLUE_CUSTOM_BTN = "Panel_Tips_ShowMsg_TwoBtn_DDZ3P";   // 提示面板-兰色 双按钮
    public const string PANEL_TIP_SHOW_MSG = "Panel_Tips_ShowMsg";          // 提示面板-弹出信息

    // 比赛场相关
    public const string PANEL_FULL_RANK_MATCH = "Panel_FullRankMatch";      // 满房开赛后排位赛面板
    public const string PANEL_MATCH_RANK = "Panel_MatchRank";              // 满房开赛后报名参加冠军赛面板with冠军赛排名
    public const string PANEL_MATCH_WAITING = "Panel_MatchWaiting";
    public const string PANEL_MATCH_UPGRADE = "Panel_MatchUpGrade";


    public const string PANEL_NAME_TIP_BLUE_CUSTOM_BTN = "Panel_Tips_ShowMsg_TwoBtn";  // Panel_Tips_Multi_CustomBtns
    public const string PANEL_NAME_TIP_SERVER_CUT = "Panel_Tips_ServerCut";  // Tips-无信息时为"Tips"文字,有信息时为"提示信息"文字
    public const string PANEL_NAME_TIP_BE_KICK_OUT = "Panel_Tips_BeKickOut";


    public static string Panel(string panelName)
    {
        return StringUtils.Contact(PREFAB_PATH, panelName);
    }
}
