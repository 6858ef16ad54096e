/*
 * One class covers two operation IDs. Both overrides branch on the inherited OperateID, picking
 * either the run-QC strings or the run-standard strings. Any other ID gets an empty string from
 * both overrides.
 */
using System;
using TelviVel.Properties;

namespace TelviVel.RecordInfo.System
{
    internal class RunQC : DALVEVIK_AuditTrailLog<RecordKeyQC, RecordValueNullValue>
    {
        public override string GetDescriptionString()
        {
            
                if (OperateID == EnumOperateID.System_QC_RunQC)
            {
                return string.Format(Resources.STRING_MESSAGE_RUNQC, m_recordKey.LotID);
            }
            else if(OperateID == EnumOperateID.System_QC_RunStandard)
            {
                // The standard message adds the task item as argument 1 after the lot ID, while
                // the QC message uses only the lot ID. Neither message reads the key's QC date.
                return string.Format(Resources.STRING_MESSAGE_RUNSTANDARD, m_recordKey.LotID,m_recordKey.TaskItem);
            }
            else
            {
                return String.Empty;
            }

        
           
        }

            public override string GetOperationString()
        {
            if (OperateID == EnumOperateID.System_QC_RunQC)
            {
                return Resources.STRING_OPERATION_RUNQC;
            }
            else if (OperateID == EnumOperateID.System_QC_RunStandard)
            {
                return Resources.STRING_OPERATION_RUNSTANDARD;
            }
            else
            {
                return String.Empty;
            }
        }

    }
}
