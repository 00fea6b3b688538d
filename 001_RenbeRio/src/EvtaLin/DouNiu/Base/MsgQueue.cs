/*
 * Buffers received messages in arrival order and lets callers take the oldest message of a given
 * id. m_MsgNumList counts how many entries of each id are in m_MsgList, so every add or removal
 * updates both. Size is bounded two ways: at most 20 entries per id, and once 200 are held the 20
 * oldest are dropped before an add.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Eldeto.Common;

namespace EvtaLin.DouNiu.Base
{
    public class MsgQueue
    {
        private const int QUEUE_ITEM_MAX_NUM = 20;
        private const int TOTAL_MAX_NUM = 200;
        private const int REMOVE_OVER_NUM = 20;

        private Dictionary<uint, Byte> m_MsgNumList = new Dictionary<uint, Byte>(DictionaryUIntKeyComparer.Instance);
        private List<MsgBase> m_MsgList = new List<MsgBase>();

        public void Clear()
        {
            m_MsgList.Clear();
            m_MsgNumList.Clear();
        }

        public void Enqueue(MsgBase msg)
        {
            //清理区段  
            if (m_MsgList.Count >= TOTAL_MAX_NUM)
            {
                for (int i = 0; i < REMOVE_OVER_NUM; ++i)
                {
                    if (m_MsgNumList[m_MsgList[i].MsgId] > 0)
                    {
                        m_MsgNumList[m_MsgList[i].MsgId] -= 1;
                    }
                }
                m_MsgList.RemoveRange(0, REMOVE_OVER_NUM);
            }

            if (!m_MsgNumList.ContainsKey(msg.MsgId))
            {
                m_MsgNumList[msg.MsgId] = 0;
            }
            // At the per-id cap, the oldest entry with that id is removed so the newest one is
            // kept.
            if (m_MsgNumList[msg.MsgId] >= QUEUE_ITEM_MAX_NUM)
            {
                int i = 0; // delete one oldest.  
                for (i = 0; i < m_MsgList.Count; ++i)
                {
                    if (m_MsgList[i].MsgId == msg.MsgId)
                    {
                        break;
                    }
                }
                if (i >= m_MsgList.Count)
                {
                    m_MsgNumList[msg.MsgId] = 0; //fix num when err  
                }
                else
                {
                    m_MsgList.RemoveAt(i);
                    m_MsgNumList[msg.MsgId] -= 1;
                }
            }
            m_MsgList.Add(msg);
            m_MsgNumList[msg.MsgId] += 1;
        }

        /// <summary>
        /// Returns null when the id has no counted entries. Otherwise it removes and returns the
        /// earliest queued message with that id and leaves the others in place.
        /// </summary>
        public MsgBase Dequeue(uint msgId)
        {
            if (!m_MsgNumList.ContainsKey(msgId))
            {
                return null;
            }
            if (m_MsgNumList[msgId] <= 0)
            {
                return null;
            }

            MsgBase ret = null;
            int i = 0;
            for (i = 0; i < m_MsgList.Count; ++i)
            {
                if (m_MsgList[i].MsgId == msgId)
                {
                    break;
                }
            }
            if (i >= m_MsgList.Count)
            {
                m_MsgNumList[msgId] = 0; //fix num when err  
                return null;
            }

            ret = m_MsgList[i];

            if (ret.MsgId != msgId)
            {
                return null;
            }
            //对这个地方要进行数据操作同步**  
            lock (m_MsgList)
            {
                if (m_MsgList.Count > i)
                {
                    m_MsgList.RemoveAt(i);
                    m_MsgNumList[msgId] -= 1;
                }
                else
                {
                    ret = null;
                }
            }

            return ret;
        }
    }
}
