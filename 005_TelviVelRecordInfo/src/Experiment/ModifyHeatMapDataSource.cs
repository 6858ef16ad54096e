/*
 * Describes a change of a heat map's data source for the audit trail, with old and new sources
 * stored as strings under a single string key.
 */
#region NameSpace
#endregion

namespace TelviVel.RecordInfo.Experiment
{
    [CTG_AuditTrailAttribute(EnumOperateID.Experiment_HeatMap_ModifyDataSource)]
    internal class ModifyHeatMapDataSource :
        DALVEVIK_AuditTrailLog<RecordKeySingleString, RecordValueSingleValue<string>>
    {
        #region Public Methods
        /// <summary>
        /// Get describe operate string(current language)
        /// </summary>
        public override string GetDescriptionString()
        {
            // The key and both source strings are placed into the template unchanged, with no
            // empty-value substitution.
            return string.Format(Properties.Resources.STRING_MESSAGE_MODIFYHEATMAPDATASOURCE,
                m_recordKey.Key, m_oldValue.Value, m_newValue.Value);
        }

        /// <summary>
        /// get operate string(current language)
        /// </summary>
        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_MODIFYHEATMAPDATASOURCE;
        }
        #endregion
    }
}
