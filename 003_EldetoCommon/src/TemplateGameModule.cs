/*
 * Turns raw frames handed to HandleMessagesUnknown into message objects for two id pairs. Frames
 * with ids 18/250 are unpacked by LuaMsgManager. Frames with ids 18/54 are matched to a struct
 * type through Dicts.Singleton.m_dict_ui. Decoded objects go to HandleMessages, and UI messages
 * reach the subscribed handler only when they are MsgTemplateGame. Outgoing script messages go
 * through m_packer.SendMsgUnknown.
 */
using System;

namespace Eldeto.Common
{
    public class TemplateGameModule : RootModule
    {
        /// <summary>
        /// The constructor overwrites idMain and idSub and keeps the other two values given here.
        /// </summary>
        private Pub.TMsgIds ms_ids = new Pub.TMsgIds(0, 0, true, 0);

        public TemplateGameModule(byte idMain, byte idSub)
        {
           ms_ids.idMain = idMain;
           ms_ids.idSub = idSub;
        }

        public TemplateGameModule() : this(0, 0) { }

        /// <summary>
        /// Returns false when no UI handler is subscribed or obj is not a MsgTemplateGame;
        /// otherwise returns the handler's result.
        /// </summary>
        protected override bool HandleUiMessages(byte idMain, byte idSub, System.Object obj)
        {
            // 没有订阅事件
            if (m_msgHandlerUI == null)
                return false;

            {
                if (obj is MsgTemplateGame)  // 标准消息
                {
                    Debugger.Log("xxx >>> 001");
                    return m_msgHandlerUI(idMain, idSub, obj);
                }
            }

            return false;
        }

        /// <summary>
        /// Returns false if cids is null, if the head claims more bytes than length, or if the ids
        /// match neither script pair. It returns true for both script pairs even when decoding
        /// yields null.
        /// </summary>
        public override bool HandleMessagesUnknown(byte[] data, int length, int offset = 0, Pub.CMsgIds cids = null)
        {
            if (cids == null)
                return false;

            MsgHead head = new MsgHead(data, offset);
            if (head.size > length)
            {
                Debugger.Log("xxx Error xxx. length Not Enough. expact:{0}, actually:{1}", head.size, length);
                return false;
            }

            // Steps past the 4-byte head: with length 20 and offset 0, the payload is read from
            // offset 4 with length 16.
            length -= 4;
            offset += 4;

            if ( cids.ids.Equals( new Pub.TMsgIds(18, 250, false, 0) ) )
            {
                object obj = LuaMsgManager.Singleton.Unpack(data,  length,  offset);
                if ( obj != null )
                {
                    Debugger.LogTime("      LuaMsg: idMain={0}, idSub={1}, msg={2}", cids.ids.idMain, cids.ids.idSub, obj);
                    HandleMessages(cids, obj);
                }
                else
                {
                    Debugger.LogTime("      LuaMsg: idMain={0}, idSub={1}, object = <null>", cids.ids.idMain, cids.ids.idSub);
                }

                return true;
            }

            if (cids.ids.Equals(new Pub.TMsgIds(18, 54, false, 0)))
            {
                // Both PythonMsgHead and the type-specific struct below are read from the same
                // offset, not one after the other.
                PythonMsgHead pyHead = (PythonMsgHead)Utils.BytesToStruct(data, typeof(PythonMsgHead), offset);
                object obj = null;
                // An unknown MsgID leaves obj null, so the frame is only logged, yet it is still
                // reported as handled. idRes is set only for known ids.
                if (Dicts.Singleton.m_dict_ui.ContainsKey(pyHead.MsgID))
                {
                    Type type = Dicts.Singleton.m_dict_ui[pyHead.MsgID];
                    obj = Utils.BytesToStruct(data, type, offset); 

                    // raw msg-id
                    cids.ids.idRes = pyHead.MsgID;
                }

                if (obj != null)
                {
                    Debugger.LogTime("      PythonMsg: id= 0x {0:X2}--{1:X2}--{2:X6}, msg={3}", cids.ids.idMain, cids.ids.idSub, cids.ids.idRes, obj);
                    HandleMessages(cids, obj);
                }
                else
                {
                    Debugger.LogTime("      PythonMsg: id= 0x {0:X2}--{1:X2}, object = <null>", cids.ids.idMain, cids.ids.idSub);
                }

                return true;
            }
            
            Debugger.Log(" nolua ");

            return false;
        }

        // 默认是lua发送消息，不用注册
        public bool SendScriptMsg(System.Object msgObj, int timeout = 100)
        {
            // Reports true whatever SendMsgUnknown does.
            m_packer.SendMsgUnknown(msgObj);
            return true;
        }

        public bool RegisterGameMsg(uint gameId, string fullName)
        {
            // Returns true without storing gameId or fullName.
            return true;
        }
    }
}
