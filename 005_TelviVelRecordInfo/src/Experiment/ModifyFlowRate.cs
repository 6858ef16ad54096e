/*
 * Builds the audit-trail texts for a flow-rate change. The description shows a name taken from the
 * key, followed by the old and new values as strings. The operation name is a fixed resource.
 */
using TelviVel.RecordInfo;

namespace TelviVel.RecordInfo.Experiment
{
    class ModifyFlowRate: DALVEVIK_AuditTrailLog<RecordKeySingleString, RecordValueSingleValue<string>>
    {
        public override string GetDescriptionString()
        {
            string mixerName = m_recordKey.Key;
            // An empty key is shown as STRING_MESSAGE_SYSTEM in place of the name. This comparison
            // is exact, so a null key does not match it.
            if(m_recordKey.Key == string.Empty)
            {
                mixerName = Properties.Resources.STRING_MESSAGE_SYSTEM;
            }

            return string.Format(Properties.Resources.STRING_MESSAGE_MODIFYFLOWRATE,
                                 mixerName,
                                 m_oldValue.Value,
                                 m_newValue.Value);
        }

        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_MODIFYFLOWRATE;
        }
    }
}
