/*
 * Holds the mahjong table's session state in one lazily created instance and is where its messages
 * are sent and decoded. Building the instance registers every message type with MsgFactory, so
 * registration is done before any handler on the instance runs. EnterGame and ChangeDeskInit reset
 * the per-table flags. ExitGame records the room before asking to leave. HandlePrepareTimeMsg
 * updates the timeout that PrepareWaitSeconds reports.
 */
using System;
using Eldeto.Common;
using MsgBase = EvtaLin.DouNiu.Base.MsgBase;
using MsgFactory = EvtaLin.DouNiu.Base.MsgFactory;

namespace Eldeto.Game.MaJiang.Base
{
    /// <summary>
    /// 血流成河麻将的游戏模块：牌局状态，麻将消息（主命令 18、次命令 54）的收发和消息类型注册。
    /// </summary>
    public class MaJiangGameModule
    {
        public const byte MSG_MAIN_ID = 18;
        public const byte MSG_SUB_ID = 54;

        /// <summary>
        /// 打包缓冲区大小。PackMe 的总长度要小于 0x8000。
        /// </summary>
        private const int PACK_BUFF_SIZE = 0x8000;

        /// <summary>
        /// 服务器没有下发准备时限时的默认值（秒）
        /// </summary>
        private const int DEFAULT_PREPARE_WAIT_SECONDS = 15;

        private static MaJiangGameModule s_Instance;

        public static MaJiangGameModule Instance
        {
            get
            {
                // The first read of Instance builds the object, which runs RegisterMsgTypes
                // exactly once.
                if (s_Instance == null)
                {
                    s_Instance = new MaJiangGameModule();
                }
                return s_Instance;
            }
        }

        private MjGameStateType m_GameState = MjGameStateType.UnInit;
        private bool m_IsOffline;
        private bool m_IsExiting;
        private bool m_HasReceiveMsgs;
        /// <summary>
        /// This changes only through HandlePrepareTimeMsg with a positive timeout, and neither
        /// EnterGame nor ChangeDeskInit resets it, so a value from an earlier room carries over.
        /// </summary>
        private int m_PrepareWaitSeconds = DEFAULT_PREPARE_WAIT_SECONDS;
        /// <summary>
        /// This stays 0 until SetLastServer copies the current room id, and ExitGame is the shown
        /// caller that does so.
        /// </summary>
        private int m_LastServerId;

        private MaJiangGameModule()
        {
            RegisterMsgTypes();
        }

        public MjGameStateType GameState
        {
            get { return m_GameState; }
            set { m_GameState = value; }
        }

        /// <summary>
        /// This has the same effect as the GameState setter.
        /// </summary>
        public void SetGameState(MjGameStateType state)
        {
            m_GameState = state;
        }

        /// <summary>
        /// 掉线（或消息处理出错）后为 true，此后不再处理游戏消息。
        /// </summary>
        public bool IsOffline
        {
            get { return m_IsOffline; }
            set { m_IsOffline = value; }
        }

        public bool IsExiting()
        {
            return m_IsExiting;
        }

        /// <summary>
        /// 进入牌桌（或换桌）以后是否收到过麻将消息
        /// </summary>
        public bool HasReceiveMsgs
        {
            get { return m_HasReceiveMsgs; }
        }

        /// <summary>
        /// 准备的等待时间（秒）
        /// </summary>
        public int PrepareWaitSeconds
        {
            get { return m_PrepareWaitSeconds; }
        }

        public void EnterGame()
        {
            m_IsExiting = false;
            m_IsOffline = false;
            m_HasReceiveMsgs = false;
            m_GameState = MjGameStateType.Inited;
        }

        /// <summary>
        /// 离开牌桌：记下房间并向服务器请求离开房间。离开房间的回应到来时不再提示。
        /// </summary>
        public void ExitGame()
        {
            m_IsExiting = true;
            // The room is recorded before the leave request goes out, so LastServerId already
            // holds it when the response arrives.
            SetLastServer();
            CommModule.Singleton.SendRoomLeft();
        }

        public void ChangeDeskInit()
        {
            // Unlike EnterGame, this leaves IsOffline untouched, so a table change after going
            // offline keeps ignoring game messages.
            m_IsExiting = false;
            m_HasReceiveMsgs = false;
            m_GameState = MjGameStateType.Inited;
        }

