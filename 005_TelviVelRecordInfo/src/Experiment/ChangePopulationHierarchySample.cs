/*
 * Builds the audit-trail texts for changing the sample linked to a population hierarchy. The key
 * gives only the operate mode. The old and new values are single strings that go into the message
 * together with the mode text.
 */
using log4net;
using log4net.Config;

namespace TelviVel.RecordInfo.Experiment
{
    class ChangePopulationHierarchySample : DALVEVIK_AuditTrailLog<RecordKeyNull, RecordValueSingleValue<string>>
    {
        public override string GetDescriptionString()
        {
            string operate = RecordInfoUtil.GetOperateModeString(m_recordKey.OperateMode);

            string oldValue = m_oldValue.Value;
            // A null or empty sample name is shown as STRING_TEXT_NOSAMPLE, so the message never
            // has a blank slot. The new value below is handled the same way.
            if (string.IsNullOrEmpty(oldValue))
            {
                oldValue = Properties.Resources.STRING_TEXT_NOSAMPLE;
            }

            string newValue = m_newValue.Value;
            if (string.IsNullOrEmpty(newValue))
            {
                newValue = Properties.Resources.STRING_TEXT_NOSAMPLE;
            }

            return string.Format(Properties.Resources.STRING_MESSAGE_CHANGPOPULATIONHIERARCHYESAMPLE, oldValue, newValue, operate);
        }

        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_CHANGEPOPULATIONHIERARCHYSAMPLE;
        }
    }
}
