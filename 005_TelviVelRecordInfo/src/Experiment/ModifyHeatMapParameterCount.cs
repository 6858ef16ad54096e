/*
 * Describes a change in a heat map's parameter count for the audit trail, with both counts stored
 * as integers under a single string key.
 */
#region NameSpace
#endregion

namespace TelviVel.RecordInfo.Experiment
{
    [CTG_AuditTrailAttribute(EnumOperateID.Experiment_HeatMap_ModifyParameterCount)]
    internal class ModifyHeatMapParameterCount :
        DALVEVIK_AuditTrailLog<RecordKeySingleString, RecordValueSingleValue<int>>
    {
        #region Public Methods
        /// <summary>
        /// Get describe operate string(current language)
        /// </summary>
        public override string GetDescriptionString()
        {
            return string.Format(Properties.Resources.STRING_MESSAGE_MODIFYHEATMAPPARAMETERCOUNT,
                m_recordKey.Key,
                m_oldValue.Value, m_newValue.Value);
        }

        /// <summary>
        /// Returns a fixed localized operation label that does not depend on the key or the counts.
        /// </summary>
        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_MODIFYHEATMAPPARAMETERCOUNT;
        }
        #endregion
    }
}
