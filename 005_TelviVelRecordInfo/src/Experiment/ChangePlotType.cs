/*
 * Records switching a plot from one type to another. The key's PlotType names the plot being
 * changed. The old and new integer values go through the same plot type name lookup to show the
 * types before and after.
 */
using TelviVel.Properties;
using BeldeVel;

namespace TelviVel.RecordInfo.Experiment
{
    /// <summary>
    /// 修改图类型记录
    /// </summary>
    internal class ChangePlotType : DALVEVIK_AuditTrailLog<RecordKeyPlotInfo, RecordValueSingleValue<int>>
    {
        /// <summary>
        /// 获取操作描述字符串
        /// </summary>
        /// <returns></returns>
        public override string GetDescriptionString()
        {
            // The operate mode comes last here, at {5}, after {0} current type, {1} and {2} axes,
            // and {3} old and {4} new types.
            return string.Format(Resources.STRING_MESSAGE_CHANGEPLOTTYPE, 
                RecordInfoUtil.GetPlotTypeName(m_recordKey.PlotType),
                m_recordKey.XAxisName, m_recordKey.YAxisName,
                RecordInfoUtil.GetPlotTypeName(m_oldValue.Value),
                RecordInfoUtil.GetPlotTypeName(m_newValue.Value),
                RecordInfoUtil.GetOperateModeString(m_recordKey.OperateMode)
                );
        }

        /// <summary>
        /// 获取操作类型
        /// </summary>
        /// <returns></returns>
        public override string GetOperationString()
        {
            return Resources.STRING_OPERATION_CHANGEPLOTTYPE;
        }
    }
}
