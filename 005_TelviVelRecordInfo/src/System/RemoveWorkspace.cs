/*
 * Formats the single string key as argument 0 of the remove-workspace record template and returns
 * a fixed operation label. Old and new values are never read.
 */
using TelviVel.Properties;

namespace TelviVel.RecordInfo.System
{
    internal class RemoveWorkspace : DALVEVIK_AuditTrailLog<RecordKeySingleString, RecordValueNullValue>
    {
        public override string GetDescriptionString()
        {
            return string.Format(Resources.SYSTEM_RECORD_REMOVEWORKSPACE, m_recordKey.Key);
        }

        public override string GetOperationString()
        {
            return Resources.SYSTEM_OPERATION_REMOVEWORKSPACE;
        }
    }
}
