/*
 * Formats the two string keys of the record key as arguments 0 and 1 of the add-workspace record
 * template, and returns a fixed resource string as the operation label.
 */
using TelviVel.Properties;

namespace TelviVel.RecordInfo.System
{
    internal class AddWorkspace : DALVEVIK_AuditTrailLog<RecordKeyDoubleString, RecordValueNullValue>
    {
        public override string GetDescriptionString()
        {
            return string.Format(Resources.SYSTEM_RECORD_ADDWORKSPACE, m_recordKey.Key1, m_recordKey.Key2);
        }

        public override string GetOperationString()
        {
            return Resources.SYSTEM_OPERATION_ADDWORKSPACE;
        }
    }
}
