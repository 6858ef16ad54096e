/*
 * Builds the audit-trail texts for exporting a heat map to a file. Key1 and Key2 fill the message
 * placeholders in that order, and the operation is a fixed resource.
 */
using log4net;
using log4net.Config;

namespace TelviVel.RecordInfo.Experiment
{
    class ExportHeatMaptoFile: DALVEVIK_AuditTrailLog<RecordKeyDoubleString, RecordValueNullValue>
    {
        public override string GetDescriptionString()
        {
            return string.Format(Properties.Resources.STRING_MESSAGE_EXPORTHEATMAPTOFILE, m_recordKey.Key1, m_recordKey.Key2);
        }

        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_EXPORTHEATMAPTOFILE;
        }
    }
}
