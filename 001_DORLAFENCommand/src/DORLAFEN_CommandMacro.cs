/*
 * Records executed commands as a macro and saves or loads them with a SoapFormatter. The command
 * center calls Record, RecordUndo and RecordRedo while IsRecord is true, so from RecordBegin on
 * the list tracks the undoable history. A saved file holds an Int32 count followed by each
 * command's own serialized data. ReadMacro reads an Int32 type code before each command, gets an
 * instance from the center's CreateCommand and lets it deserialize the rest, so a file reads back
 * only if each command's Serialize writes its type code first.
 */
using System;
using System.Collections.Generic;
using System.IO;

using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;

namespace DORLAFEN_Command
{
    // 指令宏
    public class DORLAFEN_CommandMacro : ICommandMacro
    {
        private bool m_bRecord;
        private List<ICommand> m_ListMacroCmds;
        private ICommandCenter m_CommandCenter;

        public DORLAFEN_CommandMacro()
        {
            m_ListMacroCmds = new List<ICommand>();
        }
        ~DORLAFEN_CommandMacro()
        {
        }

        #region ICommandCore 成员
        /// <summary>
        /// 资源释放
        /// </summary>
        public virtual void Dispose()
        {
        }
        #endregion

        #region ICommandMacro 成员
        public void RecordBegin()
        {
            // Clears earlier recordings, so each recording starts empty.
            m_ListMacroCmds.Clear();
            m_bRecord = true;
        }

        public void RecordEnd()
        {
            m_bRecord = false;
        }

        public bool IsRecord()
        {
            return m_bRecord;
        }

        public void Record(ICommand cmd)
        {
            m_ListMacroCmds.Add(cmd);
        }

        public void RecordUndo(ICommand cmd)
        {
            // List.Remove drops only the first matching reference, and does nothing if the command
            // was not recorded.
            m_ListMacroCmds.Remove(cmd);
        }

        public void RecordRedo(ICommand cmd)
        {
            m_ListMacroCmds.Add(cmd);
        }

        public List<ICommand> GetMacroCommands()
        {
            // Returns the live list, not a copy, so changes made by callers affect later recording
            // and WriteMacro.
            return m_ListMacroCmds;
        }

        public bool ReadMacro(string strMacroFile)
        {
            IFormatter formatter = new SoapFormatter();
            // FileMode.Open throws if the file is missing. ReadMacro either returns true or
            // throws.
            FileStream stream = new FileStream(strMacroFile,
                                                 FileMode.Open);
            using (stream)
            {
                int count = (Int32)formatter.Deserialize(stream);

                int cmdType = 0;
                for (int i = 0; i < count; i++)
                {
                    cmdType = (Int32)formatter.Deserialize(stream);

                    ICommand cmd = m_CommandCenter.CreateCommand(cmdType);
                    cmd.Deserialize(formatter, stream);

                    // Loaded commands are appended to whatever is already recorded.
                    m_ListMacroCmds.Add(cmd);
                }
            }

            return true;
        }

        public bool WriteMacro(string strMacroFile)
        {
            IFormatter formatter = new SoapFormatter();
            // FileMode.Create overwrites an existing file.
            FileStream stream = new FileStream(strMacroFile,
                FileMode.Create);
            using (stream)
            {
                int count = m_ListMacroCmds.Count;

                formatter.Serialize(stream, count);
                for (int i = 0; i < count; i++)
                {
                    m_ListMacroCmds[i].Serialize(formatter, stream);
                }
            }
            return true;
        }

        #endregion
        #region ICommandCenter 成员

        public ICommandCenter CommandCenter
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

        #endregion
    }
}
