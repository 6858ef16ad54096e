/*
 * Builds the audit-trail texts for importing an FCS file, either into a tube or as a plain import.
 * OperateID selects the resource pair, and Key1 and Key2 fill the message in that order.
 */
using log4net;
using log4net.Config;
using TelviVel.RecordInfo;

namespace TelviVel.RecordInfo.Experiment
{
    class ImportFCSFile : DALVEVIK_AuditTrailLog<RecordKeyDoubleString, RecordValueNullValue>
    {
        public override string GetDescriptionString()
        {
            // The import-to-tube ID is checked first. Both branches pass the same two key strings
            // and differ only in the resource used.
            if (OperateID == EnumOperateID.Experiment_Tube_ImportFCSToTube)
            {
                return string.Format(Properties.Resources.STRING_MESSAGE_IMPORTFCSFILETOTUBE, m_recordKey.Key1, m_recordKey.Key2);
            }
            else if (OperateID == EnumOperateID.Experiment_Tube_ImportFCS)
            {
                return string.Format(Properties.Resources.STRING_MESSAGE_IMPORTFCSFILE, m_recordKey.Key1, m_recordKey.Key2);
            }

            // An empty description and an empty label result for any other OperateID.
            return string.Empty;
        }

        public override string GetOperationString()
        {
            if (OperateID == EnumOperateID.Experiment_Tube_ImportFCSToTube)
            {
                return Properties.Resources.STRING_OPERATION_IMPORTFCSFILETOTUBE;
            }
            else if (OperateID == EnumOperateID.Experiment_Tube_ImportFCS)
            {
                return Properties.Resources.STRING_OPERATION_IMPORTFCSFILE;
            }

            return string.Empty;
        }
    }
}
