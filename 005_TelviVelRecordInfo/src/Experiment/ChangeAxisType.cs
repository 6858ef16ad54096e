/*
 * Builds the audit-trail texts for switching a plot axis type. The old and new values are single
 * bools, which RecordInfoUtil.GetAsixTypeString turns into display text. OperateID then picks the
 * X-axis or Y-axis message and operation label. Any other ID yields empty strings from both
 * methods.
 */
using log4net;
using log4net.Config;
using TelviVel.RecordInfo;

namespace TelviVel.RecordInfo.Experiment
{
    class ChangeAxisType : DALVEVIK_AuditTrailLog<RecordKeyPlotInfo, RecordValueSingleValue<bool>>
    {
        public override string GetDescriptionString()
        {
            // Both type texts are computed up front, before the axis branch, and are shared by the
            // X and Y messages.
            string oldStr = RecordInfoUtil.GetAsixTypeString(m_oldValue.Value);
            string newStr = RecordInfoUtil.GetAsixTypeString(m_newValue.Value);
            // Argument order for either axis: plot type name, X axis name, Y axis name, old type
            // text, new type text, operate-mode text.
            if (OperateID == EnumOperateID.Experiment_Plot_ChangeXAxisType)
            {
                return string.Format(Properties.Resources.STRING_MESSAGE_CHANGEXAXISTYPE,
                                     RecordInfoUtil.GetPlotTypeName(m_recordKey.PlotType),
                                     m_recordKey.XAxisName,
                                     m_recordKey.YAxisName,
                                     oldStr,
                                     newStr,
                                     RecordInfoUtil.GetOperateModeString(m_recordKey.OperateMode));
            }
            else if (OperateID == EnumOperateID.Experiment_Plot_ChangeYAxisType)
            {
                return string.Format(Properties.Resources.STRING_MESSAGE_CHANGEYAXISTYPE,
                                     RecordInfoUtil.GetPlotTypeName(m_recordKey.PlotType),
                                     m_recordKey.XAxisName,
                                     m_recordKey.YAxisName,
                                     oldStr,
                                     newStr,
                                     RecordInfoUtil.GetOperateModeString(m_recordKey.OperateMode));
            }

            // An empty description results when OperateID matches neither axis-type ID.
            return string.Empty;
        }

        public override string GetOperationString()
        {
            if (OperateID == EnumOperateID.Experiment_Plot_ChangeXAxisType)
            {
                return Properties.Resources.STRING_OPERATION_CHANGEXAXISTYPE;
            }
            else if (OperateID == EnumOperateID.Experiment_Plot_ChangeYAxisType)
            {
                return Properties.Resources.STRING_OPERATION_CHANGEYAXISTYPE;
            }

            return string.Empty;
        }
    }
}
