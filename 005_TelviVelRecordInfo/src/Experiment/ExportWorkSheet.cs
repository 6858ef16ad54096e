/*
 * Builds the audit-trail texts for exporting a worksheet. The description begins with a header
 * chosen by the Merged flag and by whether any tube names exist. It then adds the comma-joined
 * tube names on a new line when there are any, and always ends with a comment line. The
 * constructor marks the record valid.
 */
using log4net;
using log4net.Config;
using TelviVel.RecordInfo;
using CTG_Entities;

namespace TelviVel.RecordInfo.Experiment
{
    class ExportWorkSheet: DALVEVIK_AuditTrailLog<RecordKeyWorksheetPrintExport, RecordValueNullValue>
    {
        public ExportWorkSheet():base()
        {
            // m_isValid starts as true for every instance created through this constructor.
            m_isValid = true;
        }

        public override string GetDescriptionString()
        {
            string description;
            // With tubes present, Merged picks the merged header or the has-tubes header. Both are
            // filled with the operate-mode text.
            if (m_recordKey.TubeNameList.Count > 0)
            {
                description = string.Format(m_recordKey.Merged? Properties.Resources.STRING_MESSAGE_EXPORTWORKSHEET_MERGED : Properties.Resources.STRING_MESSAGE_EXPORTWORKSHEET_HASTUBES, RecordInfoUtil.GetOperateModeString(m_recordKey.OperateMode));

                string tubeStr = string.Empty;
                // The names are joined with ", " between entries only. For example, ["T1", "T2"]
                // gives "T1, T2".
                for (int i = 0; i < m_recordKey.TubeNameList.Count; i++)
                {
                    string tubeName = m_recordKey.TubeNameList[i];
                    if (i != 0)
                    {
                        tubeStr = string.Format("{0}, ", tubeStr);
                    }

                    tubeStr = string.Format("{0}{1}", tubeStr, tubeName);
                }

                description = string.Format("{0}\r\n{1}", description, tubeStr);
            }
            else
            {
                // With an empty tube list, the no-tubes header is used and no tube line is added.
                description = string.Format(Properties.Resources.STRING_MESSAGE_EXPORTWORKSHEET_NOTUBES, RecordInfoUtil.GetOperateModeString(m_recordKey.OperateMode));
            }

            // The comment line is appended in every case, as the comment label followed directly
            // by m_recordKey.Comment, even when the comment is empty.
            description = string.Format("{0}\r\n{1}{2}", description, Properties.Resources.STRING_LABEL_COMMENT, m_recordKey.Comment);

            return description;
        }

        public override string GetOperationString()
        {
            // Merged affects the operation label here as well as the header, so the two always
            // agree.
            if (m_recordKey.Merged)
            {
                return Properties.Resources.STRING_OPERATION_EXPORTWORKSHEET_MERGED;
            }
            else
            {
                return string.Format(Properties.Resources.STRING_OPERATION_EXPORTWORKSHEET);

            }
        }
    }
}
