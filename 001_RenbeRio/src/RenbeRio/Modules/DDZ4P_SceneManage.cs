/*
 * Acts as the game controller of this game's scene. Awake records the component in a static field
 * and registers it for game messages, after which server events reach the overrides here. Game
 * messages go to PlayControl's UIHandleMessage before the base class sees them. Kick-outs, lost
 * connections, relogin requests and server hint messages become panels through PlayControl's
 * _script_panel, or become a forced exit or a return to login when no panel is wanted.
 */
using UnityEngine;
using Eldeto.Common;
using System.Collections.Generic;
using System;
using RenbeRio.Helper;
using BestHTTP.JSON;

namespace RenbeRio.Modules
{
    /// <summary> 几个大场景会有上百人甚至近两千，要是不用静态拿的话 每有一个变量就会有两千份 </summary>
    public class DDZ4P_SceneManage : BaseGameController
    {
        /// <summary>
        /// Set only in Awake, so Instance is null until a component wakes, and a later Awake
        /// replaces the stored one.
        /// </summary>
        private static DDZ4P_SceneManage mInstance;
        public DDZ4P_SceneManage() : base() { }

        #region Singleton

        public static DDZ4P_SceneManage Instance
        {
            get { return mInstance; }
        }

        void Awake()
        {
            // The instance is stored before handler registration, so code reached during
            // registration can already use Instance.
            mInstance = this;
            RegisterGameMsgHandler();
        }

        #endregion Singleton

        #region GameController

        public override void OnGameMsg(Eldeto.Common.MsgItem item)
        {
            // The UI handles the message first; base processing runs only after UIHandleMessage
            // returns.
            PlayControl.GetInstance().UIHandleMessage(item);
            base.OnGameMsg(item);
        }

        public override void BeKickedOut(EM_KickedOutType type, string msg)
        {
            // Only KickedOutFromRoomByGM sets this flag; every other listed or unlisted type
            // leaves it false, and a panel is created in every case.
            bool isMakekeFeeType = false;

            switch (type)
            {
                case EM_KickedOutType.KickedOutFromRoomByGM:
                    isMakekeFeeType = true;
                    break;
                case EM_KickedOutType.KickedOutFromTableByPlayer:
                case EM_KickedOutType.KickedOutFromTableByGM:
                    break;
                case EM_KickedOutType.None:
                    break;
            }
            PlayControl.GetInstance().CreateKickOutPanel(msg, isMakekeFeeType);
        }

        /// <summary> 游戏服务器断开 </summary>
        public override void OnGameServerCut(bool showTipPanel, string content)
        {
            // In a match room nothing happens here at all; otherwise showTipPanel chooses between
            // a panel and an immediate forced exit.
            if (!HallLogic.CurrentRoom.isMatchRoom)
            {
                if (showTipPanel)
                {
                    // The second argument is 1 here and 2 in OnNeedRelogin, which share this panel
                    // method.
                    PlayControl.GetInstance()._script_panel.CreateServerCutPanel(content, 1);
                }
                else
                {
                    ForceExitGameScene(true);
                }
            }
        }

        /// <summary> 大厅服务器断开 </summary>
        public override void OnMainServerCut()
        {
            // Losing the main server skips any panel and goes straight back to login.
            ReturnToLogin();
        }

        protected override void ShowNoNetWorkPanel(string content, string okBtnDes, System.Action okAction, System.Action cancleAction)
        {
            PlayControl.GetInstance()._script_panel.CreateMsgWithTwoBtn(content, okAction, cancleAction, 0f, false);
        }

        #endregion GameController

        #region MessageHandle

        public override void OnHintMsgExPopView(WP_WPServer_Hint_Msg_Ex msg)
        {
            // param1 becomes the delay passed to every panel created below.
            float warningTime = msg.param1;
            switch (msg.StyleId)
            {
                case EM_HTEX_STYLEID.HTEX_STYLE_DLG_OK:     // 弹出黄窗-无按钮，有消失倒记时，倒记时到后消失
                    PlayControl.GetInstance()._script_panel.CreateMsgShowPanel(msg.HintString, warningTime, null);
                    break;
                case EM_HTEX_STYLEID.HTEX_STYLE_DLG_OK_CANCEL: // 定义按钮个数，设置按钮文字 退出游戏/继续游戏
                    PlayControl.GetInstance()._script_panel.CreateMsgWithTwoBtn(msg.HintString, () => { HintMsgExConfirm(msg, true); }, () => { HintMsgExConfirm(msg, false); }, warningTime, true);
                    break;
                case EM_HTEX_STYLEID.HTEX_STYLE_DLG_YES_NO:     // 弹出红窗 - 有两个按钮，分别为确认和取消
                    PlayControl.GetInstance()._script_panel.CreateYesNoDialog(msg.HintString, () => { HintMsgExConfirm(msg, true); }, () => { HintMsgExConfirm(msg, false); }, warningTime);
                    break;
                case EM_HTEX_STYLEID.HTEX_STYLE_GAME_MSG:         // 这个Style是用来处理Json
                    // Only strid 12 is handled for this style; other ids, and style ids not listed
                    // in this switch, show nothing.
                    if (msg.strid == 12)
                    {
                        // If the text does not decode to a dictionary, the as-cast yields null,
                        // value stays null, and the switch below falls to default, so no panel
                        // appears, although the raw text is still logged.
                        Dictionary<string, object> mJsonDic = Json.Decode(msg.HintString) as Dictionary<string, object>;
                        object value = null;
                        if (mJsonDic != null)
                            mJsonDic.TryGetValue("key", out value);
                        DebugLog.Log("游戏接收Json 排行信息： ");
                        DebugLog.Log(msg.HintString);
                        switch (value != null ? value.ToString() : string.Empty)
                        {
                            case "MGER":
                                PlayControl.GetInstance()._script_panel.GetRankInfoPanel(mJsonDic, warningTime, 1);
                                PlayControl.GetInstance().SetMatchRankInfo(mJsonDic);
                                
                                break;
                            // FMERR and MERR are handled identically; both show the rank-grade
                            // panel and store the rank data.
                            case "FMERR":
                                PlayControl.GetInstance()._script_panel.GetMatchRankGrade(mJsonDic, warningTime);
                                PlayControl.GetInstance().SetMatchRankInfo(mJsonDic);
                                break;
                            case "MERR":              
                                PlayControl.GetInstance()._script_panel.GetMatchRankGrade(mJsonDic, warningTime);
                                PlayControl.GetInstance().SetMatchRankInfo(mJsonDic);
                                break;
                            case "FMGER":
                                PlayControl.GetInstance()._script_panel.GetMatchUpGrade(mJsonDic, warningTime);
                                PlayControl.GetInstance().SetMatchRankInfo(mJsonDic);
                                break;
                            default:
                                break;
                        }
                    }
                    break;
            }

        }

        public override void OnNeedRelogin( string content )
        {
            PlayControl.GetInstance()._script_panel.CreateServerCutPanel(content, 2);
        }

        #endregion
    }
}
