/*
 * Base class for commands run by the command center. Subclasses supply Do, Undo and their own
 * serialization, and the center's worker calls Excute, which picks Do or Undo from the IsCanUndo
 * and IsUndo flags. Send hands the command to the center held in a static slot shared by all
 * commands, which the center sets in its Init. Extra per-command data is kept in a string-keyed
 * dictionary.
 */
using System;
using System.Collections.Generic;

using DORLAFEN_Command;

namespace DORLAFEN_Command
{
    // Command指令基类
    public abstract class DORLAFEN_Command_Base : ICommand
    {
        private static ICommandCenter m_CommandCenter;
        protected bool m_IsCanUndo;
        protected bool m_IsUndo;

        protected int m_nType;
        private Dictionary<string, Object> m_DicCmdInfoEx =
            new Dictionary<string,object>();

        public int Type
        {
            get
            {
                return m_nType;
            }
            set
            {
                m_nType = value;
            }
        }

        public abstract void Do();
        public abstract void Undo();

        public abstract void Serialize(System.Runtime.Serialization.IFormatter formatter, System.IO.Stream stream);
        public abstract void Deserialize(System.Runtime.Serialization.IFormatter formatter, System.IO.Stream stream);

        public bool IsUserModify
        { get; set; }

        /// <summary>
        /// Defaults to true, so by default the center's flag decides.
        /// </summary>
        protected bool m_IsAuditTrail = true;
        public bool IsAuditTrail
        {
            get
            {
                // Reads the center's flag, so CommandCenter has to be set; both flags must be
                // true.
                return m_IsAuditTrail && CommandCenter.IsAuditTrail;
            }
            set
            {
                m_IsAuditTrail = value;
            }
        }

        public bool IsNeedBlockUserInput
        { get; set; }

        public static ICommandCenter CommandCenter
        {
            get
            {
                return m_CommandCenter;
            }

            set
            {
                m_CommandCenter = value;
            }
        }

        #region ICommandCore 成员
        public DORLAFEN_Command_Base()
        {
            IsUserModify = false;
            IsNeedBlockUserInput = false;
        }
        ~DORLAFEN_Command_Base()
        {
        }

        /// <summary>
        /// 资源释放
        /// </summary>
        public virtual void Dispose()
        {
        }
        #endregion

        #region ICommandExcute 成员
        public virtual void Excute()
        {
            // Undo runs only for an undoable command with IsUndo set. A command with IsCanUndo
            // false runs Do even while IsUndo is true.
            if (m_IsCanUndo && m_IsUndo)
            {
                Undo();
            }
            else
            {
                Do();
            }
        }
        #endregion

        public virtual void Send()
        {
            // Without a center, the command is not sent and nothing is reported.
            if (m_CommandCenter != null)
            {
                m_CommandCenter.AddCommand(this);
            }
        }

        #region ICommand 成员

        public bool IsUndo
        {
            get
            {
                return m_IsUndo;
            }
            set
            {
                m_IsUndo = value;
            }
        }

        public bool IsCanUndo
        {
            get
            {
                return m_IsCanUndo;
            }
            set
            {
                m_IsCanUndo = value;
            }
        }


        public object GetCommandExInfo(String Key)
        {
            // The indexer throws KeyNotFoundException for a key that was never set.
            return m_DicCmdInfoEx[Key];
        }

        public void SetCommandExInfo(string Key, object Info)
        {
            // Overwrites any value already stored under the key.
            m_DicCmdInfoEx[Key] = Info;
        }
        #endregion

    }
}
