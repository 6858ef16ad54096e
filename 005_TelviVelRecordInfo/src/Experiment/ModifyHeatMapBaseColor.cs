/*
 * Builds the audit-trail text for a change of a heat map's base color, in two forms that differ
 * only in their key. Both turn the stored old and new ARGB integers into Color values with
 * Color.FromArgb and fill the same localized message template with four arguments in the same
 * order. The second form builds its parameter label from a one-color flag and a zero-based index
 * instead of reading a stored string.
 */
#region NameSpace
using System.Drawing;
#endregion

namespace TelviVel.RecordInfo.Experiment
{
    /// <summary>
    /// The attribute ties this class to its operate ID, so the entry is described with the two
    /// strings of a double-string key.
    /// </summary>
    [CTG_AuditTrailAttribute(EnumOperateID.Experiment_HeatMap_ModifyBaseColor)]
    internal class ModifyHeatMapBaseColor:
        DALVEVIK_AuditTrailLog<RecordKeyDoubleString, RecordValueSingleValue<int>>
    {
        #region Public Methods
        /// <summary>
        /// Get describe operate string(current language)
        /// </summary>
        public override string GetDescriptionString()
        {
            // Color.FromArgb yields an unnamed color, so it formats as its components, e.g.
            // 0xFFFF0000 prints as "Color [A=255, R=255, G=0, B=0]" rather than a color name.
            return string.Format(Properties.Resources.STRING_MESSAGE_MODIFYHEATMAPBASECOLOR,
                m_recordKey.Key1, m_recordKey.Key2, Color.FromArgb(m_oldValue.Value), Color.FromArgb(m_newValue.Value));
        }

        /// <summary>
        /// get operate string(current language)
        /// </summary>
        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_MODIFYHEATMAPBASECOLOR;
        }
        #endregion
    }

    [CTG_AuditTrailAttribute(EnumOperateID.Experiment_HeatMap_ModifyBaseColor2)]
    internal class ModifyHeatMapBaseColor2 :
        DALVEVIK_AuditTrailLog<RecordKeyHeatMapParam, RecordValueSingleValue<int>>
    {
        #region Public Methods
        /// <summary>
        /// Get describe operate string(current language)
        /// </summary>
        public override string GetDescriptionString()
        {
            return string.Format(Properties.Resources.STRING_MESSAGE_MODIFYHEATMAPBASECOLOR,
                m_recordKey.HeatMapName, GetParameterName(), Color.FromArgb(m_oldValue.Value), Color.FromArgb(m_newValue.Value));
        }

        /// <summary>
        /// get operate string(current language)
        /// </summary>
        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_MODIFYHEATMAPBASECOLOR;
        }
        #endregion

        #region private Methods
        /// <summary>
        /// 获取参数名字
        /// </summary>
        private string GetParameterName()
        {
            // In one-color mode a single base color covers every parameter, so the label is the
            // all-parameters text instead of a number.
            if (m_recordKey.OneColorMode)
            {
                return Properties.Resources.STRING_HEATMAP_ALLPARAMETERS;
            }

            // ParameterIndex is zero-based while the label is one-based, so index 0 prints as
            // parameter 1.
            return string.Format(Properties.Resources.STRING_HEATMAP_PARAMETER, m_recordKey.ParameterIndex + 1);
        }
        #endregion
    }
}
