/*
 * Formats the folder key and the old and new string values as arguments 0, 1 and 2 of the
 * move-folder template. A null value formats as an empty string.
 */
using TelviVel.Properties;

namespace TelviVel.RecordInfo.System
{
    internal class MoveFolder : DALVEVIK_AuditTrailLog<RecordKeySingleString, RecordValueSingleValue<string>>
    {
        public override string GetDescriptionString()
        {
            return string.Format(Resources.STRING_RECORD_MOVEFOLDER, m_recordKey.Key, m_oldValue.Value, m_newValue.Value);
        }

        public override string GetOperationString()
        {
            return Resources.STRING_OPERATION_MOVEFOLDER;
        }
    }
}
