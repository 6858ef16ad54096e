/*
 * Formats the single string key as argument 0 of the modify-plate-type message and returns a fixed
 * operation label. Old and new values are not read.
 */
using TelviVel.Properties;

namespace TelviVel.RecordInfo.System
{
    internal class ModifySystemPlateType : DALVEVIK_AuditTrailLog<RecordKeySingleString, RecordValueNullValue>
    {
        public override string GetDescriptionString()
        {
            return string.Format(Resources.STRING_MESSAGE_MODIFY_PLATETYPE, m_recordKey.Key);
        }

        public override string GetOperationString()
        {
            return Resources.STRING_OPERATION_MODIFY_PLATETYPE;
        }
    }
}
