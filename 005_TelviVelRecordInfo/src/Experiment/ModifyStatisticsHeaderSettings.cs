/*
 * Describes a change of a statistics table's shown headers for the audit trail. Each settings
 * object renders its own header list with GetShowHeadersNameString, and the key's operate mode is
 * passed last.
 */
#region NameSpace
#endregion

namespace TelviVel.RecordInfo.Experiment
{
    [CTG_AuditTrailAttribute(EnumOperateID.Experiment_Statistics_ModifyHeaderSettings)]
    internal class ModifyStatisticsHeaderSettings:
        DALVEVIK_AuditTrailLog<RecordKeySingleString, RecordValueStatisticsHeaderSettings>
    {
        #region Public Methods
        /// <summary>
        /// Get describe operate string(current language)
        /// </summary>
        public override string GetDescriptionString()
        {
            string strOperateMode = RecordInfoUtil.GetOperateModeString(m_recordKey.OperateMode);

            // Both value objects are dereferenced directly, so each must be non-null when the
            // description is built.
            string oldHeaderString = m_oldValue.GetShowHeadersNameString();
            string newHeaderString = m_newValue.GetShowHeadersNameString();

            // The argument order matches the other statistics entries: key, old, new, operate
            // mode.
            return string.Format(Properties.Resources.STRING_MESSAGE_MODIFYSTATISTICSHEADERSETTINGS,
               m_recordKey.Key,
               oldHeaderString, newHeaderString, strOperateMode);
        }

        /// <summary>
        /// get operate string(current language)
        /// </summary>
        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_MODIFYSTATISTICSHEADER;
        }
        #endregion
    }
}
