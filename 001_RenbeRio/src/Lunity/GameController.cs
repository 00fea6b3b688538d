/*
 * Bridges the game-server connection and Lua scripts through the Messenger event bus. Outgoing
 * traffic arrives from Lua as MessageItem. SendMsgToHall either hands a BasePacker to RoomModule
 * or wraps byte data in a MsgItem for SendGameMsg. Incoming game messages and server, kick, hint
 * and disconnect callbacks are repackaged as MessageItem under MSG_Controller_MainID (or the
 * original ids) and broadcast on EVENT_MSG_FROM_HALL. Popups that need an answer store confirm and
 * cancel actions in fields, which Lua later triggers through the Do...Action methods.
 */
using System;
using DG.Tweening;
using RenbeRio;
using RenbeRio.Helper;
using RenbeRio.Modules;
using Eldeto.Common;
using Eldeto.Game.MaJiang.Base;
using MsgBase = EvtaLin.DouNiu.Base.MsgBase;
using MsgFactory = EvtaLin.DouNiu.Base.MsgFactory;
using UnityEngine;
using UnityEngine.UI;

namespace Lunity
{
    [SLua.CustomLuaClass]
    public class GameController : BaseGameController
    {
        /// <summary>
        /// Event name used by OnGameMsg and by every server, kick, hint and disconnect callback in
        /// this class. ConvertMsg and GetMsgBaseByID broadcast under their own names instead.
        /// </summary>
        public const string EVENT_MSG_FROM_HALL = "MessageFromHall";

        public const int HALL_MAIN_ID = 255;
        public const int HALL_SUB_ID = 255;

        //从Hall接收的消息
        public const int MSG_Controller_MainID = 0x100;
        public const int MSG_BeKicked_SubID = 0x01;     //被踢
        public const int MSG_GameServerMaintain_SubID = 0x02;           //服务器维护
        public const int MSG_LoginDuplicated_SubID = 0x03;              //重复登录提示
        public const int MSG_Disconnected_SubID = 0x04;             //连接断开
        public const int MSG_HintMsgEx_SubID = 0x05;        //提示消息

        //申请显示无网络界面
        public Action disconnected_confirmAction = null;
        public Action disconnected_cancelAction = null;

        /// <summary>
        /// Set by OnHintMsgExPopView to closures over the shown message. Each is consumed once by
        /// DoHintMsgConfirmAction or DoHintMsgCancelAction.
        /// </summary>
        public Action hintMsg_confirmAction = null;
        public Action hintMsg_cancelAction = null;

        /// <summary>
        /// Registers with the base controller when the component wakes, so the handler is in place
        /// as soon as the component exists.
        /// </summary>
        void Awake()
        {
            RegisterGameMsgHandler();
        }

        public override void BeKickedOut(EM_KickedOutType type, string msg)
        {
            // Payload is the message text, then '#', then "1" for an Exchange kick or "0" for any
            // other type. For example, msg "abc" with Exchange gives "abc#1".
            var key = $"{msg}#{(type == EM_KickedOutType.Exchange ? "1" : "0")}";
            MessageItem msgItem = new MessageItem(MSG_Controller_MainID, MSG_BeKicked_SubID, key);
            Messenger.Broadcast(EVENT_MSG_FROM_HALL, msgItem);
        }

        public override void StartGame()
        {
            base.StartGame();
        }

        public override void ExitGameTable()
        {
            base.ExitGameTable();
        }

        public override void ReturnToLogin()
        {
            base.ReturnToLogin();
        }

        public void SetChangingTable(bool value)
        {
            IsChangingTable = value;
        }

        //Lua接收到消息后转发给Hall
        public void SendMsgToHall(MessageItem luaMsgItem)
        {
            // Structured packets are passed through unserialized. Convert.ToByte throws
            // OverflowException for ids outside 0–255, so a mainId of 256 fails here and nothing
            // is sent.
            if (luaMsgItem.data is BasePacker)
            {
                RoomModule.Singleton.SendMsgUnknownStruct(luaMsgItem.data, Convert.ToByte(luaMsgItem.mainId), Convert.ToByte(luaMsgItem.subId));
            }
            else
            {
                // A SLua.ByteArray is unwrapped to its byte data and a raw byte[] is used as is.
                // Any other payload type is logged and dropped without sending.
                object dataBuffer = null;
                if (luaMsgItem.data is SLua.ByteArray)
                {
                    dataBuffer = (luaMsgItem.data as SLua.ByteArray).GetData();
                }
                else if (luaMsgItem.data is byte[])
                {
                    dataBuffer = luaMsgItem.data;
                }
                else
                {
                    Debug.LogError("invalid type of data");
                    return;
                }

                MsgItem msgItem = new MsgItem(Convert.ToByte(luaMsgItem.mainId), Convert.ToByte(luaMsgItem.subId), dataBuffer);
                SendGameMsg(msgItem);
            }
        }

        public override void OnGameMsg(MsgItem item)
        {
            // The base class handles the message first. The same ids and payload are then
            // rewrapped and broadcast for Lua.
            base.OnGameMsg(item);
            MessageItem msgItem = new MessageItem(item.idMain, item.idSub, item.msg);
            Messenger.Broadcast(EVENT_MSG_FROM_HALL, msgItem);
        }

