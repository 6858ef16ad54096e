/*
 * Both overrides return fixed resource strings. Neither reads the record key or any old or new
 * value, so nothing is formatted.
 */
using TelviVel.Properties;

namespace TelviVel.RecordInfo.System
{
    internal class DailyClean : DALVEVIK_AuditTrailLog<RecordKeyNull, RecordValueNullValue>
    {
        public override string GetDescriptionString()
        {
            return Resources.STRING_MESSAGE_DAILYCLEAN;
        }

        public override string GetOperationString()
        {
            return Resources.STRING_OPERATION_DAILYCLEAN;
        }

    }
}
