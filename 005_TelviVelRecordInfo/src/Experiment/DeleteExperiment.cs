/*
 * Builds the audit-trail texts for deleting an experiment, a compensation experiment or a
 * template. OperateID selects one of three message and operation resources. The two key strings
 * always fill the message in the order Key1, Key2. IDs outside these three give empty strings.
 */
using log4net;
using log4net.Config;
using TelviVel.RecordInfo;

namespace TelviVel.RecordInfo.Experiment
{
    class DeleteExperiment: DALVEVIK_AuditTrailLog<RecordKeyDoubleString, RecordValueNullValue>
    {
        public override string GetDescriptionString()
        {
            // The same three IDs are checked in the same order in GetOperationString, which keeps
            // each label paired with its description.
            if (OperateID == EnumOperateID.Experiment_Delete)
            {
                return string.Format(Properties.Resources.STRING_MESSAGE_DELETEEXPERIMENT, m_recordKey.Key1, m_recordKey.Key2);
            }
            else if (OperateID == EnumOperateID.Experiment_DeleteCompensation)
            {
                return string.Format(Properties.Resources.STRING_MESSAGE_DELETECOMPENSATIONEXPERIMENT, m_recordKey.Key1, m_recordKey.Key2);
            }
            else if (OperateID == EnumOperateID.Experiment_DeleteTemplate)
            {
                return string.Format(Properties.Resources.STRING_MESSAGE_DELETETEMPLATE, m_recordKey.Key1, m_recordKey.Key2);
            }

            // Returned when OperateID is none of the three delete IDs.
            return string.Empty;

        }

        public override string GetOperationString()
        {
            if (OperateID == EnumOperateID.Experiment_Delete)
            {
                return Properties.Resources.STRING_OPERATION_DELETEEXPERIMENT;
            }
            else if (OperateID == EnumOperateID.Experiment_DeleteCompensation)
            {
                return Properties.Resources.STRING_OPERATION_DELETECOMPENSATIONEXPERIMENT;
            }
            else if (OperateID == EnumOperateID.Experiment_DeleteTemplate)
            {
                return Properties.Resources.STRING_OPERATION_DELETETEMPLATE;
            }

            return string.Empty;
        }
    }
}
