/*
 * Controls the game scene as a BaseGameController. Awake stores the static instance and registers
 * the message handler. Every game message goes to GameMsgHandleCenter before the base class sees
 * it. Server cuts, kicks, relogin requests, network loss and hint messages are turned into
 * GameRootPanel panels or a forced exit from the scene.
 */
using System;
using RenbeRio;
using RenbeRio.Helper;
using RenbeRio.Modules;
using RenbeRio.Net.JY;
using RenbeRio.Net.Package;
using LitJson;
using Eldeto.Common;
using Eldeto.Common.Tools;
using Eldeto.Common.XLCH;
using UnityEngine;

public class XLCH_SceneManage : BaseGameController
{
    private static XLCH_SceneManage mInstance;


    public static XLCH_SceneManage Instance
    {
        get { return mInstance; }
    }

    private void Awake()
    {
        mInstance = this;
        RegisterGameMsgHandler();
    }

    public override void OnGameMsg(MsgItem item)
    {
        Debugger.LogTimeErr("-------->XLCH_SceneManage OnGameMsg  " + item.idSub + " " + item.idSub + " " + item.msg.GetType());
        // The handler center receives each message before the base controller's own handling.
        GameMsgHandleCenter.ReceiveAllMsgs(item);
        base.OnGameMsg(item);
    }

    public override void BeKickedOut(EM_KickedOutType type, string msg)
    {
        GameRootPanel.CreateBeKickOutPanel(msg, type);
    }

    /// <summary>
    /// Nothing happens in a match room. Elsewhere the module is marked offline, then either a panel
    /// of type 1 is shown or the scene is exited at once.
    /// </summary>
    public override void OnGameServerCut(bool showTipPanel, string content)
    {
        if (!HallLogic.CurrentRoom.isMatchRoom)
        {
            Eldeto.Game.MaJiang.Base.MaJiangGameModule.Instance.IsOffline = true;
            if (showTipPanel)
            {
                GameRootPanel.CreateServerCutPanel(content, 1);
            }
            else
            {
                ForceExitGameScene(true);
            }
        }
    }

    public override void OnMainServerCut()
    {
        ReturnToLogin();
    }

    /// <summary>
    /// A room kick by a GM passes true to ForceExitGameScene, table kicks pass false, and None does
    /// nothing.
    /// </summary>
    public void ChangeSceneWhenBeKickedOut(EM_KickedOutType type)
    {
        switch (type)
        {
            case EM_KickedOutType.KickedOutFromRoomByGM:
                ForceExitGameScene(true);
                break;
            case EM_KickedOutType.KickedOutFromTableByPlayer:
            case EM_KickedOutType.KickedOutFromTableByGM:
                ForceExitGameScene(false);
                break;
            case EM_KickedOutType.None:
                break;
        }
    }

    /// <summary>
    /// Uses the same panel as a game server cut, but with type 2.
    /// </summary>
    public override void OnNeedRelogin(string content)
    {
        GameRootPanel.CreateServerCutPanel(content, 2);
    }

    protected override void ShowNoNetWorkPanel(string content, string okBtnDes, Action okAction, Action cancleAction)
    {
        GameRootPanel.CreateOfflinePanel(content, okAction, cancleAction);
    }

    #region 游戏提示消息框

    /// <summary>
    /// 处理提示消息弹框的请求
    /// </summary>
    /// <param name="msg"></param>
    public override void OnHintMsgExPopView(WP_WPServer_Hint_Msg_Ex msg)
    {
        // param1 is passed as the auto value to every panel. OK/Cancel passes type 1 and Yes/No
        // type 2, and both wire HintMsgExConfirm with true for confirm and false for cancel.
        // HTEX_STYLE_GAME_MSG shows nothing.
        float auto = msg.param1;
        switch (msg.StyleId)
        {
            case EM_HTEX_STYLEID.HTEX_STYLE_DLG_OK:
                //显示滚动条上的提示(1级提示)
                GameRootPanel.CreateMsgShowPanel(msg.HintString, auto);
                break;
            case EM_HTEX_STYLEID.HTEX_STYLE_DLG_OK_CANCEL:
                //显示各种提示对话框(退出等)
                GameRootPanel.CreateHallTipsPanel(msg.HintString, () => { HintMsgExConfirm(msg, true); }, () => { HintMsgExConfirm(msg, false); }, auto, 1);
                break;
            case EM_HTEX_STYLEID.HTEX_STYLE_DLG_YES_NO:
                //显示各种提示对话框(退出等)
                GameRootPanel.CreateHallTipsPanel(msg.HintString, () => { HintMsgExConfirm(msg, true); }, () => { HintMsgExConfirm(msg, false); }, auto, 2);
                break;
            case EM_HTEX_STYLEID.HTEX_STYLE_GAME_MSG:
                //显示提示在某个控件的下边
                break;
        }
    }

    #endregion
}