        /// <summary>
        /// 最后所在的房间（服务器）号，没有为 0
        /// </summary>
        public int LastServerId
        {
            get { return m_LastServerId; }
        }

        /// <summary>
        /// 离开前记下当前所在的房间。
        /// </summary>
        public void SetLastServer()
        {
            m_LastServerId = HallLogic.CurrentRoomId;
        }

        /// <summary>
        /// 打包消息（MsgBase.PackMe）并以 18/54 发给游戏服务器。打包或发送失败时返回 false。
        /// </summary>
        public bool SendMsg(MsgBase msg)
        {
            // A fresh buffer is allocated on each call, and PackMe returns the number of bytes
            // written, or a negative value when packing fails.
            byte[] buff = new byte[PACK_BUFF_SIZE];
            int len = msg.PackMe(buff);
            if (len < 0)
            {
                return false;
            }
            byte[] data = new byte[len];
            // Only the written bytes are copied, so a 40-byte message goes out as exactly 40 bytes
            // rather than the whole buffer.
            Array.Copy(buff, data, len);
            // PackMe already wrote the whole frame (head and scrambled body): it goes out as it is.
            RoomModule.Singleton.SendData(data);
            return true;
        }

        /// <summary>
        /// 解出 18/54 的麻将消息，不认识或解包失败时返回 null。
        /// </summary>
        public MsgBase HandleMaJiangMsg(MsgItem item)
        {
            // The flag is set before decoding, so even a message that fails to decode counts as
            // received.
            m_HasReceiveMsgs = true;
            return MsgFactory.PythonMsg_to_CSharp(item);
        }

        /// <summary>
        /// 聊天内容（文字或表情编号）以 4/86 发给房间。
        /// </summary>
        public void SendUserChatContent(string content)
        {
            WPServer_HALL_UserChat chat = new WPServer_HALL_UserChat(HallLogic.m_selfinfo.dwUserID, content);
            // The numbers 4 and 86 are GameServerToClient.HALL and HALL.GM_HALL_USER_CHAT.
            RoomModule.Singleton.SendMsgUnknownStruct(chat, 4, 86);
        }

        /// <summary>
        /// 房间属性（4/119）带来准备时限，不大于 0 时保持原值。
        /// </summary>
        public void HandlePrepareTimeMsg(WPServer_Hall_PropertyEX msg)
        {
            // A timeout of 0 leaves the old value, such as the default 15, while 20 replaces it
            // with 20.
            if (msg.PrepareTimeOut > 0)
            {
                m_PrepareWaitSeconds = msg.PrepareTimeOut;
            }
        }

        private static void RegisterMsgTypes()
        {
            MsgBase[] msgs =
            {
                new MsgMjOperFlag(),
                new MsgFlowerPig(),
                new MsgUserReady(),
                new MsgBanker(),
                new MsgGameBegin2(),
                new MsgMjDice(),
                new MsgChaTing(),
                new MsgChaTingWhenPlayCard(),
                new MsgUserHu(),
                new MsgHuCardInfo(),
                new MsgMjDealCards(),
                new MsgGameSetTurn(),
                new MsgMjNewCard(),
                new MsgMjPlayCard(),
                new MsgMjPlayGrab(),
                new MsgCheckHandCards(),
                new MsgChooseCards(),
                new MsgDiceChangeCard(),
                new MsgShowChangeCard(),
                new MsgShowWallNum(),
                new MsgTrustBtn(),
                new MsgBaseScore(),
                new MsgMjGameResult(),
                new MsgGameState(),
                new MsgMjExtendInfo(),
                new MsgMjPlayCardInfo(),
                new MsgChangCardUserComeIn2(),
                new PiaoValuesMsg(),
                new PlayerPiaoMsg(),
                new MsgRequstBaseScoreSetting(),
                new MsgUserScoreSetting(),
                new MsgUserName(),
            };
            foreach (MsgBase msg in msgs)
            {
                // Each MsgId is mapped to its full type name so MsgFactory can create the matching
                // class when decoding, and these instances exist only to supply that id and name.
                MsgFactory.RegisterMsgType(msg.MsgId, msg.GetType().FullName);
            }
        }
    }
}
