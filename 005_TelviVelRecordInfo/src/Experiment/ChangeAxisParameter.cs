/*
 * Builds the audit-trail texts for changing the parameter shown on a plot axis. The old and new
 * values are single strings, and they go into the message unchanged. OperateID chooses between the
 * X-axis and Y-axis resources in both methods. Any other ID gives empty strings.
 */
using log4net;
using log4net.Config;
using TelviVel.RecordInfo;

namespace TelviVel.RecordInfo.Experiment
{
    class ChangeAxisParameter : DALVEVIK_AuditTrailLog<RecordKeyPlotInfo, RecordValueSingleValue<string>>
    {
        public override string GetDescriptionString()
        {
            // Both branches pass the plot type name, X and Y axis names, old value, new value and
            // operate-mode text in this order. Only the resource differs between them.
            if (OperateID == EnumOperateID.Experiment_Plot_ChangeXAxisParameter)
            {
                return string.Format(Properties.Resources.STRING_MESSAGE_CHANGEXAXISPARAMETER,
                                     RecordInfoUtil.GetPlotTypeName(m_recordKey.PlotType),
                                     m_recordKey.XAxisName,
                                     m_recordKey.YAxisName,
                                     m_oldValue.Value,
                                     m_newValue.Value,
                                     RecordInfoUtil.GetOperateModeString(m_recordKey.OperateMode));
            }
            else if (OperateID == EnumOperateID.Experiment_Plot_ChangeYAxisParameter)
            {
                return string.Format(Properties.Resources.STRING_MESSAGE_CHANGEYAXISPARAMETER,
                                     RecordInfoUtil.GetPlotTypeName(m_recordKey.PlotType),
                                     m_recordKey.XAxisName,
                                     m_recordKey.YAxisName,
                                     m_oldValue.Value,
                                     m_newValue.Value,
                                     RecordInfoUtil.GetOperateModeString(m_recordKey.OperateMode));
            }

            // An empty string is returned when OperateID is neither of the two axis-parameter IDs.
            return string.Empty;
        }

        public override string GetOperationString()
        {
            // These branches must test the same IDs as GetDescriptionString so that the label and
            // the description name the same axis.
            if (OperateID == EnumOperateID.Experiment_Plot_ChangeXAxisParameter)
            {
                return Properties.Resources.STRING_OPERATION_CHANGEXAXISPARAMETER;
            }
            else if (OperateID == EnumOperateID.Experiment_Plot_ChangeYAxisParameter)
            {
                return Properties.Resources.STRING_OPERATION_CHANGEYAXISPARAMETER;
            }

            return string.Empty;
        }
    }
}
