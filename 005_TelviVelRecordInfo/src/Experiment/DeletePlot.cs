/*
 * Builds the audit-trail texts for deleting a plot. The description uses the plot type, the X and
 * Y axis names and the operate mode, and the operation label uses only the plot type name.
 */
using log4net;
using log4net.Config;
using TelviVel.RecordInfo;

namespace TelviVel.RecordInfo.Experiment
{
    class DeletePlot : DALVEVIK_AuditTrailLog<RecordKeyPlotInfo, RecordValueNullValue>
    {
        public override string GetDescriptionString()
        {
            return string.Format(Properties.Resources.STRING_MESSAGE_DELETEPLOT,
                                 RecordInfoUtil.GetPlotTypeName(m_recordKey.PlotType),
                                 m_recordKey.XAxisName,
                                 m_recordKey.YAxisName,
                                 RecordInfoUtil.GetOperateModeString(m_recordKey.OperateMode));
        }

        public override string GetOperationString()
        {
            // Only the plot type goes into the label, so the axis details appear only in the
            // description.
            return string.Format(Properties.Resources.STRING_OPERATION_DELETEPLOT, RecordInfoUtil.GetPlotTypeName(m_recordKey.PlotType));
        }
    }
}
