/*
 * Builds the audit-trail texts for adding a plot from a RecordKeyPlotInfo key, with no old or new
 * value recorded.
 */
using log4net;
using log4net.Config;
using TelviVel.RecordInfo;

namespace TelviVel.RecordInfo.Experiment
{
    class AddPlot: DALVEVIK_AuditTrailLog<RecordKeyPlotInfo, RecordValueNullValue>
    {
        public override string GetDescriptionString()
        {
            // The arguments go in this order: plot type name, X axis name, Y axis name, then
            // operate-mode text. The placeholders in STRING_MESSAGE_ADDPLOT must follow that
            // order.
            return string.Format(Properties.Resources.STRING_MESSAGE_ADDPLOT,
                                 RecordInfoUtil.GetPlotTypeName(m_recordKey.PlotType),
                                 m_recordKey.XAxisName,
                                 m_recordKey.YAxisName,
                                 RecordInfoUtil.GetOperateModeString(m_recordKey.OperateMode));
        }

        public override string GetOperationString()
        {
            // The operation label names the plot type only, so plots of the same type get the same
            // label.
            return string.Format(Properties.Resources.STRING_OPERATION_ADDPLOT, RecordInfoUtil.GetPlotTypeName(m_recordKey.PlotType));
        }
    }  
}
