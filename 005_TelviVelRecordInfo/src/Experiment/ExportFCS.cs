/*
 * Builds the audit-trail description of an FCS export from a RecordKeyExportFCS key. First it
 * assembles a data-type text from the height and area flags and a file-version text. It then
 * chooses between a multiple-tube message, with all tube names joined by commas, and a single-tube
 * message. The constructor sets IsValid, so every instance starts valid.
 */
using System.Text;
using log4net;
using log4net.Config;
using TelviVel.RecordInfo;

namespace TelviVel.RecordInfo.Experiment
{
    class ExportFCS: DALVEVIK_AuditTrailLog<RecordKeyExportFCS, RecordValueNullValue>
    {
        public ExportFCS() : base()
        {
            // IsValid is set to true here, at construction, so a caller does not need to set it
            // afterwards.
            IsValid = true;
        }

        public override string GetDescriptionString()
        {
            string dataTye = string.Empty;
            // If only height is flagged, the text is STRING_HEIGHT, and if only area is flagged,
            // it is STRING_AREA. With both flags it is "height text, area text", and with neither
            // it stays empty.
            if (m_recordKey.ExportHeightData)
            {
                dataTye = Properties.Resources.STRING_HEIGHT;
            }

            if (m_recordKey.ExportAreaData)
            {
                dataTye = string.IsNullOrEmpty(dataTye) ? Properties.Resources.STRING_AREA : string.Format("{0}, {1}", dataTye, Properties.Resources.STRING_AREA);
            }

            string fileVersion = m_recordKey.FileVersion;
            // When OriginalData is set, the version is wrapped as "version (text)" using
            // STRING_MESSAGE_EXPORTFCSDATA.
            if (m_recordKey.OriginalData)
            {
                fileVersion = string.Format("{0} ({1})", fileVersion, Properties.Resources.STRING_MESSAGE_EXPORTFCSDATA);
            }

            // Tube names are joined with ", " and no trailing separator. For example, T1, T2 and
            // T3 give "T1, T2, T3". The separator is empty for the first name and set to ", "
            // after it.
            if (m_recordKey.IsMultipleExport)
            {
                StringBuilder sb = new StringBuilder();
                string seperateString = string.Empty;
                foreach(var tube in m_recordKey.TubeNames)
                {
                    sb.AppendFormat("{0}{1}", seperateString, tube);
                    seperateString = ", ";
                }

                return string.Format(Properties.Resources.STRING_MESSAGE_EXPORTFCSMULTIPLE, m_recordKey.Path, m_recordKey.Population, fileVersion, dataTye, sb);
            }
            else
            {
                // The single-export path reads only TubeNames[0], so it expects at least one tube
                // name in this case.
                return string.Format(Properties.Resources.STRING_MESSAGE_EXPORTFCS,
                                     m_recordKey.TubeNames[0],
                                     m_recordKey.Path,
                                     m_recordKey.Population,
                                     fileVersion,
                                     dataTye);
            }
        }

        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_EXPORTFCS;
        }
    }
}
