/*
 * Supplies a base command whose Do and Undo do nothing, so subclasses override only what they
 * need. Its serialized form is its type code followed by its two undo flags.
 * ExecuteActionInCommandThread wraps a delegate in a private nested command and hands it to the
 * inherited Send, so the delegate runs when that command's Do is called.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Soap;
using System.IO;


namespace DORLAFEN_Command
{
    public class DORLAFEN_Command : DORLAFEN_Command_Base
    {  
        public DORLAFEN_Command()
        {
            
        }
        ~DORLAFEN_Command()
        {
        }
        
        public override void Dispose()
        {            
        }
        public override void Do()
        {
        }
        public override void Undo()
        {
        }
        public override void Serialize(IFormatter formatter, Stream stream)
        {
            formatter.Serialize(stream, m_nType);
            formatter.Serialize(stream, m_IsCanUndo);
            formatter.Serialize(stream, m_IsUndo);            
        }
        /// <summary>
        /// Reads only the two flags, because the caller has already consumed the type code that
        /// Serialize writes first; DORLAFEN_Command_Compose.Deserialize does this to pick which
        /// class to create.
        /// </summary>
        public override void Deserialize(IFormatter formatter, Stream stream)
        {
            m_IsCanUndo = (bool)formatter.Deserialize(stream);
            m_IsUndo = (bool)formatter.Deserialize(stream);
        }

        /// <summary>
        /// 方便命令线程内执行任意的操作
        /// </summary>
        /// <param name="action"></param>
        public static void ExecuteActionInCommandThread(Action action)
        {
            ExecuteActionCommand saveCmd = new ExecuteActionCommand(action);
            saveCmd.Send();
        }

        /// <summary>
        /// 在命令线程内执行指定操作的命令
        /// </summary>
        private class ExecuteActionCommand : DORLAFEN_Command
        {
            private Action _action;
            public ExecuteActionCommand(Action action)
            {
                _action = action;
            }
            public override void Do()
            {
                _action();
            }
        }
        
    }
}
