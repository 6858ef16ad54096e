/*
 * Holds the undo/redo history as a stack with the newest command on top, an index of how many top
 * entries are currently undone, and a flag telling the center's worker whether to run queued
 * commands, an undo or a redo. Undo and Redo only set the flag. The worker then calls UndoCommand
 * or RedoCommand, which move the index, return the command to run and reset the flag to Do.
 * DoCommand pushes each newly executed undoable command after discarding undone entries and
 * trimming to capacity. DoCommand, UndoCommand, RedoCommand, ClearCommand and the
 * RedoUndoQueueInfo setter fire ChangeRedoUndoStateEvent with the stack count and the index.
 */
using System;
using System.Collections.Generic;

namespace DORLAFEN_Command
{
    // Command Redo/Undo队列
    public class DORLAFEN_CommandRedoUndo : ICommandRedoUndo
    {
        /// <summary>
        /// Do lets the worker run queued commands; Undo and Redo are pending requests that it
        /// serves next.
        /// </summary>
        public enum ExcuteFlag
        {
            Do = 0,
            Undo = 1,
            Redo = 2
        }

        public event ChangeRedoUndoState ChangeRedoUndoStateEvent; 
        private void DoChangeRedoUndoState()
        {
            if (ChangeRedoUndoStateEvent != null)
            {
                ChangeRedoUndoStateEvent(m_StackRedoUndoCmds.Count, m_nCurrentCmdIndex);
            }
        }

        private object m_ObjSync;
        private ExcuteFlag m_ExcuteFlag;

        /// <summary>
        /// Most entries kept. When DoCommand finds the stack at or above this count, it drops the
        /// oldest entry before pushing.
        /// </summary>
        private int m_nCapacity = 50;
        private Stack<ICommand> m_StackRedoUndoCmds;
        /// <summary>
        /// -1 means nothing is undone; k means the k+1 top entries are undone, with position 0 the
        /// newest. Example: stack C,B,A with index 1 means C and B are undone.
        /// </summary>
        private int m_nCurrentCmdIndex = -1;

        #region ICommandCore 成员
        public DORLAFEN_CommandRedoUndo()
        {
            m_ObjSync = new object();
            m_StackRedoUndoCmds = new Stack<ICommand>(m_nCapacity);
        }
        ~DORLAFEN_CommandRedoUndo()
        {
        }

        /// <summary>
        /// 资源释放
        /// </summary>
        public virtual void Dispose()
        {
        }
        #endregion

        #region ICommandRedoUndo 成员
        public void DoCommand(ICommand cmd)
        {
            lock (m_ObjSync)
            {
                CheckCommandStack();

                m_StackRedoUndoCmds.Push(cmd);

                DoChangeRedoUndoState();
            }
        }

        public ICommand RedoCommand()
        {
            ICommand cmdRedo = null;

            lock (m_ObjSync)
            {
                int nCmdCount = m_StackRedoUndoCmds.Count;
                if (m_nCurrentCmdIndex < nCmdCount
                   && m_nCurrentCmdIndex > -1 && nCmdCount > 0)
                {
                    Stack<ICommand>.Enumerator itr = m_StackRedoUndoCmds.GetEnumerator();

                    int nIndex = -1;
                    // Enumeration starts at the top. The loop calls MoveNext index+1 times, so
                    // index 0 yields the newest entry.
                    while (nIndex++ < m_nCurrentCmdIndex)
                    {
                        itr.MoveNext();
                    }

                    // Redo returns the entry at the current index and then lowers it. From index 1
                    // on C,B,A it returns B and leaves index 0, so C comes next.
                    m_nCurrentCmdIndex--;
                    cmdRedo = itr.Current;
                }
            }
            // The flag is reset even when there is nothing to redo, so an empty request is simply
            // cleared.
            m_ExcuteFlag = ExcuteFlag.Do;

            DoChangeRedoUndoState();

            return cmdRedo;
        }

