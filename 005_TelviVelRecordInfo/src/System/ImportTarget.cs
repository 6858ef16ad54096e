/*
 * Records importing a QC target or a standard target from a file, chosen by the inherited operate
 * ID. Both messages start with the file path and lot ID. Any other ID gives an empty string from
 * both methods.
 */
using TelviVel.Properties;
using System;

namespace TelviVel.RecordInfo.System
{
    internal class ImportTarget : DALVEVIK_AuditTrailLog<RecordKeyQC, RecordValueNullValue>
    {
        public override string GetDescriptionString()
        {
            if (OperateID == EnumOperateID.System_QC_ImportQCTarget)
            {
                // The file path fills {0} and the lot ID fills {1}.
                return String.Format(Resources.STRING_MESSAGE_IMPORTQCTARGET,
                   m_recordKey.FilePath, m_recordKey.LotID);
            }
            else if (OperateID == EnumOperateID.System_QC_ImportStandardTarget)
            {
                // The standard target import adds the task item as {2}, after the file path {0}
                // and the lot ID {1}.
                return String.Format(Resources.STRING_MESSAGE_IMPORTSTANDARDTARGET,
                    m_recordKey.FilePath, m_recordKey.LotID, m_recordKey.TaskItem);
            }
            return String.Empty;
        }

        public override string GetOperationString()
        {
            if (OperateID == EnumOperateID.System_QC_ImportQCTarget)
            {
                return Resources.STRING_OPERATION_IMPORTQCTARGET;
            }
            else if (OperateID == EnumOperateID.System_QC_ImportStandardTarget)
            {
                return Resources.STRING_OPERATION_IMPORTSTANDARDTARGET;
            }
            return String.Empty;
        }
    }
}
