/*
 * Writes one of three export messages chosen by the inherited OperateID. The two methods branch on
 * the same three IDs, pairing each description format with its own operation label. Both string
 * keys are passed in order, and no value is read.
 */
using CTG_Entities;
using RecordKey = TelviVel.RecordInfo.RecordKeyDoubleString;
using RecordValue = TelviVel.RecordInfo.RecordValueNullValue;

namespace TelviVel.RecordInfo.Experiment
{
    /// <summary>
    /// 记录导出实验的情况
    /// </summary>
    class ExportExperiment : DALVEVIK_AuditTrailLog<RecordKey, RecordValue>
    {
        public override string GetDescriptionString()
        {
            // Each branch hands Key1 then Key2 to its format. The order of arguments therefore has
            // to match the placeholders in each resource message.
            if (OperateID == EnumOperateID.Experiment_ExportExperiment)
            {
                return string.Format(Properties.Resources.STRING_MESSAGE_EXPORTEXPERIMENT, m_recordKey.Key1, m_recordKey.Key2);
            }
            else if (OperateID == EnumOperateID.Experiment_ExportCompensationExperiment)
            {
                return string.Format(Properties.Resources.STRING_MESSAGE_EXPORTCOMPENSATIONEXPERIMENT, m_recordKey.Key1, m_recordKey.Key2);
            }
            else if (OperateID == EnumOperateID.Experiment_ExportExperimentTemplate)
            {
                return string.Format(Properties.Resources.STRING_MESSAGE_EXPORTTEMPLATE, m_recordKey.Key1, m_recordKey.Key2);
            }
            // Any other OperateID yields an empty description. GetOperationString does the same,
            // so a new export kind must be added to both methods or one of its texts will be
            // blank.
            return string.Empty;
        }

        public override string GetOperationString()
        {
            if (OperateID == EnumOperateID.Experiment_ExportExperiment)
            {
                return Properties.Resources.STRING_OPERATION_EXPORTEXPERIMENT;
            }
            else if (OperateID == EnumOperateID.Experiment_ExportCompensationExperiment)
            {
                return Properties.Resources.STRING_OPERATION_EXPORTCOMPENSATIONEXPERIMENT;
            }
            else if (OperateID == EnumOperateID.Experiment_ExportExperimentTemplate)
            {
                return Properties.Resources.STRING_OPERATION_EXPORTTEMPLATE;
            }
            // Reached for an OperateID outside the three export IDs, matching the empty
            // description above.
            return string.Empty;
        }
    }
}
