/*
 * Describes a change of a heat map's color mode for the audit trail, where the mode is stored as a
 * bool under a single string key.
 */
#region NameSpace
#endregion

namespace TelviVel.RecordInfo.Experiment
{
    [CTG_AuditTrailAttribute(EnumOperateID.Experiment_HeatMap_ModifyColorMode)]
    internal class ModifyHeatMapColorMode :
        DALVEVIK_AuditTrailLog<RecordKeySingleString, RecordValueSingleValue<bool>>
    {
        #region Public Methods
        /// <summary>
        /// Get describe operate string(current language)
        /// </summary>
        public override string GetDescriptionString()
        {
            // Both bools go through the same RecordInfoUtil mapping, so true and false always
            // print as the same localized mode names in old and new positions.
            return string.Format(Properties.Resources.STRING_MESSAGE_MODIFYHEATMAPCOLORMODE,
                m_recordKey.Key,
                RecordInfoUtil.GetHeatMapColorModeString(m_oldValue.Value),
                RecordInfoUtil.GetHeatMapColorModeString(m_newValue.Value));
        }

        /// <summary>
        /// get operate string(current language)
        /// </summary>
        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_MODIFYHEATMAPCOLORMODE;
        }
        #endregion
    }
}
