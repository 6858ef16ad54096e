/*
 * Formats the workspace key and the old and new string values as arguments 0, 1 and 2 of the
 * rename-workspace template. The operation label is a fixed resource string.
 */
using TelviVel.Properties;


namespace TelviVel.RecordInfo.System
{
    internal class RenameWorkspace : DALVEVIK_AuditTrailLog<RecordKeySingleString, RecordValueSingleValue<string>>
    {
        public override string GetDescriptionString()
        {
            return string.Format(Resources.SYSTEM_RECORD_RENAMEWORKSPACE, m_recordKey.Key, m_oldValue.Value, m_newValue.Value);
        }

        public override string GetOperationString()
        {
            return Resources.SYSTEM_OPERATION_RENAMEWORKSPACE;
        }
    }
}
