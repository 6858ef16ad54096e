/*
 * The record key is never read. The old and new string values alone fill arguments 0 and 1 of the
 * rename-signature-level message, and the operation label is a fixed resource string.
 */
using TelviVel.Properties;

namespace TelviVel.RecordInfo.System
{
    internal class ModifySignatureLevelName : DALVEVIK_AuditTrailLog<RecordKeyNull, RecordValueSingleValue<string>>
    {
        public override string GetDescriptionString()
        {
            return string.Format(Resources.STRING_MESSAGE_MODIFYSIGNATURELEVELNAME, m_oldValue.Value, m_newValue.Value);
        }

        public override string GetOperationString()
        {
            return Resources.STRING_OPERATION_MODIFYSIGNATURELEVELNAME;
        }
    }
}
