/*
 * Pairs each reply message with its Pub.TMsgIds in MsgAck and keeps them in one shared first-in
 * first-out queue reached through MsgAckQueue.Singleton. Add enqueues a reply and signals
 * MsgRecvEvent so a waiting side can wake. Find then takes replies off the queue and checks them
 * against the ids a caller expects.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Eldeto.Common
{
    class MsgAck
    {
        public Pub.TMsgIds ids;
        public Object msg;

        public MsgAck(Pub.TMsgIds ids, Object msg)
        {
            this.ids = ids;
            this.msg = msg;
        }
    }

    /// <summary>
    /// 存储 MsgAck 容器
    /// </summary>
    class MsgAckQueue
    {
        /// <summary>
        /// The private constructor leaves this as the only instance of the queue.
        /// </summary>
        public static readonly MsgAckQueue Singleton = new MsgAckQueue();

        private Queue<MsgAck> m_queue = new Queue<MsgAck>();

        #region 内部方法
        private MsgAckQueue() { }
        #endregion

        /// <summary>
        /// 添加返回消息，并通知等待方
        /// </summary>
        /// <returns>队列中的消息数量</returns>
        public int Add(MsgAck item)
        {
            m_queue.Enqueue(item);
            MsgRecvEvent.Set();
            return m_queue.Count;
        }

        /// <summary>
        /// 取出一条返回消息，与期待的消息 id 列表对比，匹配的消息放入 ary
        /// </summary>
        /// <returns>期待的消息是否已全部找到</returns>
        public bool Find(Pub.TMsgIds[] idsAry, ArrayList ary, bool[] idsAryMatched)
        {
            // A null flag array is replaced by a fresh one for this call only, so the caller never
            // sees these flags.
            if (idsAryMatched == null)
            {
                idsAryMatched = new bool[idsAry.Length];
            }
            // Null entries are dequeued and skipped. The loop returns after the first non-null
            // reply, so each call consumes at most one real reply.
            while (!IsEmpty)
            {
                MsgAck ack = Next();
                if (ack != null)
                {
                    for (int i = 0; i < idsAry.Length; i++)
                    {
                        // One reply can fill several slots. With idsAry {A, A} and a reply of id
                        // A, both flags turn true and its msg is added to ary twice.
                        if (ack.ids == idsAry[i])
                        {
                            idsAryMatched[i] = true;
                            ary.Add(ack.msg);
                        }
                    }
                    return Utils.AllOk(idsAryMatched);
                }
            }
            return false;
        }

        public MsgAck Next()
        {
            if (!IsEmpty)
            {
                return m_queue.Dequeue();
            }
            return null;
        }

        public void Clear()
        {
            m_queue.Clear();
        }

        public bool IsEmpty
        {
            get { return m_queue.Count <= 0; }
        }

        public int Count
        {
            get { return m_queue.Count; }
        }

        }//end of class MsgAckQueue
}//end of namespace Eldeto.Common
