/*
 * Declares the contracts of a command framework and nothing more: commands that can do, undo,
 * serialize themselves and carry extra keyed data; a command center that queues, checks, creates
 * and executes commands and exposes undo and redo; composite commands that hold a list of
 * commands; a macro recorder; and a redo/undo history store. Commands and the center are created
 * elsewhere, so every behavior here is fixed only by the implementing classes. The center and the
 * macro recorder each expose a property pointing at the other.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DORLAFEN_Command
{
    //命令缓冲队列
    public delegate void ChangeRedoUndoState(int _Count, int _CurIndex);
    /// <summary>
    /// NoUndo is 0 and CanUndo is 1, so the value can be stored or compared as an int.
    /// </summary>
    public enum CommandCollectType
    {
        NoUndo = 0,
        CanUndo = 1,
    };
    /// <summary>
    /// Normal is 0 and Priority is 1.
    /// </summary>
    public enum CommandSendMode
    {
        Normal = 0,
        Priority = 1,
    };
    // 命令执行异常的报告机制
    public delegate void ExceptionCallback(Exception ex);

    //命令接口
    //命令（Command）模式是Prototype原型模式的OO版替代品
    //1.以面向对象的方式挽救“乱糟糟”的接口
    //2.使原方法的调用具备Undo／Redo的能力
    public interface ICommand
    {
        void Excute();

        void Send();
        /// <summary>
        /// An int code, the same kind of value ICommandCenter.CreateCommand takes as nType.
        /// </summary>
        int Type
        {
            set; get;
        }
        void Do();
        void Undo();
        bool IsCanUndo
        {
            set; get;
        }
        bool IsUndo
        {
            set; get;
        }
        bool IsUserModify
        {
            set; get;
        }
        bool IsNeedBlockUserInput
        {
            set; get;
        }
        bool IsAuditTrail
        {
            set; get;
        }
        /// <summary>
        /// The caller supplies both the formatter and the stream, so the command does not pick its
        /// own storage format or target.
        /// </summary>
        void Serialize(IFormatter formatter, Stream stream);
        void Deserialize(IFormatter formatter, Stream stream);
        //设置和获取命令内挂额外的信息
        object GetCommandExInfo(string Key);
        void SetCommandExInfo(string Key, object Info);
    }
    // A rule kept by the command center (AddCommandRule / ClearCommandRule).
    public interface ICommandRule
    {
    }
    //命令中心，负责命令的存取分发
    public interface ICommandCenter
    {
        void Init();
        bool CheckAddCommand(ICommand cmd);
        void AddCommand(ICommand cmd);
        void ClearCommand();
        ICommand GetCommand();
        void PostExcute(ICommand cmd);
        void Excute(ICommand cmd);
        void PreExcute(ICommand cmd);
        /// <summary>
        /// Redo and undo have their own pre and post hooks, separate from PreExcute and PostExcute.
        /// </summary>
        void PostExcute_Redo(ICommand cmd);
        void PreExcute_Redo(ICommand cmd);
        void PostExcute_Undo(ICommand cmd);
        void PreExcute_Undo(ICommand cmd);
        void ComposeCommand(ICommand cmd);
        void Start();
        void Stop();
        void Work_ExcuteCommand();

        void AddCommandRule(ICommandRule cmdRule);
        void ClearCommandRule();

        ICommand CreateCommand(int nType);
        /// <summary>
        /// Pairs with ICommandMacro.CommandCenter, so each side can reach the other.
        /// </summary>
        ICommandMacro CommandMacro { set; get; }

        bool IsCanUndo { get; }
        bool IsCanRedo { get; }
        void Undo();
        void Redo();
        /// <summary>
        /// Takes the ExceptionCallback delegate declared above, which receives the Exception.
        /// </summary>
        ExceptionCallback ExceptionCallback { set; get; }
        bool IsIdle();

        //用于判断当前是否正在构建组合命令
        bool IsConstructingComposeCommand { get; }

        bool IsAuditTrail
        {
            set; get;
        }
    }
    //组合命令
    public interface ICommandCompose : ICommand
    {        
        /// <summary>
        /// Both settable and gettable, so the whole list can be replaced, not only edited.
        /// </summary>
        List<ICommand> CommandList
        {
            set; get;
        }
    }
    //宏记录接口
    public interface ICommandMacro
    {
        void RecordBegin();
        void RecordEnd();
        bool IsRecord();
        void Record(ICommand cmd);
        void RecordRedo(ICommand cmd);
        void RecordUndo(ICommand cmd);
        List<ICommand> GetMacroCommands();
        bool ReadMacro(string strMacroFile);
        bool WriteMacro(string strMacroFile);

        ICommandCenter CommandCenter
        {
            set; get;
        }
    }

    //重做反重做接口
    public interface ICommandRedoUndo
    {
        void CheckCommandStack();
        void ClearCommand();
        RedoUndoQueueInfo RedoUndoQueueInfo
        {
            get;
            set;
        }
        /// <summary>
        /// An int capacity of the history, which the implementer may enforce.
        /// </summary>
        int CommandCapacity
        {
            set; get;
        }
        void DoCommand(ICommand cmd);
        bool IsCanRedo();
        bool IsCanUndo();
        bool IsDo();
        bool IsRedo();
        bool IsUndo();
        void Redo();
        ICommand RedoCommand();
        void Undo();
        ICommand UndoCommand();

        /// <summary>
        /// Handlers get two ints, a count and a current index, as ChangeRedoUndoState declares.
        /// </summary>
        event ChangeRedoUndoState ChangeRedoUndoStateEvent;
    }
}
