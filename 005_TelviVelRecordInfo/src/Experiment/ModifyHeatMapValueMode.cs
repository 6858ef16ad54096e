/*
 * Builds the audit-trail text for a change of a heat map's value mode, stored as a bool, in two
 * forms that share the message and operation resources. Both map the bools through
 * RecordInfoUtil.GetHeatMapValueModeString. The first is keyed by two strings. The second builds
 * its parameter label from a one-color flag and a zero-based index.
 */
#region NameSpace
#endregion

namespace TelviVel.RecordInfo.Experiment
{
    [CTG_AuditTrailAttribute(EnumOperateID.Experiment_HeatMap_ModifyValueMode)]
    internal class ModifyHeatMapValueMode :
        DALVEVIK_AuditTrailLog<RecordKeyDoubleString, RecordValueSingleValue<bool>>
    {
        #region Public Methods
        /// <summary>
        /// Get describe operate string(current language)
        /// </summary>
        public override string GetDescriptionString()
        {
            // The two key strings give the heat map and parameter positions, followed by the
            // mapped old and new mode names.
            return string.Format(Properties.Resources.STRING_MESSAGE_MODIFYHEATMAPVALUEMODE,
                m_recordKey.Key1, m_recordKey.Key2, RecordInfoUtil.GetHeatMapValueModeString(m_oldValue.Value), RecordInfoUtil.GetHeatMapValueModeString(m_newValue.Value));
        }

        /// <summary>
        /// get operate string(current language)
        /// </summary>
        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_MODIFYHEATMAPVALUEMODE;
        }
        #endregion
    }

    [CTG_AuditTrailAttribute(EnumOperateID.Experiment_HeatMap_ModifyValueMode2)]
    internal class ModifyHeatMapValueMode2 :
        DALVEVIK_AuditTrailLog<RecordKeyHeatMapParam, RecordValueSingleValue<bool>>
    {
        #region Public Methods
        /// <summary>
        /// Get describe operate string(current language)
        /// </summary>
        public override string GetDescriptionString()
        {
            // The built parameter label replaces the second key string, keeping the argument order
            // of the first class.
            return string.Format(Properties.Resources.STRING_MESSAGE_MODIFYHEATMAPVALUEMODE,
                m_recordKey.HeatMapName, GetParameterName(), RecordInfoUtil.GetHeatMapValueModeString(m_oldValue.Value), RecordInfoUtil.GetHeatMapValueModeString(m_newValue.Value));
        }

        /// <summary>
        /// get operate string(current language)
        /// </summary>
        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_MODIFYHEATMAPVALUEMODE;
        }
        #endregion

        #region private Methods
        /// <summary>
        /// 获取参数名字
        /// </summary>
        private string GetParameterName()
        {
            // A one-color heat map has a single mode for all parameters, so the label is the
            // all-parameters text.
            if (m_recordKey.OneColorMode)
            {
                return Properties.Resources.STRING_HEATMAP_ALLPARAMETERS;
            }

            // Index is shifted by one for display, e.g. ParameterIndex 1 prints as parameter 2.
            return string.Format(Properties.Resources.STRING_HEATMAP_PARAMETER, m_recordKey.ParameterIndex + 1);
        }
        #endregion
    }
}
