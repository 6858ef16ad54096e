/*
 * Formats the folder key and the old and new string values as arguments 0, 1 and 2 of the
 * rename-folder template. The operation label is a fixed resource string.
 */
using TelviVel.Properties;

namespace TelviVel.RecordInfo.System
{
    internal class RenameFolder : DALVEVIK_AuditTrailLog<RecordKeySingleString, RecordValueSingleValue<string>>
    {
        public override string GetDescriptionString()
        {
            return string.Format(Resources.STRING_RECORD_RENAMEFOLDER, m_recordKey.Key, m_oldValue.Value, m_newValue.Value);
        }

        public override string GetOperationString()
        {
            return Resources.STRING_OPERATION_RENAMEFOLDER;
        }
    }
}
