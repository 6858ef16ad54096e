/*
 * Builds the audit-trail texts for importing a file. Only Key1 of the two-string key goes into the
 * message, and the operation name is a fixed resource.
 */
using log4net;
using log4net.Config;
using TelviVel.RecordInfo;

namespace TelviVel.RecordInfo.Experiment
{
    class ImportFile: DALVEVIK_AuditTrailLog<RecordKeyDoubleString, RecordValueNullValue>
    {
        public override string GetDescriptionString()
        {
            return string.Format(Properties.Resources.STRING_MESSAGE_IMPORTFILE, m_recordKey.Key1);
        }

        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_IMPORTFILE;
        }
    }
}
