/*
 * Builds the audit-trail texts for copying a heat map to the clipboard. The key's single string
 * fills the description, and the operation name is a fixed resource.
 */
using log4net;
using log4net.Config;

namespace TelviVel.RecordInfo.Experiment
{
    class ExportHeatMaptoClipboard: DALVEVIK_AuditTrailLog<RecordKeySingleString, RecordValueNullValue>
    {
        public override string GetDescriptionString()
        {
            return string.Format(Properties.Resources.STRING_MESSAGE_EXPORTHEATMAPTOCLIPBOARD, m_recordKey.Key);
        }

        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_EXPORTHEATMAPTOCLIPBOARD;
        }
    }
}
