/*
 * Groups commands into one composite that runs them in order and undoes them in reverse. It stores
 * them as a count followed by each child's own serialized form. Begin and End marker commands do
 * no work and write nothing; they bracket a run of sent commands, and the begin marker carries
 * whether the group is undoable and its send mode. RedoUndoQueueInfo holds a stack of commands and
 * a current index for redo and undo.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace DORLAFEN_Command
{
    /// <summary>
    /// 组合命令
    /// </summary>
    public sealed class DORLAFEN_Command_Compose : DORLAFEN_Command_Base, ICommandCompose
    {
        List<ICommand> m_CommandList = new List<ICommand>();
        /// <summary>
        /// Values of Type, taken from the begin marker's CommandSendMode: a SINGLE composite holds
        /// back commands of the other undo kind until it is queued, so they run after it.
        /// </summary>
        public static class COMPOSE_TYPE
        {
            public const int SINGLE = (int)CommandSendMode.Normal;
        }
        public DORLAFEN_Command_Compose()
        {
            // Composites are undoable by default, unlike the two markers, whose flag is cleared.
            m_IsCanUndo = true;
        }
        ~DORLAFEN_Command_Compose()
        {
        }

        public List<ICommand> CommandList
        {
            get { return m_CommandList; }
            set { m_CommandList = value; }
        }

        public override void Do()
        {
            int nCount = CommandList.Count;
            for (int i = 0; i < nCount; i++)
            {
                CommandList[i].Do();
            }
        }
        public override void Undo()
        {
            int nCount = CommandList.Count;
            // Walks backwards so that each command is undone after the ones that ran later; for
            // children A, B and C, Undo runs C, then B, then A.
            for (int i = nCount - 1; i >= 0; i--)
            {
                CommandList[i].Undo();
            }
        }

        public override void Serialize(IFormatter formatter, System.IO.Stream stream)
        {
            // The layout is the child count, then each child in turn, and each child begins with
            // its own type code, as DORLAFEN_Command.Serialize writes it.
            int nCommands = m_CommandList.Count;
            formatter.Serialize(stream, nCommands);
            for (int i = 0; i < nCommands; i++)
            {
                m_CommandList[i].Serialize(formatter, stream);
            }
         }
        public override void Deserialize(IFormatter formatter, System.IO.Stream stream)
        {
            // Each child's leading type code decides which command class
            // CommandCenter.CreateCommand builds, and the child then reads the rest of its own
            // data. Children are appended, so anything already in the list stays ahead of them.
            int nCommands = (int)formatter.Deserialize(stream);
            for (int i = 0; i < nCommands; i++)
            {
                int nCmdType = (int)formatter.Deserialize(stream);
                ICommand cmd = CommandCenter.CreateCommand(nCmdType);
                cmd.Deserialize(formatter, stream);
                m_CommandList.Add(cmd);
            }
        }
    }
    /// <summary>
    /// 为支持可重做反重做 定义此类。一般由CommandCenter创建
    /// </summary>
    public class RedoUndoQueueInfo
    {
        //命令容器，非线程安全的，多线程访问时需要可额外添加同步措施
        public System.Collections.Generic.Stack<ICommand> CommandList { get; set; }
        //表明当前命令的索引
        public int CurCmdIndex { get; set; }
        public RedoUndoQueueInfo ()
        {
            CommandList = new Stack<ICommand>();
        }
    }

    /// <summary>
    //组合命令开始，一般CommandCenter内部自动调用
    /// </summary>
    public sealed class DORLAFEN_Command_Compose_Begin : DORLAFEN_Command_Base
    {
        public DORLAFEN_Command_Compose_Begin()
        {
            m_IsCanUndo = false;
        }
        ~DORLAFEN_Command_Compose_Begin()
        {
        }
        /// <summary>
        /// Hides the inherited Send so that callers set the group's kind. CanUndo gives IsCanUndo
        /// true and any other collect type gives false, and the send mode is stored as Type. The
        /// defaults yield an undoable group whose Type equals COMPOSE_TYPE.SINGLE.
        /// </summary>
        public static new void Send(CommandCollectType collectType = CommandCollectType.CanUndo, CommandSendMode sendMode = CommandSendMode.Normal)
        {
            DORLAFEN_Command_Compose_Begin inst = new DORLAFEN_Command_Compose_Begin();
            ((ICommand)inst).IsCanUndo = collectType == CommandCollectType.CanUndo;
            ((ICommand)inst).Type = (int)sendMode;
            ((ICommand)inst).Send();
        }
        /// <summary>
        /// The markers only delimit the group, so they run, undo and store nothing.
        /// </summary>
        public override void Do()
        {
        }
        public override void Undo()
        {
        }
        public override void Serialize(IFormatter formatter, System.IO.Stream stream)
        {
        }
        public override void Deserialize(IFormatter formatter, System.IO.Stream stream)
        {
        }
    }
    /// <summary>
    //组合命令结束，一般CommandCenter内部自动调用
    /// </summary>
    public sealed class DORLAFEN_Command_Compose_End : DORLAFEN_Command_Base
    {       
        public DORLAFEN_Command_Compose_End()
        {
            m_IsCanUndo = false;
        }
        ~DORLAFEN_Command_Compose_End()
        {
        }
        /// <summary>
        /// Closes the group opened by DORLAFEN_Command_Compose_Begin.Send; it is sent through the same
        /// path so it is queued after the grouped commands.
        /// </summary>
        public static new void Send()
        {
            DORLAFEN_Command_Compose_End inst = new DORLAFEN_Command_Compose_End();
            ((ICommand)inst).Send();
        }
        public override void Do()
        {
        }
        public override void Undo()
        {
        }
        public override void Serialize(IFormatter formatter, System.IO.Stream stream)
        {
        }
        public override void Deserialize(IFormatter formatter, System.IO.Stream stream)
        {
        }
    }
}