        public ICommand UndoCommand()
        {
            ICommand cmdUndo = null;

            lock (m_ObjSync)
            {
                int nStackCount = m_StackRedoUndoCmds.Count;
                if (m_nCurrentCmdIndex < nStackCount - 1 && nStackCount > 0)
                {
                    // Undo raises the index first and returns that entry. From -1 on C,B,A it
                    // returns C at index 0, and next time B at index 1.
                    m_nCurrentCmdIndex++;
                    Stack<ICommand>.Enumerator itr = m_StackRedoUndoCmds.GetEnumerator();

                    int nIndex = -1;
                    while (nIndex++ < m_nCurrentCmdIndex)
                    {
                        itr.MoveNext();
                    }

                    cmdUndo = itr.Current;
                }
            }
            m_ExcuteFlag = ExcuteFlag.Do;

            DoChangeRedoUndoState();

            return cmdUndo;
        }


        public void CheckCommandStack()
        {
            if (m_nCurrentCmdIndex != -1)
            {//从undo/redo过程中单独发出的操作，要把放弃的命令从命令队列中移除
                // The post-decrement pops index+1 entries: index 1 pops two, the undone C and B.
                while (m_nCurrentCmdIndex-- > -1)
                {
                    m_StackRedoUndoCmds.Pop();
                }
                m_nCurrentCmdIndex = -1;
            }

            int nStackCount = m_StackRedoUndoCmds.Count;
            // At capacity the oldest entry, which is last in ToArray because it lists the top
            // first, is dropped by re-pushing the others from oldest to newest. With 50 entries
            // this leaves 49 before DoCommand pushes, so the count stays at 50. Lowering
            // CommandCapacity below the count removes only one entry per push.
            if (nStackCount >= m_nCapacity)
            {
                ICommand[] arrCmds = m_StackRedoUndoCmds.ToArray();

                m_StackRedoUndoCmds.Clear();
                for (int i = nStackCount - 2; i >= 0; --i)
                {
                    m_StackRedoUndoCmds.Push(arrCmds[i]);
                }
            }
        }

        public void ClearCommand()
        {
            // Leaves the pending Do/Undo/Redo flag as it is.
            m_StackRedoUndoCmds.Clear();
            m_nCurrentCmdIndex = -1;
            DoChangeRedoUndoState();

        }

        public void Redo()
        {
            m_ExcuteFlag = ExcuteFlag.Redo;
        }

        public void Undo()
        {
            m_ExcuteFlag = ExcuteFlag.Undo;
        }

        public bool IsCanRedo()
        {
            int nCmdCount = m_StackRedoUndoCmds.Count;
            if (m_nCurrentCmdIndex < nCmdCount
                && m_nCurrentCmdIndex > -1 && nCmdCount > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool IsCanUndo()
        {
            int nCmdCount = m_StackRedoUndoCmds.Count;
            if (m_nCurrentCmdIndex < nCmdCount - 1 && nCmdCount > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool IsUndo()
        {
            return m_ExcuteFlag == ExcuteFlag.Undo;
        }

        public bool IsRedo()
        {
            return m_ExcuteFlag == ExcuteFlag.Redo;
        }

        public bool IsDo()
        {
            return m_ExcuteFlag == ExcuteFlag.Do;
        }

        public int CommandCapacity
        {
            get
            {
                return m_nCapacity;
            }
            set
            {
                m_nCapacity = value;
            }
        }

        public RedoUndoQueueInfo RedoUndoQueueInfo
        {
            get
            {
                // The copy holds the same command references in the same order; pushing from the
                // oldest end keeps the newest on top.
                RedoUndoQueueInfo rqInfo = new RedoUndoQueueInfo();
                ICommand[] arrCmds = m_StackRedoUndoCmds.ToArray();

                for (int i = arrCmds.GetLength(0) - 1; i >= 0; --i)
                {
                    rqInfo.CommandList.Push(arrCmds[i]);
                }

                rqInfo.CurCmdIndex = m_nCurrentCmdIndex;

                return rqInfo;
            }
            set
            {
                // Replaces the history wholesale. The index is taken as given, without being
                // checked against the new count.
                m_StackRedoUndoCmds.Clear();

                ICommand[] arrCmds = value.CommandList.ToArray();
                for (int i = arrCmds.GetLength(0) - 1; i >= 0; --i)
                {
                    m_StackRedoUndoCmds.Push(arrCmds[i]);
                }

                m_nCurrentCmdIndex = value.CurCmdIndex;

                DoChangeRedoUndoState();
            }
        }

        #endregion
    }
}
