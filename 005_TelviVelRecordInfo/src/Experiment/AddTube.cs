/*
 * Builds audit-trail texts for adding a tube. The description places the key's single string into
 * the message resource, and the operation name is a fixed resource.
 */
using log4net;
using log4net.Config;
using TelviVel.RecordInfo;

namespace TelviVel.RecordInfo.Experiment
{
    class AddTube: DALVEVIK_AuditTrailLog<RecordKeySingleString, RecordValueNullValue>
    {
        public override string GetDescriptionString()
        {
            return string.Format(Properties.Resources.STRING_MESSAGE_ADDTUBE, m_recordKey.Key);
        }

        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_ADDTUBE;
        }
    }
}
