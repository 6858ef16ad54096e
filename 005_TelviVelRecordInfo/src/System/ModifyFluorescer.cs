/*
 * Formats the string key and the old and new integer values as arguments 0, 1 and 2 of the
 * modify-fluorescer message. string.Format converts the integers using the current culture.
 */
using TelviVel.Properties;

namespace TelviVel.RecordInfo.System
{
    internal class ModifyFluorescer : DALVEVIK_AuditTrailLog<RecordKeySingleString, RecordValueSingleValue<int>>
    {
        public override string GetDescriptionString()
        {
            return string.Format(Resources.STRING_MESSAGE_MODIFYFLUORESCER, m_recordKey.Key, m_oldValue.Value, m_newValue.Value);
        }

        public override string GetOperationString()
        {
            return Resources.STRING_OPERATION_MODIFYFLUORESCER;
        }
    }
}
