/*
 * Records a worksheet item being moved or resized. The kind of item in the key picks one of three
 * messages: plot, population hierarchy or statistics view. Each message carries the operate mode
 * and the old and new rectangles as X, Y, Width and Height. Only the plot message also names the
 * plot type and axes. Any other kind raises ArgumentOutOfRangeException, and the operation label
 * is the same for every kind.
 */
using TelviVel.Properties;
using BeldeVel;
using System;

namespace TelviVel.RecordInfo.Experiment
{
    /// <summary>
    /// ChangeWorksheetItemBounds
    /// </summary>
    internal class ChangeWorksheetItemBounds : DALVEVIK_AuditTrailLog<RecordKeyChangeItemBounds, RecordValueSingleValue<global::System.Drawing.Rectangle>>
    {
        /// <summary>
        /// 获取操作描述字符串
        /// </summary>
        /// <returns></returns>
        public override string GetDescriptionString()
        {
            string strOperateMode = RecordInfoUtil.GetOperateModeString(m_recordKey.OperateMode);
            // A new WorksheetItemType needs its own case here, or describing it reaches the
            // default and throws.
            switch (m_recordKey.Type)
            {
                case RecordKeyChangeItemBounds.WorksheetItemType.Plot:
                    // In the plot case, {0} is the type, {1} and {2} are the axes, {3} is the
                    // mode, {4} to {7} are the old X, Y, Width and Height, and {8} to {11} are the
                    // new ones.
                    return string.Format(Resources.STRING_MESSAGE_CHANGEITEMBOUNDS_PLOT,
                    RecordInfoUtil.GetPlotTypeName(m_recordKey.PlotType),
                    m_recordKey.XAxisName,m_recordKey.YAxisName,
                    strOperateMode,
                    m_oldValue.Value.X,m_oldValue.Value.Y,m_oldValue.Value.Width,m_oldValue.Value.Height,
                    m_newValue.Value.X,m_newValue.Value.Y,m_newValue.Value.Width,m_newValue.Value.Height);
                case RecordKeyChangeItemBounds.WorksheetItemType.PopulationHierarchy:
                    // Without plot fields the mode moves to {0}, the old rectangle to {1} to {4}
                    // and the new one to {5} to {8}. For example, a move from (10,20,300,200) to
                    // (40,20,300,200) passes 10, 20, 300, 200 and then 40, 20, 300, 200.
                    return string.Format(Resources.STRING_MESSAGE_CHANGEITEMBOUNDS_POPULATIONHIERARCHY,
                    strOperateMode,
                    m_oldValue.Value.X,m_oldValue.Value.Y,m_oldValue.Value.Width,m_oldValue.Value.Height,
                    m_newValue.Value.X,m_newValue.Value.Y,m_newValue.Value.Width,m_newValue.Value.Height);
                case RecordKeyChangeItemBounds.WorksheetItemType.StatistcsView:
                    // This uses the same argument layout as the population hierarchy case, with
                    // only the resource string differing.
                    return string.Format(Resources.STRING_MESSAGE_CHANGEITEMBOUNDS_STATISTICSVIEW, 
                    strOperateMode,
                    m_oldValue.Value.X, m_oldValue.Value.Y, m_oldValue.Value.Width, m_oldValue.Value.Height,
                    m_newValue.Value.X, m_newValue.Value.Y, m_newValue.Value.Width, m_newValue.Value.Height);
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// 获取操作类型
        /// </summary>
        /// <returns></returns>
        public override string GetOperationString()
        {
            return Resources.STRING_OPERATION_CHANGEITEMBOUNDS;
        }
    }
}