        /// <summary>
        /// Decodes a payload the same way as SendMsgToHall, but does not send it. Only the id pair
        /// 18/54 is parsed by MaJiangGameModule and rebroadcast as "ConvertMessageFromHall". All
        /// other ids, or a null parse result, produce no event.
        /// </summary>
        public void ConvertMsg(MessageItem luaMsgItem)
        {
            object dataBuffer = null;
            if(luaMsgItem.data is SLua.ByteArray)
            {
                dataBuffer = (luaMsgItem.data as SLua.ByteArray).GetData();
            }
            else if (luaMsgItem.data is byte[])
            {
                dataBuffer = luaMsgItem.data;
            }
            else
            {
                Debug.LogError("invalid type of data");
                return;
            }

            MsgItem msgItem = new MsgItem(Convert.ToByte(luaMsgItem.mainId), Convert.ToByte(luaMsgItem.subId), dataBuffer);
            if (msgItem.idMain == 18 && msgItem.idSub == 54)
            {
                MsgBase mjMsg = MaJiangGameModule.Instance.HandleMaJiangMsg(msgItem);
                if (mjMsg != null)
                {
                    Messenger.Broadcast("ConvertMessageFromHall", mjMsg);
                }

            }


        }

        /// <summary>
        /// A null message is ignored.
        /// </summary>
        public void SendMsgBase(MsgBase mjMsg)
        {
            if (mjMsg != null)
            {
                MaJiangGameModule.Instance.SendMsg(mjMsg);
            }
        }

        /// <summary>
        /// Builds a new message instance for the id and broadcasts it on "GetNewMsgFromHall". Ids
        /// the factory cannot create (null result) broadcast nothing.
        /// </summary>
        public void GetMsgBaseByID(uint msgId)
        {
            MsgBase mjMsg = MsgFactory.CreateMsgById(msgId);
            if (mjMsg != null)
            {
                Messenger.Broadcast("GetNewMsgFromHall", mjMsg);
            }
        }

        public override void ForceExitGameScene(bool disconnectGameServer)
        {
            // ClearCache registers the scene-unload cleanup before the base exit runs, so the hook
            // is already in place if that exit unloads the scene.
            ClearCache();
            base.ForceExitGameScene(disconnectGameServer);
        }
        
        public override void OnHintMsgExPopView(WP_WPServer_Hint_Msg_Ex msg)
        {
            // The closures capture this message, so a later answer applies to it. A new hint
            // replaces any actions still unanswered from an earlier one.
            hintMsg_confirmAction = () => { HintMsgExConfirm(msg, true); };
            hintMsg_cancelAction = () => { HintMsgExConfirm(msg, false); };
            var packMsg = new MessageItem(MSG_Controller_MainID, MSG_HintMsgEx_SubID, msg);
            Messenger.Broadcast(EVENT_MSG_FROM_HALL, packMsg);
        }

        protected override void ClearCache()
        {
            // The registration removes and then re-adds its handler, so repeated ClearCache calls
            // leave only one subscription.
            GameSession.Instance.AddUnloadGameSceneCompletion();
            base.ClearCache();
        }

        public override void OnGameServerCut(bool showTipPanel, string content)
        {
            // With true, Lua shows the maintenance content. With false, the game scene is left at
            // once and the game server is disconnected.
            if (showTipPanel)
            {
                MessageItem msgItem = new MessageItem(MSG_Controller_MainID, MSG_GameServerMaintain_SubID, content);
                Messenger.Broadcast(EVENT_MSG_FROM_HALL, msgItem);
            }
            else
            {
                ForceExitGameScene(true);
            }
        }

        public override void OnMainServerCut()
        {
            ClearCache();
            ReturnToLogin();
        }

        public override void OnNeedRelogin(string content)
        {
            ClearCache();
            // Cache is cleared before Lua is told about the duplicate login.
            MessageItem msgItem = new MessageItem(MSG_Controller_MainID, MSG_LoginDuplicated_SubID, content);
            Messenger.Broadcast(EVENT_MSG_FROM_HALL, msgItem);
        }


        protected override void ShowNoNetWorkPanel(string content,string okBtnDes, Action okAction,Action cancleAction)
        {
            // Kept until Lua calls DoDisconnectedConfirmAction or DoDisconnectedCancelAction. A
            // second panel replaces unanswered actions.
            disconnected_confirmAction = okAction;
            disconnected_cancelAction = cancleAction;
            MessageItem packMsg = new MessageItem(MSG_Controller_MainID, MSG_Disconnected_SubID, content);
            Messenger.Broadcast(EVENT_MSG_FROM_HALL, packMsg);
        }

        /// <summary>
        /// 返回大厅
        /// </summary>
        /// <param name="isForce"></param>
        public void ReturnToHall(bool isForce = false,bool isCut=false)
        {
            Debug.LogErrorFormat("ReturnToHall:isForce {0},isCut {1}",isForce,isCut);
            // A forced return passes isCut on as the disconnectGameServer flag. A normal return
            // registers the unload cleanup first and then leaves the table.
            if (isForce)
            {
                ForceExitGameScene(isCut);
            } else
            {
                GameSession.Instance.AddUnloadGameSceneCompletion();
                ExitGameTable();
            }
        }

        /// <summary>
        /// Each Do...Action runs its stored action at most once and then clears only its own field.
        /// A repeated call does nothing until a new popup sets the field again.
        /// </summary>
        public void DoDisconnectedConfirmAction()
        {
            if (disconnected_confirmAction != null)
            {
                disconnected_confirmAction();
                disconnected_confirmAction = null;
            }
        }

        public void DoDisconnectedCancelAction()
        {
            if (disconnected_cancelAction != null)
            {
                disconnected_cancelAction();
                disconnected_cancelAction = null;
            }
        }

        public void DoHintMsgConfirmAction()
        {
            if (hintMsg_confirmAction != null)
            {
                hintMsg_confirmAction();
                hintMsg_confirmAction = null;
            }
        }

        public void DoHintMsgCancelAction()
        {
            if (hintMsg_cancelAction != null)
            {
                hintMsg_cancelAction();
                hintMsg_cancelAction = null;
            }
        }
    }
}
