/*
 * Runs commands one at a time on a dedicated worker thread, with support for undo, redo, macro
 * recording and composed commands. Callers enqueue through AddCommand, either directly or through
 * a command's Send, and AddCommand signals m_EventAddCommand. Work_ExcuteCommand then drains the
 * queue, pushes undoable commands onto the redo/undo stack and into the macro while recording, and
 * serves any pending Undo or Redo request before it waits again. Undo and Redo only set a flag in
 * the redo/undo object and wake the thread, and while that flag is set the worker takes no queued
 * commands. Queue and compose state are changed under m_ObjSync; nothing queued runs until Start
 * is called, and Stop signals the thread and waits up to two seconds for it to finish.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using DORLAFEN_Command;
using log4net;

namespace DORLAFEN_Command
{
    // 指令驱动类
    public class DORLAFEN_CommandCenter : ICommandCenter
    {
        // 指令队列
        protected object m_ObjSync = new object();
        /// <summary>
        /// Commands waiting for the worker thread, in arrival order. A finished compose is enqueued
        /// as one entry ahead of any commands it deferred.
        /// </summary>
        protected Queue<ICommand> m_QueueCmd = new Queue<ICommand>();

        /// <summary>
        /// Rules are added and cleared under m_ObjSync, like the command queue.
        /// </summary>
        protected Queue<ICommandRule> m_QueueCmdRule = new Queue<ICommandRule>();

        private static ILog m_log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        // 指令线程
        private Thread m_CmdThread;
        /// <summary>
        /// Cleared by Stop or on the kill event. The worker loop exits after its current pass once
        /// this is false.
        /// </summary>
        private volatile bool m_bCmdThreadRun;
        /// <summary>
        /// Auto-reset event. A Set while the worker is busy stays signaled, so the worker's next
        /// WaitAny returns at once and the queue is checked again.
        /// </summary>
        private EventWaitHandle m_EventAddCommand = new AutoResetEvent(false);
        /// <summary>
        /// Index 1 in the worker's WaitAny; signaling it ends the loop.
        /// </summary>
        private EventWaitHandle m_EventKillCommand = new AutoResetEvent(false);
        /// <summary>
        /// Set by the worker just before it returns; Stop waits on it.
        /// </summary>
        private EventWaitHandle m_EventFinishCommand = new AutoResetEvent(false);

        // 指令Redo/Undo队列
        private ICommandRedoUndo m_CommandRedoUndo;

        // 交易记录
        private ICommandMacro m_CommandMacro;

        // 组合指令
        private ICommandCompose m_CommandCompose;

        /// <summary>
        /// Commands held back during a SINGLE compose because their IsCanUndo differs from the
        /// compose's. They are queued right after the compose when the End command arrives.
        /// </summary>
        private List<ICommand> m_CommandList = new List<ICommand>();
        /// <summary>
        /// False only while the worker is executing a command, an undo or a redo; read by IsIdle.
        /// </summary>
        private bool m_bIdle = true;

        /// <summary>
        /// True from a compose Begin command until its End command.
        /// </summary>
        public bool IsConstructingComposeCommand
        {
            get
            {
                return m_CommandCompose != null;
            }
        }

        public DORLAFEN_CommandCenter()
        {
            Init();
        }
        ~DORLAFEN_CommandCenter()
        {
        }

        #region ICommandCore 成员
        /// <summary>
        /// 资源释放
        /// </summary>
        public virtual void Dispose()
        {
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public virtual void Init()
        {
            // Replaces the redo/undo stack and the macro with fresh ones, so calling Init again
            // discards history and recording.
            m_CommandRedoUndo = new DORLAFEN_CommandRedoUndo();
            m_CommandMacro = new DORLAFEN_CommandMacro();

            // 设置命令基类的命令中心
            DORLAFEN_Command_Base.CommandCenter = this;
            // The macro needs the center to call CreateCommand when reading a file. The base class
            // slot set above is static, so the most recently initialized center receives every
            // command's Send.
            m_CommandMacro.CommandCenter = this;
        }

        /// <summary>
        /// 执行命令
        /// </summary>
        /// <param name="cmd"></param>
        public virtual void AddCommand(ICommand cmd)
        {
            // Compose Begin and End are control markers and are never queued themselves; every
            // other command must pass CheckAddCommand. Example: Begin(IsCanUndo true, SINGLE),
            // then A undoable, B not undoable, C undoable, then End queues compose[A, C] followed
            // by B.
            lock (m_ObjSync)
            {
                DORLAFEN_Command_Compose_Begin cmdCompBegin = cmd as DORLAFEN_Command_Compose_Begin;
                DORLAFEN_Command_Compose_End cmdCompEnd = cmd as DORLAFEN_Command_Compose_End;

                if (cmdCompBegin != null)
                {
                    // A second Begin before End replaces the compose under construction and drops
                    // what it had collected.
                    m_CommandCompose = new DORLAFEN_Command_Compose();
                    m_CommandCompose.IsCanUndo = cmdCompBegin.IsCanUndo;
                    m_CommandCompose.Type = cmdCompBegin.Type;
                    m_CommandList.Clear();
                }
                else if (cmdCompEnd != null)
                {
                    // The compose goes first so that deferred commands run after it, and one Set
                    // wakes the worker for all of them.
                    m_QueueCmd.Enqueue(m_CommandCompose);
                    foreach (ICommand cmdOnce in m_CommandList)
                    {
                        m_QueueCmd.Enqueue(cmdOnce);
                    }

                    m_EventAddCommand.Set();

                    m_CommandCompose = null;
                    m_CommandList.Clear();
                }
                else if (CheckAddCommand(cmd))
                {
                    if (m_CommandCompose != null)
                    {
                        // Only commands with the same undo capability join the compose, so the
                        // whole group shares the compose's single redo/undo entry, or the lack of
                        // one.
                        if (cmd.IsCanUndo == m_CommandCompose.IsCanUndo)
                        {
                            m_CommandCompose.CommandList.Add(cmd);
                        }
                        else
                        {
                            // A mismatched command is deferred until End for a SINGLE compose. For
                            // other compose types it is queued immediately and runs before the
                            // compose.
                            if (m_CommandCompose.Type == DORLAFEN_Command_Compose.COMPOSE_TYPE.SINGLE)
                            {
                                m_CommandList.Add(cmd);
                            }
                            else
                            {
                                m_QueueCmd.Enqueue(cmd);
                                m_EventAddCommand.Set();
                            }
                        }
                    }
                    else
                    {
                        m_QueueCmd.Enqueue(cmd);
                        m_EventAddCommand.Set();
                    }
                }
            }
        }

        /// <summary>
        /// 清除所有命令
        /// </summary>
        public virtual void ClearCommand()
        {
            lock (m_ObjSync)
            {
                m_QueueCmd.Clear();
            }
        }

        /// <summary>
        /// 获取命令
        /// </summary>
        /// <returns></returns>
        public virtual ICommand GetCommand()
        {
            ICommand cmd = null;
            lock (m_ObjSync)
            {
                // Returns null on an empty queue, and the worker treats null as a reason to stop
                // draining.
                if (m_QueueCmd.Count > 0)
                {
                    cmd = m_QueueCmd.Dequeue();
                }
            }

            return cmd;
        }
        #endregion
        #region ICommandExcute 成员

        /// <summary>
        /// 执行之后处理
        /// </summary>
        /// <param name="cmd"></param>
        public virtual void PostExcute(ICommand cmd)
        {
        }

        /// <summary>
        /// 执行Command
        /// </summary>
        /// <param name="cmd"></param>
        public virtual void Excute(ICommand cmd)
        {
            // Dispatches to the command, whose base Excute runs Undo when IsUndo is set and Do
            // otherwise. Undo and redo reuse this same entry point.
            cmd.Excute();
        }

        /// <summary>
        /// 执行之前处理
        /// </summary>
        /// <param name="cmd"></param>
        public virtual void PreExcute(ICommand cmd)
        {
        }

        /// <summary>
        /// Redo命令执行结束之后的操作
        /// </summary>
        /// <param name="cmd"></param>
        public virtual void PostExcute_Redo(ICommand cmd)
        {
        }

        /// <summary>
        /// Redo命令开始之前的操作
        /// </summary>
        /// <param name="cmd"></param>
        public virtual void PreExcute_Redo(ICommand cmd)
        {
        }

        /// <summary>
        /// Undo命令后处理
        /// </summary>
        /// <param name="cmd"></param>
        public virtual void PostExcute_Undo(ICommand cmd)
        {
        }

        /// <summary>
        /// Undo命令预处理
        /// </summary>
        /// <param name="cmd"></param>
        public virtual void PreExcute_Undo(ICommand cmd)
        {
        }

        /// <summary>
        /// 由外部调用，用于组合多个命令
        /// </summary>
        public virtual void ComposeCommand(ICommand cmd)
        {

        }
        #endregion
        #region ICommandThread 成员
        /// <summary>
        /// 启动命令线程
        /// </summary>
        public virtual void Start()
        {
            // A second Start while a thread exists does nothing. The kill event is reset so a
            // leftover signal from an earlier Stop cannot end the new thread at once, and the UI
            // culture is copied so resource lookups on the worker match the caller.
            if (m_CmdThread == null)
            {
                m_bCmdThreadRun = true;
                m_EventKillCommand.Reset();
                m_CmdThread = new Thread(Work_ExcuteCommand);
                m_CmdThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                m_CmdThread.Start();
            }
        }

        /// <summary>
        /// 结束命令线程
        /// </summary>
        public virtual void Stop()
        {
            if (m_CmdThread != null)
            {
                m_bCmdThreadRun = false;

                //复位循环信号灯，结束循环。
                m_EventKillCommand.Set();

                // Waits at most 2000 ms for the finish event. The reference is dropped either way,
                // so a later Start creates a new thread even if the old one has not finished.
                bool bTreadFinish = m_EventFinishCommand.WaitOne(2000);
                m_CmdThread = null;

                if (!bTreadFinish)
                {
                    if (m_log.IsWarnEnabled)
                    {
                        m_log.Warn("Command execution was not finished in 2 seconds, thread is stopped.");
                    }
                }
            }
        }

        /// <summary>
        /// 执行指令线程
        /// </summary>
        public virtual void Work_ExcuteCommand()
        {
            m_bIdle = true;
            ICommand cmd = null;
            do
            {
                try
                {
                    while (m_QueueCmd.Count > 0 && m_bCmdThreadRun)
                    {
                        // Queued commands run only while no undo or redo request is pending. A
                        // pending request breaks out of this loop so it is served first, below.
                        if (!m_CommandRedoUndo.IsDo())
                        {
                            break;
                        }

                        // The monitor collects exceptions per command, so it is cleared before
                        // each command and read back after PostExcute.
                        DORLAFEN_ExceptionMonitor.ClearException();

                        // Taken here so m_bIdle changes together with the dequeue, which IsIdle
                        // reads under the same lock. Monitor locks are reentrant, so GetCommand's
                        // own lock on this object does not block.
                        lock (m_ObjSync)
                        {
                            cmd = GetCommand();
                            m_bIdle = cmd == null;
                        }
                        if (cmd == null)
                        {
                            break;
                        }

                        // For a compose, PreExcute and PostExcute run once for the compose itself
                        // and again for each child inside ExcuteDo.
                        PreExcute(cmd);

                        ICommandCompose cmdCompose =
                            cmd as ICommandCompose;
                        // 执行命令
                        if (cmdCompose != null)
                        {
                            ExcuteDo(cmdCompose);
                        }
                        else
                        {
                            Excute(cmd);
                        }

                        // Only undoable commands enter the redo/undo stack and the macro, so the
                        // recording holds only undoable commands.
                        if (cmd.IsCanUndo)
                        {
                            // 生成Do/Undo队列
                            m_CommandRedoUndo.DoCommand(cmd);

                            if (m_CommandMacro.IsRecord())
                            {
                                // 生成交易记录
                                m_CommandMacro.Record(cmd);
                            }
                        }

                        PostExcute(cmd);

                        m_bIdle = true;

                        // The callback runs on this worker thread, after user input is unblocked.
                        Exception e = DORLAFEN_ExceptionMonitor.GetException(cmd);
                        if (e != null)
                        {
                            if (ExceptionCallback != null)
                            {
                                UnblockUserInput();
                                ExceptionCallback(e);
                            }
                        }
                    }

                    // After the queue pass, at most one undo or redo is served per loop iteration.
                    // UndoCommand and RedoCommand reset the flag to Do and return null when there
                    // is nothing to undo or redo, which simply clears the request.
                    if (m_CommandRedoUndo.IsUndo())
                    {
                        DORLAFEN_ExceptionMonitor.ClearException();

                        ICommand cmdUndo = m_CommandRedoUndo.UndoCommand();
                        if (cmdUndo != null)
                        {
                            m_bIdle = false;
                            // IsUndo makes Excute call the command's Undo. It is reset afterwards
                            // so the same object runs Do again if it is redone.
                            cmdUndo.IsUndo = true;

                            PreExcute_Undo(cmdUndo);

                            ICommandCompose cmdCompose =
                                cmdUndo as ICommandCompose;
                            if (cmdCompose != null)
                            {
                                ExcuteUndo(cmdCompose);
                            }
                            else
                            {
                                Excute(cmdUndo);
                            }

                            if (m_CommandMacro.IsRecord())
                            {
                                // Undoing removes the command from the macro and redoing appends
                                // it again, so the recording follows the current history.
                                m_CommandMacro.RecordUndo(cmdUndo);
                            }

                            PostExcute_Undo(cmdUndo);

                            cmdUndo.IsUndo = false;

                            m_bIdle = true;
                        }

                        Exception e = DORLAFEN_ExceptionMonitor.GetException(cmdUndo);
                        if (e != null)
                        {
                            if (ExceptionCallback != null)
                            {
                                UnblockUserInput();
                                ExceptionCallback(e);
                            }
                        }
                    }
                    else if (m_CommandRedoUndo.IsRedo())
                    {
                        DORLAFEN_ExceptionMonitor.ClearException();

                        ICommand cmdRedo = m_CommandRedoUndo.RedoCommand();

                        if (cmdRedo != null)
                        {
                            m_bIdle = false;

                            PreExcute_Redo(cmdRedo);

                            ICommandCompose cmdCompose =
                                cmdRedo as ICommandCompose;
                            if (cmdCompose != null)
                            {
                                ExcuteRedo(cmdCompose);
                            }
                            else
                            {
                                Excute(cmdRedo);
                            }

                            if (m_CommandMacro.IsRecord())
                            {
                                m_CommandMacro.RecordRedo(cmdRedo);
                            }

                            PostExcute_Redo(cmdRedo);

                            m_bIdle = true;
                        }

                        Exception e = DORLAFEN_ExceptionMonitor.GetException(cmdRedo);
                        if (e != null)
                        {
                            if (ExceptionCallback != null)
                            {
                                UnblockUserInput();
                                ExceptionCallback(e);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // Any exception that escapes the pass lands here. The loop keeps running
                    // afterwards, so one failing command does not end the worker.
                    UnblockUserInput();

                    if (m_log.IsFatalEnabled)
                    {
                        m_log.Fatal(e);
                    }

                    m_bIdle = true;

                    if (ExceptionCallback != null)
                    {
                        ExceptionCallback(e);
                    }
                }

                //命令队列为空时要阻塞线程，等待新的命令。
                if (m_bCmdThreadRun && WaitHandle.WaitAny(new WaitHandle[] { m_EventAddCommand, m_EventKillCommand }) == 1)
                {
                    // WaitAny returns 1 for the kill event. An add signal (index 0) loops back to
                    // drain the queue and to check for undo or redo.
                    m_bCmdThreadRun = false;
                } // End If

            } while (m_bCmdThreadRun);

            // Reached once the run flag is false; Stop waits on this event.
            m_EventFinishCommand.Set();
        }

        /// <summary>
        /// Hook called on the caller's thread by Undo and Redo, and only when there is something to
        /// undo or redo. The worker calls UnblockUserInput only when an exception is reported, not
        /// after a successful undo or redo.
        /// </summary>
        protected virtual void BlockUserInputByRedoUndo()
        {
        }

        protected virtual void UnblockUserInput()
        {
        }

        private void ExcuteDo(ICommandCompose cmdCompose)
        {
            // Runs children in list order, each wrapped in its own PreExcute and PostExcute. The
            // count is read once, so children appended during the loop are not run.
            int nCount = cmdCompose.CommandList.Count;
            for (int i = 0; i < nCount; i++)
            {
                ICommand cmd = cmdCompose.CommandList[i];
                PreExcute(cmd);
                Excute(cmd);
                PostExcute(cmd);
            }
        }

        private void ExcuteUndo(ICommandCompose cmdCompose)
        {
            // Children run in reverse order, so each one is undone after the ones that ran later.
            // IsUndo is set on each child because the compose's own flag does not reach them.
            for (int i = cmdCompose.CommandList.Count - 1; i >= 0; i--)
            {
                ICommand cmd = cmdCompose.CommandList[i];
                cmd.IsUndo = true;
                PreExcute_Undo(cmd);
                Excute(cmd);
                PostExcute_Undo(cmd);
                cmd.IsUndo = false;
            }
        }

        private void ExcuteRedo(ICommandCompose cmdCompose)
        {
            // Redo replays children in their original order using the redo hooks. Their IsUndo is
            // false here, so Excute calls Do.
            int nCount = cmdCompose.CommandList.Count;
            for (int i = 0; i < nCount; i++)
            {
                ICommand cmd = cmdCompose.CommandList[i];
                PreExcute_Redo(cmd);
                Excute(cmd);
                PostExcute_Redo(cmd);
            }
        }
        #endregion

        #region ICommandRule 成员
        public virtual void AddCommandRule(ICommandRule cmdRule)
        {
            lock (m_ObjSync)
            {
                m_QueueCmdRule.Enqueue(cmdRule);
            }
        }

        /// <summary>
        /// 清除所有命令规则
        /// </summary>
        public virtual void ClearCommandRule()
        {
            lock (m_ObjSync)
            {
                m_QueueCmdRule.Clear();
            }
        }
        #endregion

        #region ICommandMacro 成员
        /// <summary>
        /// Assigning a macro here does not set its CommandCenter, which ReadMacro needs.
        /// </summary>
        public ICommandMacro CommandMacro
        {
            get { return m_CommandMacro; }
            set { m_CommandMacro = value; }
        }

        /// <summary>
        /// Returns null here. ReadMacro calls this with each type code it reads from a file and
        /// deserializes into the result, so reading a macro requires an override that returns a
        /// command for every code.
        /// </summary>
        public virtual ICommand CreateCommand(int nType)
        {
            return null;
        }
        #endregion
        #region ICommandRedoUndo 成员
        /// <summary>
        /// The worker reads this object's flag to decide whether queued commands may run, so
        /// replacing it also replaces any pending request.
        /// </summary>
        public ICommandRedoUndo CommandRedoUndo
        {
            get { return m_CommandRedoUndo; }
            set { m_CommandRedoUndo = value; }
        }

        public bool IsCanUndo
        {
            get { return m_CommandRedoUndo.IsCanUndo(); }
        }

        public bool IsCanRedo
        {
            get { return m_CommandRedoUndo.IsCanRedo(); }
        }

        public void Undo()
        {
            // Only records the request and wakes the worker; the undo itself runs on the worker
            // thread. The flag is set even when nothing can be undone, in which case the worker
            // gets null and clears it.
            lock (m_ObjSync)
            {
                if (m_CommandRedoUndo.IsCanUndo())
                {
                    BlockUserInputByRedoUndo();
                }

                m_CommandRedoUndo.Undo();
                m_EventAddCommand.Set();
            }
        }

        public void Redo()
        {
            lock (m_ObjSync)
            {
                if (m_CommandRedoUndo.IsCanRedo())
                {
                    BlockUserInputByRedoUndo();
                }

                m_CommandRedoUndo.Redo();
                m_EventAddCommand.Set();
            }
        }
        #endregion

        /// <summary>
        /// Filter for ordinary commands in AddCommand, called under m_ObjSync; returning false
        /// drops the command. Compose markers bypass it.
        /// </summary>
        public virtual bool CheckAddCommand(ICommand cmd)
        {
            return true;
        }

        #region ICommandCenter 成员

        public ExceptionCallback ExceptionCallback
        {
            get;set;
        }

        #endregion

        public bool IsIdle()
        {
            lock (m_ObjSync)
            {
                // Idle when no worker thread exists, or when nothing is executing and the queue is
                // empty. A pending undo or redo request is not taken into account.
                return m_CmdThread == null || (m_bIdle && m_QueueCmd.Count == 0);
            }
        }

        #region ICommandCenter 成员


        /// <summary>
        /// Combined with each command's own flag in DORLAFEN_Command_Base.IsAuditTrail.
        /// </summary>
        public bool IsAuditTrail
        {
            get;set;
        }

        #endregion
    }
}
