/*
 * Formats both string keys as arguments 0 and 1 of the duplicate-plate-type message and returns a
 * fixed operation label. Neither override reads an old or new value, so only the key carries data.
 */
using TelviVel.Properties;

namespace TelviVel.RecordInfo.System
{
    internal class DuplicateSystemPlateType : DALVEVIK_AuditTrailLog<RecordKeyDoubleString, RecordValueNullValue>
    {
        public override string GetDescriptionString()
        {
            return string.Format(Resources.STRING_MESSAGE_DUPLICATE_PLATETYPE, m_recordKey.Key1, m_recordKey.Key2);
        }

        public override string GetOperationString()
        {
            return Resources.STRING_OPERATION_DUPLICATE_PLATETYPE;
        }
    }
}
