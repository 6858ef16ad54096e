/*
 * Builds the audit-trail texts for a change of axis alpha on a plot. The key supplies the plot
 * type, axis names and operate mode. The old and new values each carry a bool and a double, which
 * RecordInfoUtil.GetAsixAlphaString turns into text. OperateID decides whether the record is
 * reported as an X-axis or a Y-axis change, and both methods test it the same way.
 */
using log4net;
using log4net.Config;
using TelviVel.RecordInfo;

namespace TelviVel.RecordInfo.Experiment
{
    class ChangeAxisAlpha : DALVEVIK_AuditTrailLog<RecordKeyPlotInfo, RecordValueDoubleValue<bool, double>>
    {
        public override string GetDescriptionString()
        {
            // Both texts are built before OperateID is checked, so this happens even when neither
            // axis case applies.
            string oldStr = RecordInfoUtil.GetAsixAlphaString(m_oldValue.Value1, m_oldValue.Value2);
            string newStr = RecordInfoUtil.GetAsixAlphaString(m_newValue.Value1, m_newValue.Value2);
            // The X and Y messages take the same six arguments in the same order: plot type, X
            // name, Y name, old text, new text, operate mode.
            if (OperateID == EnumOperateID.Experiment_Plot_ChangeXAxisAlpha)
            {
                return string.Format(Properties.Resources.STRING_MESSAGE_CHANGEXAXISALPHA,
                                     RecordInfoUtil.GetPlotTypeName(m_recordKey.PlotType),
                                     m_recordKey.XAxisName,
                                     m_recordKey.YAxisName,
                                     oldStr,
                                     newStr,
                                     RecordInfoUtil.GetOperateModeString(m_recordKey.OperateMode));
            }
            else if (OperateID == EnumOperateID.Experiment_Plot_ChangeYAxisAlpha)
            {
                return string.Format(Properties.Resources.STRING_MESSAGE_CHANGEYAXISALPHA,
                                     RecordInfoUtil.GetPlotTypeName(m_recordKey.PlotType),
                                     m_recordKey.XAxisName,
                                     m_recordKey.YAxisName,
                                     oldStr,
                                     newStr,
                                     RecordInfoUtil.GetOperateModeString(m_recordKey.OperateMode));
            }

            // Any other OperateID gives an empty description, and GetOperationString below gives
            // an empty label for the same case.
            return string.Empty;
        }

        public override string GetOperationString()
        {
            if (OperateID == EnumOperateID.Experiment_Plot_ChangeXAxisAlpha)
            {
                return Properties.Resources.STRING_OPERATION_CHANGEXAXISALPHA;
            }
            else if (OperateID == EnumOperateID.Experiment_Plot_ChangeYAxisAlpha)
            {
                return Properties.Resources.STRING_OPERATION_CHANGEYAXISALPHA;
            }

            return string.Empty;
        }
    }
}
