/*
 * Describes a change of a statistics table's column settings for the audit trail. Each settings
 * object renders itself with GetColumnsString, a null object is shown as the localized empty
 * marker, and the key's operate mode is passed as the last argument.
 */
#region NameSpace
#endregion

namespace TelviVel.RecordInfo.Experiment
{
    [CTG_AuditTrailAttribute(EnumOperateID.Experiment_Statistics_ModifyColumnSettings)]
    internal class ModifyStatisticsColumns:
        DALVEVIK_AuditTrailLog<RecordKeySingleString, RecordValueStatisticsColumnSettings>
    {
        #region Public Methods
        /// <summary>
        /// Get describe operate string(current language)
        /// </summary>
        public override string GetDescriptionString()
        {
            string strOperateMode = RecordInfoUtil.GetOperateModeString(m_recordKey.OperateMode);
            string oldConfigString = Properties.Resources.STRING_EMPTY;
            if (m_oldValue != null)
            {
                // Only non-null settings are rendered; a null old value, e.g. when no columns were
                // set before, leaves the empty marker.
                oldConfigString = m_oldValue.GetColumnsString();
            }
            string newConfigString = Properties.Resources.STRING_EMPTY;
            if (m_newValue != null)
            {
                newConfigString = m_newValue.GetColumnsString();
            }

            // Argument order is key, old columns, new columns, then operate mode, matching the
            // other statistics entries.
            return string.Format(Properties.Resources.STRING_MESSAGE_MODIFYSTATISTICSCOLUMNS,
                m_recordKey.Key,
                oldConfigString, newConfigString, strOperateMode);
        }

        /// <summary>
        /// get operate string(current language)
        /// </summary>
        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_MODIFYSTATISTICSCOLUMNS;
        }
        #endregion
    }
}
