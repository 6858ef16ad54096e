/*
 * Both overrides return fixed resource strings for declining the daily clean reminder. The record
 * key and the old and new values are never read.
 */
using TelviVel.Properties;

namespace TelviVel.RecordInfo.System
{
    internal class DeclineDailyCleanReminder : DALVEVIK_AuditTrailLog<RecordKeyNull, RecordValueNullValue>
    {
        public override string GetDescriptionString()
        {
            return Resources.STRING_MESSAGE_DECLINE_DAILYCLEAN_REMINDER;
        }

        public override string GetOperationString()
        {
            return Resources.STRING_OPERATION_DECLINE_DAILYCLEAN_REMINDER;
        }
    }
}
