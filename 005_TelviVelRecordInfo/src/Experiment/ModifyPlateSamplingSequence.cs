/*
 * Describes a change to a sample carrier's sampling sequence for the audit trail. The carrier's
 * type name from the key is used in both the description and the operation label, so the label
 * changes with the carrier type.
 */
#region NameSpace
#endregion

namespace TelviVel.RecordInfo.Experiment
{
    [CTG_AuditTrailAttribute(EnumOperateID.Experiment_Plate_ModifySamplingSequence)]
    internal class ModifyPlateSamplingSequence :
        DALVEVIK_AuditTrailLog<RecordKeySampleCarrier, RecordValueSingleValue<string>>
    {
        #region Public Methods
        /// <summary>
        /// Get describe operate string(current language)
        /// </summary>
        public override string GetDescriptionString()
        {
            // Type name, carrier name and the old and new sequence strings fill the template's
            // four slots in that order.
            return string.Format(Properties.Resources.STRING_MESSAGE_MODIFYPLATESAMPLINGSEQUENCE,
                m_recordKey.GetTypeName(), m_recordKey.CarrierName, m_oldValue.Value, m_newValue.Value);
        }

        /// <summary>
        /// get operate string(current language)
        /// </summary>
        public override string GetOperationString()
        {
            // Unlike most entries here, the operation label is a format, not a fixed resource,
            // because it embeds the carrier type name.
            return string.Format(Properties.Resources.STRING_OPERATION_MODIFYPLATESAMPLINGSEQUENCE, m_recordKey.GetTypeName());
        }
        #endregion
    }
}
