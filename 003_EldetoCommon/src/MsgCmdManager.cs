/*
 * Runs a queue of protocol commands one at a time on a background thread and reports the outcome
 * through callbacks. RunTask fills m_queue and starts a worker thread. The worker dequeues each
 * MsgCmdItem and passes it to sendCmd, which either handles it locally through doCmdLocal (sleep,
 * no-op, connect) or sends it through SyComPacker. checkAcknowledge then polls MsgAckQueue in 50
 * ms slices for the acknowledgement ids registered for that message. Sent items, failed connects
 * and an item that threw collect in m_queueDone, which goes to OnTaskDone with the success flag.
 * m_areStop asks the worker to stop; m_areTaskDone is signalled whenever no task is running, and
 * RunTask and StopTask wait on it.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using MsgType = System.Int32;

namespace Eldeto.Common
{
    class MsgCmdManager
    {
        /// <summary>
        /// Created eagerly; the constructor is private, so this is the only instance.
        /// </summary>
        public static readonly MsgCmdManager Singleton = new MsgCmdManager();
              
        private Thread _thread;
        /// <summary>
        /// Null while no worker runs; the worker clears it in its finally block, and isRunning is
        /// derived from it.
        /// </summary>
        private Thread m_thread
        {
            set { _thread = value; }
            get { return _thread; }
        }

        /// <summary>
        /// Volatile because the worker writes it while other threads read it through isDone; the
        /// worker sets it to false when the task has at least one item.
        /// </summary>
        private volatile bool m_isDone = true;
        public bool isRunning { get { return m_thread != null; } }
        public bool isDone { get { return m_isDone; } }
        /// <summary>
        /// The worker resets this to true when it starts; if another thread sets it to false before
        /// the worker finishes, OnTaskDone is skipped for that task.
        /// </summary>
        public bool NotifyUiTaskResult = true;

        private SyComPacker m_packer = SyComPacker.Singleton;
        private Dicts m_dicts = Dicts.Singleton;

        /// <summary>
        /// Holds the obj argument of the latest RunTask call, replaced on every call.
        /// </summary>
        public object Var;

        /// <summary>
        /// Manual-reset, so once StopTask sets it, it stays signalled until the next RunTask resets
        /// it; the worker tests it with WaitOne(0) before every send and on each acknowledgement
        /// poll.
        /// </summary>
        private ManualResetEvent m_areStop = new ManualResetEvent(false);
        /// <summary>
        /// Starts signalled, meaning idle. RunTask resets it before starting a worker and the
        /// worker sets it again in its finally block.
        /// </summary>
        private ManualResetEvent m_areTaskDone = new ManualResetEvent(true);

        private Queue<MsgCmdItem> m_queue = new Queue<MsgCmdItem>();
        /// <summary>
        /// The same instance is passed to OnTaskDone, so a callback that keeps the reference sees
        /// it cleared by the next RunTask.
        /// </summary>
        private Queue<MsgCmdItem> m_queueDone = new Queue<MsgCmdItem>();

        private bool m_cancelByUser = false;

        private bool isDoingTask = false;

        #region 属性、方法

        /// <summary>
        /// 添加任务到任务队列
        /// </summary>
        /// <param name="task"></param>
        /// <returns>当前任务队列中的剩余任务数量</returns>
        public int AddTask(MsgCmdItem[] task)
        {
            // Null arrays and null entries are skipped; for example, three items with one null
            // added to an empty queue return 2.
            if (task != null)
            {
                foreach (MsgCmdItem item in task)
                {
                    if (item != null)
                    {
                        m_queue.Enqueue(item);
                    }
                }
            }
            return m_queue.Count;
        }

        /// <summary>
        /// 添加默认类型（MSG）协议类型指令到任务队列
        /// </summary>
        /// <param name="item">协议消息指令参数</param>
        /// <returns>当前任务队列中的剩余任务数量</returns>
        public int AddCmd(MsgCmdItem item)
        {
            return AddTask(new MsgCmdItem[] { item });
        }

        /// <summary>
        /// 添加通用类型协议命令指令参数到任务队列
        /// </summary>
        /// <param name="id"></param>
        /// <param name="msg"></param>
        /// <param name="handler"></param>
        /// <param name="timeout"></param>
        /// <param name="cmdType"></param>
        /// <returns>当前任务队列中的剩余任务数量</returns>
        public int AddCmd(int id, Object msg, AckMsgHandler handler = null, int timeout = 1000, MsgCmdItem.CmdType cmdType = MsgCmdItem.CmdType.MSG)
        {
            // With the default timeout of 1000 ms, checkAcknowledge polls for the acknowledgement
            // up to 20 times at 50 ms each.
            return AddCmd(new MsgCmdItem(id, msg, handler, timeout, cmdType));
        }
     
        /// <summary>
        /// 设置任务结果回调
        /// 
        /// 设置任务结果回调 {bool result, Queue<MsgCmdItem>}，第一个参数表示操作是否成功，
        /// 第二个参数为任务消息队列，队列中的每一个消息可以取出关键数据进行检查，用来分析为什么指令会失败，
        /// 或者可以把消息当做 OperaLog 用于日后查询。
        /// </summary>
        /// <param name="onCmdReady"></param>
        /// <param name="onTaskDone"></param>
        public void SetCallBacks(CbOnCmdReady onCmdReady, CbOnTaskDone onTaskDone)
        {
            // Uses += so each call chains onto the existing delegates, including the default
            // lambdas; for the combined OnCmdReady, the value returned is that of the last handler
            // added.
            OnCmdReady += onCmdReady;
            OnTaskDone += onTaskDone;
        }

        /// <summary>
        /// The default returns the message unchanged. sendCmd calls this only for items with
        /// needPrepare and replaces item.msg with the result.
        /// </summary>
        public CbOnCmdReady OnCmdReady = (_0, _1) => { return _1; };

        public CbOnTaskDone OnTaskDone = (_0, _1) => { return; };
        #endregion

        private MsgCmdManager()
        {
            // The event was already created signalled; setting it again keeps the manager in the
            // idle state.
            m_areTaskDone.Set();
        }

        ~MsgCmdManager()
        {
            // Stop empties the queue, signals the worker and can block the finalizer thread for up
            // to about 550 ms while it waits for m_areTaskDone.
            Stop();
        }

        /// <summary>
        /// Passed to Reconnect by doCmdLocal. Phase OK sets MsgConnEvent to true, IP_LIST_DONE sets
        /// it to false, and every other phase leaves it as it was.
        /// </summary>
        private CbOnConnectReturn mOnConnectReturn = new CbOnConnectReturn(
            (result, ip, port, phase, state) => {
                switch (phase)
                {
                    default:
                        break;
                    case SocketConnPhase.OK:
                        MsgConnEvent.Set(true);
                        break;
                    case SocketConnPhase.IP_LIST_DONE:
                        MsgConnEvent.Set(false);
                        break;
                    // 不需要设为 false 的阶段
                    case SocketConnPhase.CREATE:
                    case SocketConnPhase.READY:
                    case SocketConnPhase.CONNECT:
                    case SocketConnPhase.IP_LIST_TODO:
                    case SocketConnPhase.IP_LIST_DOING:
                        break;

                }
            }
            );

        /// <summary>
        /// The worker clears this when it starts. Once set, the worker drops the remaining items
        /// after the current send and reports success, and checkAcknowledge stops calling handlers.
        /// </summary>
        private bool m_TaskInterrupt = false;
        /// <summary>
        /// 用于中断当前已在执行的任务时调用
        /// </summary>
        public void InterruptTask()
        {
            m_TaskInterrupt = true;
        }

        public bool IsDoingTask {
            get {
                return isDoingTask;
            }
        }

        /// <summary>
        /// 开始一个新任务, 一次只能运行一个任务
        /// </summary>
        /// <param name="task">任务指令列表</param>
        /// <param name="obj">任务附带的数据</param>
        /// <param name="forceTerminateLastTask">是否强制终止正在运行的上一个任务</param>
        public void RunTask(MsgCmdItem[] task, object obj, bool forceTerminateLastTask = false)
        {
            // 不强制终止上一个任务时，如果有上一个任务且未完成，不启动任务运行线程, 退出函数
            if (!forceTerminateLastTask && !m_areTaskDone.WaitOne(0))
            {
                // Reached when the previous task is still running and forceTerminateLastTask is
                // false; the call returns and the new task is discarded.
                Debugger.LogTimeErr("Exit! (Last task is running...)");
                return;
            }

            // 背景线程对象不为空时，终止上一个任务为下一个任务做准备
            Thread lastThread = m_thread;
            // With a previous worker present, Stop clears its queue, signals it and waits up to
            // 550 ms. Join is skipped when RunTask runs on that worker itself, for example from
            // OnTaskDone with forceTerminateLastTask set, because a thread joining itself would
            // block forever.
            if(lastThread != null)
            {
                Stop();
                // Clearing the reference first means an old worker that reaches its finally block
                // afterwards sees null and reports OnTaskDone(false, ...).
                m_thread = null;
                Thread.Sleep(200);
                if (lastThread != Thread.CurrentThread)
                {
                    lastThread.Join();
                }
            }

            // 主线程等待背景线程完成这次调用前的操作后退出
            while(!m_areTaskDone.WaitOne(50) && m_thread != null)
            {
                Debugger.Log("wait for m_areTaskDone");
            }
            //其他变量初始化 ===============
            Var = obj;
            // Clearing m_queueDone here also empties the collection the previous OnTaskDone
            // received, because the instance is reused.
            m_queue.Clear();
            m_queueDone.Clear();
            AddTask(task);
            // Set before the thread starts, so IsDoingTask is already true when RunTask returns.
            isDoingTask = true;
            m_cancelByUser = false;

            // 设置任务完成标志量为未完成，停止运行标志量为 false
            m_areTaskDone.Reset();
            // Both events are reset before Start, so a concurrent RunTask without
            // forceTerminateLastTask sees the task as running and exits.
            m_areStop.Reset();
            
            // 背景线程启动
            m_thread = new Thread(() =>
            {
                m_queueDone.Clear();
                this.NotifyUiTaskResult = true;
                bool success = true;
                // An empty task still starts a thread but skips OnTaskDone; its finally block only
                // marks the manager idle.
                bool hasTask = m_queue.Count > 0;
                m_isDone = !hasTask;
                MsgCmdItem lastItem = null;
                m_TaskInterrupt = false;
                try
                {
                    // 依次发送任务队列中的每一个消息包
                    while (true)
                    {
                        // The lock matches the one StopTask takes when it clears the queue, so a
                        // dequeue never overlaps that Clear.
                        lock (m_queue)
                        {
                            if (m_queue.Count == 0)
                            {
                                break;
                            }
                            lastItem = m_queue.Dequeue();
                        }
                        // A stop signal or a failed send drops every remaining item and ends the
                        // task as failed.
                        if (m_areStop.WaitOne(0) || !sendCmd(lastItem))
                        {
                            m_queue.Clear();
                            success = false;
                            break;
                        }
                        // An interrupt discards the remaining items but still counts the task as
                        // successful.
                        if (m_TaskInterrupt) {
                            success = true; //trick
                            m_queue.Clear();
                        }
                    }
                    // 此次任务是否为成功结束，是的话，可能出现的情况是：
                    // 1. 主线程调用停止任务函数，但背景线程此时 for 循环已继续执行完了，应认为任务成功
                    // 2. 背景线程继续执行了所有任务，任务队列也为肯定为空
                    if (success)
                    {
                        // The final result is success if the task was interrupted, or if no stop
                        // was signalled and the queue is empty. A StopTask that arrives after the
                        // last send makes this false unless m_TaskInterrupt is set.
                        success = m_TaskInterrupt
                            || (!m_areStop.WaitOne(0) && m_queue.Count == 0);
                    }
                }
                catch (Exception ex)
                {
                    Debugger.LogTimeErr("pkt_thread exception: {0}, {1}",
                        ex.Message, ex.StackTrace);
                    // Records the exception as a CmdError on the item being processed and adds
                    // that item to m_queueDone, so the callback can inspect it.
                    lastItem.msgRecvAry.Add(
                        new CmdError(EM_CMD_ERR_CODE.EXCEPTION, ex.Message, 0));
                    m_queueDone.Enqueue(lastItem);
                    success = false;
                }
                finally
                {
                    Debugger.LogDetail("Task Done. Running thread terminated. hasTask=[{0}], success={1}, notifyUi={2}",
                        hasTask, success, this.NotifyUiTaskResult);
                    if (hasTask)
                    {
                        if (this.NotifyUiTaskResult)
                        {
                            // A null m_thread gives -1. The callback runs with the real result
                            // only when m_thread is still this worker, and with false when it was
                            // cleared. When it already names a newer worker, no callback is made.
                            int taskThreadId = m_thread == null ?
                                -1 : m_thread.ManagedThreadId;
                            Debugger.Log("TaskThread: TaskDoneThreadId({0}), CurrentThreadId({1})",
                                taskThreadId,
                                Thread.CurrentThread.ManagedThreadId);

                            if (taskThreadId == Thread.CurrentThread.ManagedThreadId)
                            {
                                OnTaskDone(success, m_queueDone);
                            }
                            else if (taskThreadId == -1) {
                                OnTaskDone(false, m_queueDone);
                            }
                            

                        }

                        m_areStop.WaitOne(0); // 当前任务已处理完成，清空上次可能遗留的信号
                        isDoingTask = false;
                        // isDoingTask is cleared before the event is set, so a thread released by
                        // m_areTaskDone already sees IsDoingTask as false.
                        m_areTaskDone.Set();

                    }
                    else
                    {
                        isDoingTask = false;
                        m_areTaskDone.Set();
                    }
                    // Clearing the reference turns isRunning false.
                    m_thread = null;
                    Debugger.LogTime("=== 1");
                }
            }); // end of m_thread = new Thread(...
            m_thread.Start();
        }
        
        #region 任务停止
        public void Stop()
        {
            // Treats the stop as a user cancel, which also empties the pending queue.
            StopTask(true);
        }

        /// <summary>
        /// 当发消息的线程想要提前退出发消息的循环时请调用该函数
        /// </summary>
        /// <param name="userCancel">是否由用户操作引起停止操作</param>
        public void StopTask(bool userCancel=false)
        {
            // A user cancel wakes checkAcknowledge, which may be waiting on MsgRecvEvent, and
            // empties the pending items under the same lock the worker uses.
            if (userCancel) {
                MsgRecvEvent.Set();

                lock (m_queue)
                {
                    m_queue.Clear();
                }
                m_cancelByUser = true;
                Debugger.Log("StopTask: m_queue.Clear()");
            }
            Debugger.Log("StopTask: m_areStop.Set();");
            m_areStop.Set();
            // The do-while runs its body for maxTry values 10 down to 0, which is 11 waits of 50
            // ms. The method returns after about 550 ms even if the worker has not finished.
            int maxTry = 10 ;
            do
            {
                if (m_areTaskDone.WaitOne(50))
                {
                    break;
                }
            } while (maxTry-- > 0);
        }

        #endregion

        public bool TaskDone
        {
            // Blocks for up to 50 ms; this returns false while a task is running and its worker
            // has not reached its finally block.
            get { return m_areTaskDone.WaitOne(50); }
        }

        #region 内部方法

        // 执行非通过 srvpkt 协议发包的事情
        // @return: true=> 已成功完成
        // false=> 执行失败
        private bool doCmdLocal(MsgCmdItem item, out bool isDoneOk)
        {
            // The return value says whether the item was a local command, and isDoneOk gives its
            // result. MSG items and any unlisted type return false, so sendCmd sends them over the
            // connection.
            isDoneOk = false;
            Debugger.Log("doCmdLocal: item.cmdType = {0}", item.cmdType);
            switch (item.cmdType)
            {
                case MsgCmdItem.CmdType.MSG: return false;  //not deal with msg.
                case MsgCmdItem.CmdType.CMD_SLEEP:
                    // For CMD_SLEEP the item's timeout is used as the sleep length in
                    // milliseconds.
                    Thread.Sleep(item.timeout);
                    isDoneOk = true;
                    break;
                case MsgCmdItem.CmdType.CMD_NOP:
                    isDoneOk = true;
                    break;                
                case MsgCmdItem.CmdType.CMD_CONNECT:
                    {
                        var cmdCn = (CmdConnect)item.msg;
                        Debugger.LogTime("==-> CmdType.CMD_CONNECT ({0}:{1})", cmdCn.host , cmdCn.port);
                        // If the host and port match the current connection, the existing
                        // connection is kept and the command succeeds without reconnecting.
                        if (m_packer.IsSameConnect(cmdCn.host, cmdCn.port))
                        {
                            Debugger.LogTime("==-> IsSameConnect ({0}:{1})", cmdCn.host, cmdCn.port);
                            isDoneOk = true; //和上次地址一样的, 就让他连接本来就存在的连接就行了
                        } else
                        {
                            // MsgConnEvent is cleared before reconnecting; mOnConnectReturn sets
                            // it again when the connection reaches OK or IP_LIST_DONE.
                            MsgConnEvent.Reset();
                            SCMDisconnectOrHeartMissed.ReportToUI(false);
                            if (!m_packer.Reconnect(
                                cmdCn.host, // !!! HOST
                                cmdCn.port,
                                cbOnConnect,
                                mOnConnectReturn))
                            { // connect
                                // On failure the item gets a CONN_ERR error and joins m_queueDone.
                                // The method still returns true with isDoneOk false, so sendCmd
                                // returns false and the task ends.
                                Debugger.LogTimeErr("new CmdError:m_packer.Reconnect() => false");
                                item.msgRecvAry.Add(new CmdError(
                                    EM_CMD_ERR_CODE.CONN_ERR,
                                    string.Format("Connect Failed! {0}:{1}", cmdCn.host, cmdCn.port),
                                    item.timeout));
                                m_queueDone.Enqueue(item);
                            }
                            else
                            {
                                isDoneOk = true;
                            }
                            SCMDisconnectOrHeartMissed.ReportToUI(true);
                        }
                        break;
                    }
                default: return false;
            }
            return true;    //OK. 本地指令已处理
        }

        /// <summary>
        /// 发送一条指令，比发一条协议消息要具备更好的可扩展性
        /// @return: true => 操作成功 (只表示发包成功)
        /// false => 操作失败
        /// </summary>
        /// <param name="item">要发送的指令</param>
        private bool sendCmd(MsgCmdItem item)
        {
            // sendCmd returns false for a null item, which makes the worker abandon the whole
            // task.
            if (item == null) {
                Debugger.Log("<ERROR> MsgCmdItem is null !!!");
                return false;
            }

            Pub.TMsgIds ids;
            // The message type must be registered in Dicts, even for local commands such as
            // CmdConnect, because this lookup happens first. An unregistered type gets a NOT_FOUND
            // error and is not added to m_queueDone.
            if (!m_dicts.GetMsgIds(item.msg.GetType().FullName, out ids))
            {
                Debugger.LogTime("==> Msg Type Not Found! [{0}]", item.msg.GetType());
                Debugger.LogTimeErr("new CmdError: Msg Type Not Found! [{ 0}]", item.msg.GetType());
                item.msgRecvAry.Add(new CmdError(
                    EM_CMD_ERR_CODE.NOT_FOUND, 
                    "Msg Type Not Found!", 0));
                    return false;
            }
            if (item.needPrepare)
            {
                Debugger.LogTime("==> needPrepare {0}-{1},{2}", ids.idMain, ids.idSub, item.msg);
                item.msg = OnCmdReady(ids, item.msg);
            }

            bool isDoneOk;
            // Local commands are handled after OnCmdReady, so a prepared replacement message is
            // the one doCmdLocal sees.
            if (doCmdLocal(item, out isDoneOk))
            {
                return isDoneOk;
            }
            m_queueDone.Enqueue(item);
            // MsgRecvEvent is reset before the send, which clears earlier signals while keeping
            // any raised by replies that arrive after the send.
            MsgRecvEvent.Reset();
            
            var mtd = null as Pub.TMsgTypeDelegate;
            bool success = true;
            // A CmdNull is never sent. If it is a no-op it succeeds at once; otherwise it supplies
            // its own type delegate, and the acknowledgement check runs against messages already
            // received.
            if (item.msg is CmdNull)
            {
                var nullMsg = (item.msg as CmdNull);
                if (nullMsg.IsNOP)
                {
                    return true;
                }
                nullMsg.GetTypeBySelf(out mtd);
            }
            else
            {
                // If SendMsg fails, the && below skips the acknowledgement check.
                success = m_packer.SendMsg(item.msg);
                m_dicts.GetTypeFromIds(ids, out mtd);
            }
            return success
                && checkAcknowledge(item, mtd, ids);
        }

        /// <summary>
        /// 返回指令是否成功执行
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private bool checkAcknowledge(MsgCmdItem item, Pub.TMsgTypeDelegate mtd, Pub.TMsgIds ids)
        {
            // The result is false without a type delegate, true when no acknowledgement ids are
            // registered, and otherwise decided by the polling loop, the per-ack handler and the
            // type handler in that order.
            if (mtd == null)
            {
                Debugger.LogTimeErr("<ERROR> mtd is null !!!");
                return false;
            }
            if (mtd.m_ackMsgIdsAry == null)
            { 
                return true; // 没有需要检查的确认消息
            }
            var mtd0 = null as Pub.TMsgTypeDelegate;
            bool success = false;

            var idsAryMatched = new bool[mtd.m_ackMsgIdsAry.Length]; //用来记录返回消息是否找到
            int timeCount = 0;
            // The timeout is rounded up to whole 50 ms polls: 1000 gives 20, 1020 gives 21, and 0
            // gives 0, so the loop never runs.
            int overTime = (item.timeout / 50) + ((item.timeout % 50) > 0 ? 1 : 0); // +1 是为了防止 item.timeout/50 不够整数
            while (timeCount < overTime && !m_areStop.WaitOne(0))
            {
                // timeCount advances only while the ack queue is empty; while it holds messages,
                // Find is retried without waiting or counting.
                if (MsgAckQueue.Singleton.IsEmpty)
                {
                    timeCount++;
                    MsgRecvEvent.WaitOne(50); // 等待返回消息通知
                }
                // Find records the received messages in msgRecvAry and flags in idsAryMatched
                // which of the expected ids arrived.
                if (MsgAckQueue.Singleton.Find(mtd.m_ackMsgIdsAry, item.msgRecvAry, idsAryMatched))
                {
                    //一旦已找到则跳出循环检测 返回包总计时的循环
                    success = true;
                    break;
                }
            }

            if (m_areStop.WaitOne(0))
            {
                // A stop adds an AbortOperation to the received list and leaves success as the
                // loop left it.
                item.msgRecvAry.Add(new AbortOperation());
            }
            else if (mtd.m_ackMsgIdsAry.Length == 0)
            {
                // An empty acknowledgement array counts as success.
                success = true;
            }
            else
            {
                // For each registered ack type, the item's handler decides the result when that
                // ack arrived, and a missing ack adds a TIMEOUT error instead. Both steps are
                // skipped when the type lookup or the handler is null. The loop stops at the first
                // failure or at an interrupt.
                for (int i = 0; i < mtd.m_ackMsgIdsAry.Length; i++)
                {
                    m_dicts.GetTypeFromIds(mtd.m_ackMsgIdsAry[i], out mtd0);
                    if (mtd0 != null && item.handler != null)
                    { //过滤掉不想要的包
                        if (idsAryMatched[i])
                        {
                            success = item.handler(success, mtd.m_ackMsgIdsAry[i], item.msgRecvAry);
                        }
                        else
                        {
                            Debugger.LogTimeErr("checkAcknowledge mtd.m_ackMsgIdsAry[{0}]_{1}, ADDCmdError!", i, "idsAryMatched is false");
                            Debugger.LogTimeErr("new CmdError: 没找到期待的返回消息, 则将一个CmdError(EM_CMD_ERR_CODE.TIMEOUT) 对象放入msgRecv中，{0}", mtd.m_ackMsgIdsAry[i].ToString());
                            item.msgRecvAry.Add(new CmdError(EM_CMD_ERR_CODE.TIMEOUT, mtd.m_ackMsgIdsAry[i].ToString(), 0));
                        }
                    }
                    if (!success || m_TaskInterrupt)
                        break;
                }
            }

            // The type-level handler registered for the message gets the final say over the
            // result.
            if (mtd.handler != null)
            {
                success = mtd.handler(success, ids, item.msgRecvAry);
            }

            return success;
        }

        #endregion

        /// <summary>
        /// Passed to Reconnect as the connect callback; it ignores every argument.
        /// </summary>
        private void cbOnConnect(bool success, Pub.SocketResult errId,
            string dns = "", string ip_port = "")
        {
        }

    } // end of class MsgCmdManager

} // end of namespace Eldeto.Common
