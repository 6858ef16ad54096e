/*
 * Describes a change of a statistics expression for the audit trail. Each side is shown as
 * "name:formula" only when both parts are present, otherwise as the localized empty marker; the
 * key's operate mode is passed last.
 */
#region NameSpace
#endregion

namespace TelviVel.RecordInfo.Experiment
{
    [CTG_AuditTrailAttribute(EnumOperateID.Experiment_Statistics_ModifyExpressionSettings)]
    internal class ModifyStatisticsExpressionSettings :
        DALVEVIK_AuditTrailLog<RecordKeySingleString, RecordValueStatisticsExpressionSettings>
    {
        #region Public Methods
        /// <summary>
        /// Get describe operate string(current language)
        /// </summary>
        public override string GetDescriptionString()
        {
            string strOperateMode = RecordInfoUtil.GetOperateModeString(m_recordKey.OperateMode);
            string oldExpressionSettingsString = Properties.Resources.STRING_EMPTY;
            // Both the name and the formula must be non-empty; a name with an empty formula still
            // prints the empty marker.
            if (!string.IsNullOrEmpty(m_oldValue.Name)
                && !string.IsNullOrEmpty(m_oldValue.Formula))
            {
                // The separator is a fixed colon, not a resource, so it is the same in every
                // language, e.g. name "Ratio" and formula "A/B" give "Ratio:A/B".
                oldExpressionSettingsString = string.Format("{0}:{1}", m_oldValue.Name, m_oldValue.Formula);
            }
            
            string newExpressionSettingsString = Properties.Resources.STRING_EMPTY;
            if (!string.IsNullOrEmpty(m_newValue.Name)
                && !string.IsNullOrEmpty(m_newValue.Formula))
            {
                // The new expression follows the same both-parts rule as the old one.
                newExpressionSettingsString = string.Format("{0}:{1}", m_newValue.Name, m_newValue.Formula);
            }

            // The arguments are key, old expression, new expression, then operate mode.
            return string.Format(Properties.Resources.STRING_MESSAGE_MODIFYSTATISTICSEXPRESSION,
                m_recordKey.Key,
                oldExpressionSettingsString, newExpressionSettingsString, strOperateMode);
        }

        /// <summary>
        /// get operate string(current language)
        /// </summary>
        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_MODIFYSTATISTICSEXPRESSION;
        }
        #endregion
    }
}
