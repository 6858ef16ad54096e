/*
 * Builds the audit-trail text for a change to a heat map's color bands, in two forms sharing one
 * message and operation resource. The stored old and new values are integers inserted as plain
 * numbers. The first form is keyed by two strings; the second derives its parameter label from the
 * key's one-color flag and zero-based parameter index.
 */
#region NameSpace
#endregion

namespace TelviVel.RecordInfo.Experiment
{
    [CTG_AuditTrailAttribute(EnumOperateID.Experiment_HeatMap_ModifyColorBands)]
    internal class ModifyHeatMapColorBands :
        DALVEVIK_AuditTrailLog<RecordKeyDoubleString, RecordValueSingleValue<int>>
    {
        #region Public Methods
        /// <summary>
        /// Get describe operate string(current language)
        /// </summary>
        public override string GetDescriptionString()
        {
            // The two key strings and the old and new integers fill the template's four slots in
            // order.
            return string.Format(Properties.Resources.STRING_MESSAGE_MODIFYHEATMAPCOLORBANDS,
                m_recordKey.Key1, m_recordKey.Key2, m_oldValue.Value, m_newValue.Value);
        }

        /// <summary>
        /// get operate string(current language)
        /// </summary>
        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_MODIFYHEATMAPCOLORBANDS;
        }
        #endregion
    }

    [CTG_AuditTrailAttribute(EnumOperateID.Experiment_HeatMap_ModifyColorBands2)]
    internal class ModifyHeatMapColorBands2 :
        DALVEVIK_AuditTrailLog<RecordKeyHeatMapParam, RecordValueSingleValue<int>>
    {
        #region Public Methods
        /// <summary>
        /// Get describe operate string(current language)
        /// </summary>
        public override string GetDescriptionString()
        {
            // The second slot gets a built label instead of a stored string, so the template must
            // accept the same slot order as the first class.
            return string.Format(Properties.Resources.STRING_MESSAGE_MODIFYHEATMAPCOLORBANDS,
                m_recordKey.HeatMapName, GetParameterName(), m_oldValue.Value, m_newValue.Value);
        }

        /// <summary>
        /// get operate string(current language)
        /// </summary>
        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_MODIFYHEATMAPCOLORBANDS;
        }
        #endregion

        #region private Methods
        /// <summary>
        /// 获取参数名字
        /// </summary>
        private string GetParameterName()
        {
            // With one color mode on, the change applies to all parameters, so no index is shown.
            if (m_recordKey.OneColorMode)
            {
                return Properties.Resources.STRING_HEATMAP_ALLPARAMETERS;
            }

            // Adding 1 turns the zero-based index into the number shown to users, e.g. index 2
            // becomes parameter 3.
            return string.Format(Properties.Resources.STRING_HEATMAP_PARAMETER, m_recordKey.ParameterIndex + 1);
        }
        #endregion
    }

}
