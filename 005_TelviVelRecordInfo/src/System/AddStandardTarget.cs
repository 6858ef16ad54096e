/*
 * Records a standard target being created or copied in QC. The inherited operate ID chooses
 * between the new and copy messages and labels. Both messages are filled with the lot ID and task
 * item from the QC key. Any other operate ID gives an empty string from both methods.
 */
using TelviVel.Properties;
using BeldeVel;
using System;

namespace TelviVel.RecordInfo.System
{
    internal class AddStandardTarget : DALVEVIK_AuditTrailLog<RecordKeyQC, RecordValueNullValue>
    {
        public override string GetDescriptionString()
        {
            // This reads m_operateID, while CollectTube and others here read OperateID, and
            // neither is declared in this class.
            if (m_operateID == EnumOperateID.System_QC_NewStandardTarget)
            {
                // The lot ID fills {0} and the task item fills {1}, the same in both branches.
                return String.Format(Resources.STRING_MESSAGE_ADDSTANDARDTARGET, 
                    m_recordKey.LotID,m_recordKey.TaskItem);               
            }
            else if (m_operateID == EnumOperateID.System_QC_CopyStandardTarget)
            {
                return String.Format(Resources.STRING_MESSAGE_COPYSTANDARDTARGET,
                    m_recordKey.LotID, m_recordKey.TaskItem);      
            }
            return String.Empty;
        }
        public override string GetOperationString()
        {
            if (m_operateID == EnumOperateID.System_QC_NewStandardTarget)
            {
                return Resources.STRING_OPERATION_ADDSTANDARDTARGET;
            }
            else if (m_operateID == EnumOperateID.System_QC_CopyStandardTarget)
            {
                return Resources.STRING_OPERATION_COPYSTANDARDTARGET;
            }
            return String.Empty;
        }
    }
}
