/*
 * Describes a change of a heat map's parameter settings for the audit trail, delegating the
 * rendering of each settings object to its own GetParameterString.
 */
#region NameSpace
#endregion

namespace TelviVel.RecordInfo.Experiment
{
    [CTG_AuditTrailAttribute(EnumOperateID.Experiment_HeatMap_ModifyParameterSettings)]
    internal class ModifyHeatMapParameterSettings :
        DALVEVIK_AuditTrailLog<RecordKeySingleString, RecordValueHeatMapParameter>
    {
        #region Public Methods
        /// <summary>
        /// Get describe operate string(current language)
        /// </summary>
        public override string GetDescriptionString()
        {
            // Old and new settings are rendered by the same method, so their text format is
            // identical and only the content differs.
            return string.Format(Properties.Resources.STRING_MESSAGE_MODIFYHEATMAPPARAMETERSETTINGS,
                m_recordKey.Key,
                m_oldValue.GetParameterString(), m_newValue.GetParameterString());
        }

        /// <summary>
        /// get operate string(current language)
        /// </summary>
        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_MODIFYHEATMAPPARAMETERSETTINGS;
        }
        #endregion
    }
}
