/*
 * Formats the QC key's lot ID and task item as arguments 0 and 1 of the edit-standard-target
 * message. The key's QC date is not used here, and the operation label is fixed.
 */
using TelviVel.Properties;

namespace TelviVel.RecordInfo.System
{
    internal class EditStandardTarget : DALVEVIK_AuditTrailLog<RecordKeyQC, RecordValueNullValue>
    {
        public override string GetDescriptionString()
        {
            return string.Format(Resources.STRING_MESSAGE_EDITSTANDARDTARGET, m_recordKey.LotID, m_recordKey.TaskItem);
        }

        public override string GetOperationString()
        {
            return Resources.STRING_OPERATION_EDITSTANDARDTARGET;
        }

    }
}
