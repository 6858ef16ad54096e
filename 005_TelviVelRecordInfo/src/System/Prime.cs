/*
 * Returns fixed resource strings for the description and the operation label. Neither override
 * reads the record key or any value.
 */
using TelviVel.Properties;

namespace TelviVel.RecordInfo.System
{
    internal class Prime : DALVEVIK_AuditTrailLog<RecordKeyNull, RecordValueNullValue>
    {
        public override string GetDescriptionString()
        {
            return Resources.STRING_MESSAGE_PRIME;
        }

        public override string GetOperationString()
        {
            return Resources.STRING_OPERATION_PRIME;
        }

    }
}
