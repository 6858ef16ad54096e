/*
 * Describes a change of a statistics comment for the audit trail. A null or empty comment on
 * either side is shown as the localized empty marker, and the key's operate mode is passed as the
 * last argument.
 */
#region NameSpace
#endregion

namespace TelviVel.RecordInfo.Experiment
{
    [CTG_AuditTrailAttribute(EnumOperateID.Experiment_Statistics_ModifyComment)]
    internal class ModifyStatisticsComment:
        DALVEVIK_AuditTrailLog<RecordKeySingleString, RecordValueSingleValue<string>>
    {
        #region Public Methods
        /// <summary>
        /// Get describe operate string(current language)
        /// </summary>
        public override string GetDescriptionString()
        {
            string strOperateMode = RecordInfoUtil.GetOperateModeString(m_recordKey.OperateMode);

            // The value objects are read without a null check, so both must exist; only the
            // comment text inside them may be null or empty.
            string oldCommentString = m_oldValue.Value;
            // Clearing a comment, e.g. from "ok" to "", prints the empty marker as the new value
            // instead of blank text.
            if (string.IsNullOrEmpty(oldCommentString))
            {
                oldCommentString = Properties.Resources.STRING_EMPTY;
            }

            string newCommentString = m_newValue.Value;
            if (string.IsNullOrEmpty(newCommentString))
            {
                newCommentString = Properties.Resources.STRING_EMPTY;
            }

            // The operate mode goes last, after the old and new comments.
            return string.Format(Properties.Resources.STRING_MESSAGE_MODIFYSTATISTICSCOMMENT,
                m_recordKey.Key,
                oldCommentString, newCommentString, strOperateMode);
        }

        /// <summary>
        /// get operate string(current language)
        /// </summary>
        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_MODIFYSTATISTICSCOMMENT;
        }
        #endregion
    }
}
