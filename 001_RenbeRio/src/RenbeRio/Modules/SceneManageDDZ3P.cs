/*
 * Scene controller for the three-player game: Awake publishes the component through the static
 * Instance and registers it for game messages, and its overrides of BaseGameController callbacks
 * pass server events on to the PlayControlDDZ3P singleton and its _script_panel. Game messages,
 * kicks, disconnects, hint popups and relogin requests each map to a panel or an exit. It keeps no
 * state of its own besides the static instance.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using RenbeRio.Helper;
using Eldeto.Common;

namespace RenbeRio.Modules
{
    public class SceneManageDDZ3P : BaseGameController
    {
        /// <summary>
        /// Assigned in Awake; null until a controller has awoken, and a later Awake replaces it.
        /// </summary>
        private static SceneManageDDZ3P mInstance;

        public static SceneManageDDZ3P Instance
        {
            get { return mInstance; }
        }
        private void Awake()
        {
            mInstance = this;
            RegisterGameMsgHandler();

        }

        /// <summary>
        /// Items with a message go to the UI handler first; the base handler still receives every
        /// item, including those whose msg is null.
        /// </summary>
        public override void OnGameMsg(MsgItem item)
        {
            if (item.msg != null)
            {
                PlayControlDDZ3P.GetInstance().UIHandleMessage(item);
            }
            base.OnGameMsg(item);
        }
        public override void BeKickedOut(EM_KickedOutType type, string msg)
        {
            // bType is passed to CreateKickOutPanel; only a room kick by GM sets it true, and
            // every other type, including None and unlisted values, leaves it false.
            bool bType = false;
            switch (type)
            {

                case EM_KickedOutType.KickedOutFromRoomByGM:
                    bType = true;
                    break;
                case EM_KickedOutType.KickedOutFromTableByPlayer:
                    bType = false;
                    break;
                case EM_KickedOutType.KickedOutFromTableByGM:
                    bType = false;
                    break;
                case EM_KickedOutType.None:
                    {
                        break;
                    }
                default:
                    break;
            }
            PlayControlDDZ3P.GetInstance().CreateKickOutPanel(msg, bType);
        }

        protected override void ShowNoNetWorkPanel(string content, string okBtnDes, Action okAction, Action cancleAction)
        {
            // okBtnDes is not passed on; the dialog gets 0 and false as its last two arguments.
            PlayControlDDZ3P.GetInstance()._script_panel.CreateMsgWithTwoBtn(content, okAction, cancleAction, 0, false);
        }

        public override void OnGameServerCut(bool showTipPanel, string content)
        {
            // In match rooms a game-server cut shows no panel and does not leave the scene.
            if (!HallLogic.CurrentRoom.isMatchRoom)
            {
                if (showTipPanel)
                {
                    // Panel mode 1 is used for a server cut; OnNeedRelogin uses mode 2 with the
                    // same method.
                    PlayControlDDZ3P.GetInstance()._script_panel.CreateServerCutPanel(content, 1);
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

        public override void OnHintMsgExPopView(WP_WPServer_Hint_Msg_Ex msg)
        {
            // param1 becomes the times argument given to each panel below.
            float times = msg.param1;
            switch (msg.StyleId)
            {
                case EM_HTEX_STYLEID.HTEX_STYLE_DLG_OK:
                    PlayControlDDZ3P.GetInstance()._script_panel.CreateMsgShowPanel(msg.HintString, times);
                    break;
                case EM_HTEX_STYLEID.HTEX_STYLE_DLG_OK_CANCEL:
                    PlayControlDDZ3P.GetInstance()._script_panel.CreateMsgWithTwoBtn(msg.HintString, () =>
                    {
                        HintMsgExConfirm(msg, true);
                    }, () =>
                    {
                        HintMsgExConfirm(msg, false);
                    }, times, true);
                    break;
                case EM_HTEX_STYLEID.HTEX_STYLE_DLG_YES_NO:
                    PlayControlDDZ3P.GetInstance()._script_panel.CreateYesNoDialog(msg.HintString, () =>
                    {
                        HintMsgExConfirm(msg, true);
                    }, () =>
                    {
                        HintMsgExConfirm(msg, false);
                    }, times);
                    break;
                case EM_HTEX_STYLEID.HTEX_STYLE_GAME_MSG://比赛场排行版的弹出方式
                    // Only strid 12 is handled for this style; other ids are ignored.
                    if (msg.strid == 12)
                    {
                        // HintString carries JSON whose "key" field chooses the panel; a missing
                        // key becomes an empty string and falls to the default case, so nothing is
                        // shown.
                        Dictionary<string, object> dataInfo = BestHTTP.JSON.Json.Decode(msg.HintString) as Dictionary<string, object>;
                        object _objKey;
                        dataInfo.TryGetValue("key", out _objKey);
                        DebugLog.Log("游戏接收Json 排行信息： ");
                        DebugLog.Log(msg.HintString);
                        switch (_objKey == null ? string.Empty : _objKey.ToString())
                        {
                            case "MGER":
                                // MGER opens the rank info panel with mode 1; every rank branch
                                // also stores the decoded data through SetMatchRankInfo.
                                PlayControlDDZ3P.GetInstance()._script_panel.GetRankInfoPanel(dataInfo, times, 1);
                                PlayControlDDZ3P.GetInstance().SetMatchRankInfo(dataInfo);
                                break;
                            // FMERR and MERR are handled identically with the rank-grade panel.
                            case "FMERR":
                                PlayControlDDZ3P.GetInstance()._script_panel.GetMatchRankGrade(dataInfo, times);
                                PlayControlDDZ3P.GetInstance().SetMatchRankInfo(dataInfo);
                                break;
                            case "MERR":
                                PlayControlDDZ3P.GetInstance()._script_panel.GetMatchRankGrade(dataInfo, times);
                                PlayControlDDZ3P.GetInstance().SetMatchRankInfo(dataInfo);
                                break;
                            case "FMGER":
                                PlayControlDDZ3P.GetInstance()._script_panel.GetMatchUpGrade(dataInfo, times);
                                PlayControlDDZ3P.GetInstance().SetMatchRankInfo(dataInfo);
                                break;
                            // FMWGB only updates the waiting counter and does not store rank info;
                            // "nowU" and "totalU" are read through ToString, so JSON numbers and
                            // numeric strings both parse.
                            case "FMWGB":
                                object _obj_nowU;
                                dataInfo.TryGetValue("nowU", out _obj_nowU);
                                object _obj_totalU;
                                dataInfo.TryGetValue("totalU", out _obj_totalU);
                                PlayControlDDZ3P.GetInstance()._script_panel.UpdateWaitingPeople(int.Parse(_obj_nowU.ToString()), int.Parse(_obj_totalU.ToString()));
                                break;
                            default:
                                break;
                        }
                    }

                    break;


                default:
                    break;
            }

        }

        /// <summary>
        /// Relogin requests reuse the server-cut panel with mode 2.
        /// </summary>
        public override void OnNeedRelogin(string content)
        {
            PlayControlDDZ3P.GetInstance()._script_panel.CreateServerCutPanel(content, 2);
        }
    }
}
