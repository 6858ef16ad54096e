/*
 * Builds the audit-trail texts for deleting a heat map. The key's single string fills the
 * description, and the operation is a fixed resource.
 */
using log4net;
using log4net.Config;

namespace TelviVel.RecordInfo.Experiment
{
    class DeleteHeatMap: DALVEVIK_AuditTrailLog<RecordKeySingleString, RecordValueNullValue>
    {
        public override string GetDescriptionString()
        {
            return string.Format(Properties.Resources.STRING_MESSAGE_DELETEHEATMAP, m_recordKey.Key);
        }

        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_DELETEHEATMAP;
        }
    }
}
