/*
 * Builds the audit-trail texts for closing an experiment or a compensation experiment. The two key
 * strings fill the message, and OperateID selects which pair of resources is used. The constructor
 * marks every instance valid.
 */
using log4net;
using log4net.Config;
using TelviVel.RecordInfo;

namespace TelviVel.RecordInfo.Experiment
{
    class CloseExperiment: DALVEVIK_AuditTrailLog<RecordKeyDoubleString, RecordValueNullValue>
    {
        public CloseExperiment() : base()
        {
            // m_isValid is set to true at construction, so these records start out valid without
            // any further step.
            m_isValid = true;
        }

        public override string GetDescriptionString()
        {
            if (OperateID == EnumOperateID.Experiment_Close)
            {
                // Key1 and Key2 fill the first and second placeholders for both close variants.
                return string.Format(Properties.Resources.STRING_MESSAGE_CLOSEEXPERIMENT, m_recordKey.Key1, m_recordKey.Key2);
            }
            else if (OperateID == EnumOperateID.Experiment_CloseCompensation)
            {
                return string.Format(Properties.Resources.STRING_MESSAGE_CLOSECOMPENSATIONEXPERIMENT, m_recordKey.Key1, m_recordKey.Key2);
            }

            // Any OperateID other than the two close IDs gives an empty description and an empty
            // label.
            return string.Empty;
        }

        public override string GetOperationString()
        {
            if (OperateID == EnumOperateID.Experiment_Close)
            {
                return Properties.Resources.STRING_OPERATION_CLOSEEXPERIMENT;
            }
            else if (OperateID == EnumOperateID.Experiment_CloseCompensation)
            {
                return Properties.Resources.STRING_OPERATION_CLOSECOMPENSATIONEXPERIM;
            }

            return string.Empty;
        }
    }
}
