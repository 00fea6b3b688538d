/*
 * Maps message ids to handler delegates and to type names, so incoming byte buffers can be turned
 * into message objects by reflection and then dispatched. Call SetNamespace with a non-empty
 * prefix before Add, because Add silently ignores registrations while the prefix is empty.
 * PythonMsg_to_CSharp accepts only items with main id 0x12 and sub id 0x36. It reads the frame
 * laid out by MsgBase.PackMe, creates the matching type and lets it unpack itself. DoCallback then
 * routes the message to its registered delegate.
 */
using System;
using System.Collections.Generic;
using Eldeto.Common;
using Eldeto.Game.Utility.Convert;

namespace EvtaLin.DouNiu.Base
{
    public class MsgFactory
    {
        public static string NS_pre = string.Empty;

        public delegate void MsgDelegate(MsgBase msg);
        private static Dictionary<uint, MsgDelegate> delegateDict = new Dictionary<uint, MsgDelegate>(DictionaryUIntKeyComparer.Instance);
        private static Dictionary<uint, string> msgType_Dict = new Dictionary<uint, string>(DictionaryUIntKeyComparer.Instance);

        /// <summary>  
        /// 设置类命名空间前缀   
        /// </summary>  
        /// <param name="_namespace">类命名空间前缀</param>  
        /// <returns></returns>  
        public static Boolean SetNamespace(string _namespace)
        {
            NS_pre = _namespace;
            return true;
        }
        public static void Add(uint msg_id, string msg_body, MsgDelegate msg_callback)
        {
            if (NS_pre.Equals(string.Empty))
            {
                return;
            }
            // Dictionary.Add throws on a repeated id before the type mapping runs, so a duplicate
            // leaves the earlier type name in place.
            delegateDict.Add(msg_id, msg_callback);
            msgType_Dict[msg_id] = NS_pre + "." + msg_body;
        }

        /// <summary>
        /// Same as the other overload, with the arguments in a different order.
        /// </summary>
        public static void Add(MsgDelegate msg_callback, string msg_body, uint msg_id)
        {
            if (NS_pre.Equals(string.Empty))
            {
                return;
            }
            delegateDict.Add(msg_id, msg_callback);
            msgType_Dict[msg_id] = NS_pre + "." + msg_body;
        }

        /// <summary>
        /// Returns any exception the handler throws instead of rethrowing it; null means the
        /// handler succeeded or no handler is registered for that id.
        /// </summary>
        public static System.Exception DoCallback(MsgBase msg)
        {
            System.Exception exception = null;

            try
            {
                if (delegateDict.ContainsKey(msg.MsgId))
                {
                    delegateDict[msg.MsgId](msg);
                }
            }
            catch (System.Exception exp)
            {
                exception = exp;
            }

            return exception;
        }
        /// <summary>  
        /// 注册   
        /// </summary>  
        /// <param name="msgId">消息id</param>  
        /// <param name="typeName">C#类名</param>  
        public static void RegisterMsgType(uint msgId, string typeName)
        {
            msgType_Dict[msgId] = typeName;
        }

        /// <summary>
        /// Python发到C#解包  
        /// </summary>
        public static MsgBase PythonMsg_to_CSharp(MsgItem item)
        {
            if (item.idMain == 0x12 && item.idSub == 0x36)
            {
            }
            else
            {
                return null;
            }


            byte[] buff = (byte[])item.msg;


            int offset = 0;
            // The head holds the total frame length. A shorter buffer is rejected; a longer one is
            // cut to that length so trailing data is not unpacked.
            int size = (int)(MsgBase.GetSizeByHead(buff, offset));
            int nameoffset = offset + size;

            if (buff.Length < nameoffset)
            {
                return null;
            }
            if (buff.Length > nameoffset)
            {
                buff = BitConverterUtility.CopyNeedBytes(buff, ref offset, size);
                offset = 0;
            }

            // Skips the length, marker and size fields to reach MsgId at offset 8.
            offset += 4; offset += 4;
            if (offset >= buff.Length)
            {
                return null;
            }
            uint MsgId = PackUtility.UnPackFrom<uint>('I', buff, ref offset);
            // MsgId is unsigned, so this rejects only id 0.
            if (MsgId <= 0)
            {
                return null;
            }


            MsgBase item_msg = MsgFactory.CreateMsgById(MsgId);
            if (null == item_msg)
            {
                return null;
            }


            try
            {
                if (false == item_msg.UnPack(buff, offset))
                {
                    return null;
                }
            }
            catch (System.Exception)
            {
                return null;
            }

            return item_msg;
        }

        /// <summary>  
        /// 按msgId创建一个实例  
        /// </summary>  
        public static MsgBase CreateMsgById(uint msgId)
        {
            if (!msgType_Dict.ContainsKey(msgId))
            {
                return null;
            }
            try
            {
                Type t = Type.GetType(msgType_Dict[msgId]);
                return (MsgBase)Activator.CreateInstance(t);
            }
            catch (System.Exception)
            {
                return null;
            }
        }
    }
}
