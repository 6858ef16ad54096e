/*
 * Builds the audit-trail texts for fixing, or cancelling the fix of, a plot axis to its sample.
 * The description depends only on the new bool value, which GetFixString combines with OperateID
 * to pick one of four messages: fix X, cancel X, fix Y or cancel Y. Each message takes the plot
 * type, the X and Y axis names and the operate mode. GetOperationString picks the X or Y label
 * with the same ID test. Other IDs give empty strings.
 */
using log4net;
using log4net.Config;
using TelviVel.RecordInfo;

namespace TelviVel.RecordInfo.Experiment
{
    class FixAxisWithSample : DALVEVIK_AuditTrailLog<RecordKeyPlotInfo, RecordValueSingleValue<bool>>
    {
        public override string GetDescriptionString()
        {
            // The old value is not consulted. For example, a new value of false under
            // Experiment_Plot_XAxisFix gives the cancel-fix X message.
            return GetFixString(m_newValue.Value);
        }

        public override string GetOperationString()
        {
            if (OperateID == EnumOperateID.Experiment_Plot_XAxisFix)
            {
                return Properties.Resources.STRING_OPERATION_FIXXAXISWITHSAMPLE;
            }
            else if (OperateID == EnumOperateID.Experiment_Plot_YAxisFix)
            {
                return Properties.Resources.STRING_OPERATION_FIXYAXISWITHSAMPLE;
            }

            return string.Empty;
        }

        /// <summary>
        /// The outer branch selects the axis from OperateID, and the inner branch selects fix when
        /// the flag is true or cancel when it is false. All four messages use the same argument
        /// order.
        /// </summary>
        private string GetFixString(bool fix)
        {
            if (OperateID == EnumOperateID.Experiment_Plot_XAxisFix)
            {
                if (fix)
                {
                    return string.Format(Properties.Resources.STRING_MESSAGE_FIXXAXISWITHSAMPLE,
                                         RecordInfoUtil.GetPlotTypeName(m_recordKey.PlotType),
                                         m_recordKey.XAxisName,
                                         m_recordKey.YAxisName,
                                         RecordInfoUtil.GetOperateModeString(m_recordKey.OperateMode));
                }
                else
                {
                    return string.Format(Properties.Resources.STRING_MESSAGE_CANCELFIXXAXISWITHSAMPLE,
                                         RecordInfoUtil.GetPlotTypeName(m_recordKey.PlotType),
                                         m_recordKey.XAxisName,
                                         m_recordKey.YAxisName,
                                         RecordInfoUtil.GetOperateModeString(m_recordKey.OperateMode));
                }
            }
            else if (OperateID == EnumOperateID.Experiment_Plot_YAxisFix)
            {
                if (fix)
                {
                    return string.Format(Properties.Resources.STRING_MESSAGE_FIXYAXISWITHSAMPLE,
                                         RecordInfoUtil.GetPlotTypeName(m_recordKey.PlotType),
                                         m_recordKey.XAxisName,
                                         m_recordKey.YAxisName,
                                         RecordInfoUtil.GetOperateModeString(m_recordKey.OperateMode));
                }
                else
                {
                    return string.Format(Properties.Resources.STRING_MESSAGE_CANCELFIXYAXISWITHSAMPLE, 
                                         RecordInfoUtil.GetPlotTypeName(m_recordKey.PlotType),
                                         m_recordKey.XAxisName,
                                         m_recordKey.YAxisName,
                                         RecordInfoUtil.GetOperateModeString(m_recordKey.OperateMode));
                }
            }

            // This is reached only when OperateID is neither the X nor the Y fix ID. The flag is
            // then ignored.
            return string.Empty;
        }
    }   
}
