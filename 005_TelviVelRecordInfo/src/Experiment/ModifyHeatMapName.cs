/*
 * Describes a heat map rename for the audit trail; the key carries nothing, so the message holds
 * only the old and new names.
 */
#region NameSpace
#endregion

namespace TelviVel.RecordInfo.Experiment
{
    [CTG_AuditTrailAttribute(EnumOperateID.Experiment_HeatMap_ModifyName)]
    internal class ModifyHeatMapName :
        DALVEVIK_AuditTrailLog<RecordKeyNull, RecordValueSingleValue<string>>
    {
        #region Public Methods
        /// <summary>
        /// Get describe operate string(current language)
        /// </summary>
        public override string GetDescriptionString()
        {
            // Only two arguments are passed, so the template must not reference a third slot.
            return string.Format(Properties.Resources.STRING_MESSAGE_MODIFYHEATMAPNAME,
                m_oldValue.Value, m_newValue.Value);
        }

        /// <summary>
        /// get operate string(current language)
        /// </summary>
        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_MODIFYHEATMAPNAME;
        }
        #endregion
    }
}
