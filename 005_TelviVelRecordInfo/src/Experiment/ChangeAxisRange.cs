/*
 * Builds the audit-trail texts for changing the minimum and maximum of a plot axis. Each old or
 * new value is a pair of floats. Both numbers are formatted to one decimal place and inserted into
 * STRING_AXISRANGE, and the resulting range texts then go into the X or Y message that OperateID
 * selects. Unknown IDs produce empty strings.
 */
using log4net;
using log4net.Config;
using TelviVel.RecordInfo;

namespace TelviVel.RecordInfo.Experiment
{
    class ChangeAxisRange : DALVEVIK_AuditTrailLog<RecordKeyPlotInfo, RecordValueDoubleValue<float, float>>
    {
        public override string GetDescriptionString()
        {
            // "f1" rounds to one decimal and uses the current culture's number format. For
            // example, Value1 = 12.34f and Value2 = 1000f give "12.3" and "1000.0" as the two
            // range arguments.
            string oldStr = string.Format(Properties.Resources.STRING_AXISRANGE, m_oldValue.Value1.ToString("f1"), m_oldValue.Value2.ToString("f1"));
            string newStr = string.Format(Properties.Resources.STRING_AXISRANGE, m_newValue.Value1.ToString("f1"), m_newValue.Value2.ToString("f1")); 
            // The X and Y branches pass identical arguments: plot type, X name, Y name, old range
            // text, new range text and operate mode.
            if (OperateID == EnumOperateID.Experiment_Plot_ChangeXAxisRange)
            {
                return string.Format(Properties.Resources.STRING_MESSAGE_CHANGEXAXISRANGE,
                                     RecordInfoUtil.GetPlotTypeName(m_recordKey.PlotType),
                                     m_recordKey.XAxisName,
                                     m_recordKey.YAxisName,
                                     oldStr,
                                     newStr,
                                     RecordInfoUtil.GetOperateModeString(m_recordKey.OperateMode));
            }
            else if (OperateID == EnumOperateID.Experiment_Plot_ChangeYAxisRange)
            {
                return string.Format(Properties.Resources.STRING_MESSAGE_CHANGEYAXISRANGE,
                                     RecordInfoUtil.GetPlotTypeName(m_recordKey.PlotType),
                                     m_recordKey.XAxisName,
                                     m_recordKey.YAxisName,
                                     oldStr,
                                     newStr,
                                     RecordInfoUtil.GetOperateModeString(m_recordKey.OperateMode));
            }

            // Returned for any OperateID other than the two axis-range IDs.
            return string.Empty;
        }

        public override string GetOperationString()
        {
            if (OperateID == EnumOperateID.Experiment_Plot_ChangeXAxisRange)
            {
                return Properties.Resources.STRING_OPERATION_CHANGEXAXISRANGE;
            }
            else if (OperateID == EnumOperateID.Experiment_Plot_ChangeYAxisRange)
            {
                return Properties.Resources.STRING_OPERATION_CHANGEYAXISRANGE;
            }

            return string.Empty;
        }
    }
}
