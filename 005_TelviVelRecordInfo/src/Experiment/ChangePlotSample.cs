/*
 * Builds the audit-trail texts for changing which samples a plot shows. Each old and new value is
 * a list of sample names. Each list is turned into one text: the no-sample resource when the list
 * is empty, the name itself when there is one, and otherwise a string built from the per-sample
 * format. Both texts then go into the plot-sample message with the plot details and the operate
 * mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using log4net;
using log4net.Config;
using TelviVel.RecordInfo;

namespace TelviVel.RecordInfo.Experiment
{
    class ChangePlotSample : DALVEVIK_AuditTrailLog<RecordKeyPlotInfo, RecordValueSingleValue<List<string>>>
    {
        public override string GetDescriptionString()
        {
            string operate = RecordInfoUtil.GetOperateModeString(m_recordKey.OperateMode);

            string oldStr = string.Empty;
            // An empty list is reported with STRING_TEXT_NOSAMPLE and not left blank. This needs
            // Value to be non-null, since Count is read directly.
            if (m_oldValue.Value.Count <= 0)
            {
                oldStr = Properties.Resources.STRING_TEXT_NOSAMPLE;
            }
            else if (m_oldValue.Value.Count == 1)
            {
                // A single sample is used as it stands, without passing through STRING_SAMPLE and
                // without trimming.
                oldStr = m_oldValue.Value[0];
            }
            else
            {
                // Each sample is formatted with STRING_SAMPLE, and the results are concatenated in
                // list order.
                foreach(string sample in m_oldValue.Value)
                {
                    oldStr += string.Format(Properties.Resources.STRING_SAMPLE, sample);
                }

                if (!string.IsNullOrEmpty(oldStr))
                {
                    // Leading and trailing whitespace is trimmed first, and then the last
                    // remaining character is removed from the joined text.
                    oldStr = oldStr.Trim();
                    oldStr = oldStr.Substring(0, oldStr.Length - 1);
                }
                else
                {
                    // If the formatted samples produce an empty string, the result falls back to
                    // the no-sample text.
                    oldStr = Properties.Resources.STRING_TEXT_NOSAMPLE;
                }
            }

            string newStr = string.Empty;
            // The new list follows exactly the same three cases as the old list above, so any
            // change there must be repeated here.
            if (m_newValue.Value.Count <= 0)
            {
                newStr = Properties.Resources.STRING_TEXT_NOSAMPLE;
            }
            else if (m_newValue.Value.Count == 1)
            {
                newStr = m_newValue.Value[0];
            }
            else
            {
                foreach (string sample in m_newValue.Value)
                {
                    newStr += string.Format(Properties.Resources.STRING_SAMPLE, sample);
                }

                if (!string.IsNullOrEmpty(newStr))
                {
                    newStr = newStr.Trim();
                    newStr = newStr.Substring(0, newStr.Length - 1);
                }
                else
                {
                    newStr = Properties.Resources.STRING_TEXT_NOSAMPLE;
                }
            }

            return string.Format(Properties.Resources.STRING_MESSAGE_CHANGEPLOTSAMPLE,
                                 RecordInfoUtil.GetPlotTypeName(m_recordKey.PlotType),
                                 m_recordKey.XAxisName,
                                 m_recordKey.YAxisName,
                                 oldStr,
                                 newStr,
                                 operate);
        }
    
        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_CHANGEPLOTSAMPLE;
        }
    }
}
