/*
 * Records deleting either a QC target or a standard target, chosen by the inherited operate ID.
 * The QC target message takes only the lot ID, and the standard target message takes the lot ID
 * and the task item. Any other ID gives an empty string from both methods.
 */
using TelviVel.Properties;
using System;

namespace TelviVel.RecordInfo.System
{
    internal class DeleteTarget: DALVEVIK_AuditTrailLog<RecordKeyQC, RecordValueNullValue>
    {

        public override string GetDescriptionString()
        {
            if (OperateID == EnumOperateID.System_QC_DeleteQCTarget)
            {
                // Only LotID is supplied, as {0}.
                return String.Format(Resources.STRING_MESSAGE_DELETEQCTARGET,
                   m_recordKey.LotID);
            }
            else if (OperateID == EnumOperateID.System_QC_DeleteStandardTarget)
            {
                // The lot ID fills {0} and the task item fills {1}.
                return String.Format(Resources.STRING_MESSAGE_DELETESTANDARDTARGET,
                    m_recordKey.LotID, m_recordKey.TaskItem);
            }
            return String.Empty; 
        }

        public override string GetOperationString()
        {
            if (OperateID == EnumOperateID.System_QC_DeleteQCTarget)
            {
                return Resources.STRING_OPERATION_DELETEQCTARGET;
            }
            else if (OperateID == EnumOperateID.System_QC_DeleteStandardTarget)
            {
                return Resources.STRING_OPERATION_DELETESTANDARDTARGET;
            }
            return String.Empty;
        }
    }
}
