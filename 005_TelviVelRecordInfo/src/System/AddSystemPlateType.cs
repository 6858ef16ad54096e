/*
 * Formats the single string key as argument 0 of the add-plate-type message and returns a fixed
 * operation label; neither override reads an old or new value.
 */
using TelviVel.Properties;

namespace TelviVel.RecordInfo.System
{
    internal class AddSystemPlateType : DALVEVIK_AuditTrailLog<RecordKeySingleString, RecordValueNullValue>
    {
        public override string GetDescriptionString()
        {
            return string.Format(Resources.STRING_MESSAGE_ADD_PLATETYPE, m_recordKey.Key);
        }

        public override string GetOperationString()
        {
            return Resources.STRING_OPERATION_ADD_PLATETYPE;
        }
    }
}
