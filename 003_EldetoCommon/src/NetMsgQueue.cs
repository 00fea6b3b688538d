/*
 * Buffers decoded network messages until the UI thread takes them. MsgItem pairs a main and sub
 * command byte with the decoded object. The single NetMsgQueue instance registers HandleMessages
 * with the hall, room and prop modules, so each decoded message is wrapped and enqueued under a
 * lock on the shared static queue. Raw frames that the hall cannot decode go through
 * HandleUnknownMessages as byte copies. Consumers read Count and Next, ClearPartMsgs trims a
 * backlog, and Stop tears down the network before emptying the queue.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Eldeto.Common
{
    /// <summary>
    /// 消息类
    /// </summary>
    public class MsgItem : ICloneable
    {
        /// <summary>
        /// 主命令
        /// </summary>
        public byte idMain { get; set; }
        /// <summary>
        /// 次命令
        /// </summary>
        public byte idSub { get; set; }
        /// <summary>
        /// 具体消息对象
        /// </summary>
        public object msg { get; set; }

        /// <summary>
        /// 获取主次命令合一的唯一键值
        /// </summary>
        /// <param name="id1"></param>
        /// <param name="id2"></param>
        /// <returns></returns>
        public static int GetKeyID(byte id1, byte id2)
        {
            // The main id takes the high byte and the sub id the low byte, so every pair gets its
            // own key. 0x12 and 0x34 give 0x1234, which is 4660.
            return id1 << 8 | id2;
        }

        /// <summary>
        /// 获取本对象主次命令合一的唯一键值
        /// </summary>
        public int KeyID
        {
            get
            {
                return MsgItem.GetKeyID(idMain, idSub);
            }
        }


        /// <summary>
        /// 构造函数
        /// </summary>
        public MsgItem(byte idMain, byte idSub, object msg)
        {
            this.idMain = idMain;
            this.idSub = idSub;
            this.msg = msg;
        }

        /// <summary>
        /// 输出信息
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return string.Format("idMain={0:X2}, idSub={1:X2}, {2}", idMain, idSub, msg);
        }

        public Object Clone()
        {
            // A shallow copy: the new item holds the same msg reference, so changes to the message
            // object show through both items.
            return new MsgItem(this.idMain, this.idSub, this.msg);
        }

        public static MsgItem Clone(MsgItem item)
        {
            return (MsgItem)item.Clone();
        }

        public static MsgItem Clone(Object obj)
        {
            // Throws InvalidCastException if obj is not a MsgItem.
            return (MsgItem)((MsgItem)obj).Clone();
        }
    }

    /// <summary>
    /// 携带泛形的消息类
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class MsgItemWithType<T> : MsgItem
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public MsgItemWithType(byte idMain, byte idSub, T msg)
            : base(idMain, idSub, msg)
        { }

        /// <summary>
        /// 从父类继承来的Msg属性转型
        /// </summary>
        public T Msg
        {
            // The cast fails if msg has since been set to a value that is not a T.
            get { return (T)msg; }
        }
    }


    /// <summary>
    /// 单实例网络消息队列
    /// </summary>
    public class NetMsgQueue
    {
        public bool DontDestroyMe = false;
        public static bool Active
        {
            get;
            set;
        }
        /// <summary>
        /// Static initialisation creates the instance, which runs the constructor and so registers
        /// the handlers on first use of the class.
        /// </summary>
        public static readonly NetMsgQueue Singleton = new NetMsgQueue();

        /// <summary>
        /// 消息队列 取到的是引用（克隆？）
        /// </summary>
        public static Queue<MsgItem> MsgQueue
        {
            get
            {
                // Returns the live queue, not a copy. Code that reads or changes it through this
                // property does so without taking the lock.
                return mQueue;
            }
        }

        /// <summary>
        /// 取出当前消息队列最前的信息（出列）
        /// </summary>
        public static MsgItem Next
        {
            get
            {
                lock (mQueue)
                {
                    // Dequeue throws InvalidOperationException on an empty queue, so callers check
                    // Count first.
                    return mQueue.Dequeue();
                }
            }
        }

        public static void ClearPartMsgs()
        {
            lock (mQueue)
            {
                MsgItem m = null;
                List<MsgItem> otrs = new List<MsgItem>();
                int iotrsCnt = 0;//otr's count
                // Drains the whole queue. Null items are dropped. Items with no registered type
                // for their ids are always collected. Items with a known type are kept only while
                // at most 10 remain behind them. With 15 known items, the k-th is kept when 15 − k
                // ≤ 10, so the last 11 survive.
                while (Count > 0)
                {
                    m = mQueue.Dequeue();
                    if (m == null)
                        continue;

                    Pub.TMsgTypeDelegate dele;
                    if (!Dicts.Singleton.GetTypeFromIds(m.idMain, m.idSub, out dele))
                    {
                        otrs.Add(m);
                        iotrsCnt += 1;
                    }
                    else if (Count <= 10)
                        otrs.Add(m);
                }

                if(otrs.Count > 0)
                {
                    Pub.TMsgTypeDelegate dele;
                    for (int i = 0; i < otrs.Count; i++)
                    {
                        if (!Dicts.Singleton.GetTypeFromIds(otrs[i].idMain, otrs[i].idSub, out dele))
                        {
                            // The counter only goes down from its starting value. If fewer than 10
                            // unknown items were collected, all are put back; with 10 or more,
                            // none is. Kept items return in their original order.
                            if (iotrsCnt < 10)
                            {
                                mQueue.Enqueue(otrs[i]);
                                --iotrsCnt;
                            }
                            continue;
                        }
                        mQueue.Enqueue(otrs[i]);
                    }
                }                
            }
        }

        public static void Clear()
        {
            lock (mQueue)
            {
                mQueue.Clear();
            }
        }

        /// <summary>
        /// 获取消息队列当前的消息个数
        /// </summary>
        public static int Count { get { return mQueue.Count; } }
        static Queue<MsgItem> mQueue = new Queue<MsgItem>();
        public static Queue<MsgItem> m_queue { get { return mQueue; } }

        static ArrayList mHandlers = new ArrayList();

        /// <summary>
        /// 构造函数
        /// </summary>
        private NetMsgQueue()
        {
            Debugger.LogTime("==> {0}", "NetMsgQueue create.");
            // The hall registration also supplies the handler for undecodable frames, and the true
            // argument places this handler at the front of the hall's list.
            hall.RegisterMsgHandler(new MsgHandler(this.HandleMessages), new MsgHandlerUnknown(this.HandleUnknownMessages), true/*add front*/);
            room.RegisterMsgHandler(new MsgHandler(this.HandleMessages));
            prop.RegisterMsgHandler(new MsgHandler(this.HandleMessages));

            UnityEngine.Application.RegisterLogCallback(new UnityEngine.Application.LogCallback(LogCallback));
        }

        public void LogCallback(string condition, string stackTrace, UnityEngine.LogType type)
        {
            // Unlike NetMsgHelper's callback, plain errors are reported here too, but without the
            // stack trace. Only exceptions include it.
            switch (type)
            {
                case UnityEngine.LogType.Exception:
                    Debugger.LogTimeErr("UI::: {0},{1}{2}", condition, Environment.NewLine, stackTrace);
                    break;
                case UnityEngine.LogType.Error:
                case UnityEngine.LogType.Assert:
                    Debugger.LogTimeErr("UI::: {0}", condition);
                    break;
                case UnityEngine.LogType.Log:
                case UnityEngine.LogType.Warning:
                default:
                    break;
            }
        }

        static HallModule hall { get { return HallModule.Singleton; } }
        static RoomModule room { get { return RoomModule.Singleton; } }
        static PropModule prop { get { return PropModule.Singleton; } }

        /// <summary>
        /// 消息总处理
        /// 需要放到消息队列中
        /// </summary>
        /// <param name="idMain">主命令</param>
        /// <param name="idSub">次命令</param>
        /// <param name="obj">已解码好的消息对象（具体消息结构体）</param>
        /// <returns></returns>
        public bool HandleMessages(byte idMain, byte idSub, object obj)
        {
            lock (mQueue)
            {
                MsgItem item = new MsgItem(idMain, idSub, obj);
                mQueue.Enqueue(item);
            }
            return true;
        }

        public bool HandleUnknownMessages(byte[] data, int len, int offset = 0, Pub.CMsgIds cids=null)
        {
            lock (mQueue)
            {
                byte[] buffer = new byte[len];
                Array.Copy(data, offset, buffer, 0, len);
                // cids supplies the ids, so callers must pass one. The data is copied so the
                // queued item does not depend on the caller's buffer being reused.
                MsgItem item = new MsgItem(cids.ids.idMain, cids.ids.idSub, buffer);
                mQueue.Enqueue(item);
            }
            return true;
        }

        static UiMsgHandler mStaticUiMsgHandler = delegate(MsgItem item)
        {
            return true;
        };
        static UiMsgHandler m_uiMsgHandler;

        public void ClearTask()
        {
            MsgCmdManager.Singleton.StopTask(false);
        }

        volatile bool m_stop = false;
        public void Stop()
        {
            // Receiving and unpacking stop before the modules and socket disconnect and before the
            // queue is cleared, so the input side is already down when the final clear runs.
            SySocket.StopRecvThread();
            SyComPacker.Singleton.StopUnpacker();
            hall.Disconnect();
            room.Disconnect();

            SyComPacker.Singleton.Disconnect();
            m_stop = true;
            ClearTask();
            mQueue.Clear();
        }

        /// <summary>
        /// 析构函数
        /// </summary>
        ~NetMsgQueue()
        {
            // Runs Stop from the finalizer. Because Singleton is a static readonly field, this
            // only happens when the instance is collected at shutdown.
            Stop();
        }
    }
}
