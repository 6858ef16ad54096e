/*
 * Returns fixed resource strings for the description and the operation label. Neither override
 * reads the record key or any old or new value.
 */
using TelviVel.Properties;

namespace TelviVel.RecordInfo.System
{
    internal class DeepClean : DALVEVIK_AuditTrailLog<RecordKeyNull, RecordValueNullValue>
    {
        public override string GetDescriptionString()
        {
            return Resources.STRING_MESSAGE_DEEPCLEAN;
        }

        public override string GetOperationString()
        {
            return Resources.STRING_OPERATION_DEEPCLEAN;
        }

    }
}
