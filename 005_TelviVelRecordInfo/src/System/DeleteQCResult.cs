/*
 * One class covers two operation IDs. Both overrides branch on the inherited OperateID to pick
 * either the delete-QC-result strings or the delete-standard-result strings. Any other ID gets an
 * empty string from both overrides, not an exception.
 */
using System;
using TelviVel.Properties;

namespace TelviVel.RecordInfo.System
{
    internal class DeleteQCResult : DALVEVIK_AuditTrailLog<RecordKeyQC, RecordValueNullValue>
    {
        public override string GetDescriptionString()
        {
            if (OperateID == EnumOperateID.System_QC_DeleteQCResult)
            {
                // The QC date uses the custom pattern yyyy-MM-dd: a four-digit year, then a
                // two-digit month and a two-digit day, joined by hyphens.
                return string.Format(Resources.STRING_MESSAGE_DELETEQCRESULT, m_recordKey.LotID, m_recordKey.QCDate.ToString("yyyy-MM-dd"));
            }
            else if (OperateID == EnumOperateID.System_QC_DeleteStandardResult)
            {
                // The standard variant puts the task item between the lot ID and the date, so the
                // date moves to argument 2.
                return string.Format(Resources.STRING_MESSAGE_DELETESTANDARDRESULT, m_recordKey.LotID, m_recordKey.TaskItem, m_recordKey.QCDate.ToString("yyyy-MM-dd"));
            }

            else
            {
                return String.Empty;
            }
         

        }

        public override string GetOperationString()
        {
          
            if (OperateID == EnumOperateID.System_QC_DeleteQCResult)
            {
                return Resources.STRING_OPERATION_DELETEQCRESULT;
            }
            else if (OperateID == EnumOperateID.System_QC_DeleteStandardResult)
            {
                return Resources.STRING_OPERATION_DELETESTANDARDRESULT;
            }
            else
            {
                return String.Empty;
            }
        }

    }
}
