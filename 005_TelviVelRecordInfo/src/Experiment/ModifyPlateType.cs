/*
 * Describes a change of a sample carrier's plate type for the audit trail. The key's type name
 * appears in both the description and the operation label.
 */
#region NameSpace
#endregion

namespace TelviVel.RecordInfo.Experiment
{
    [CTG_AuditTrailAttribute(EnumOperateID.Experiment_Plate_ModifyPlateType)]
    internal class ModifyPlateType :
        DALVEVIK_AuditTrailLog<RecordKeySampleCarrier, RecordValueSingleValue<string>>
    {
        #region Public Methods
        /// <summary>
        /// Get describe operate string(current language)
        /// </summary>
        public override string GetDescriptionString()
        {
            // The old and new plate types are stored as strings and inserted unchanged after the
            // type and carrier names.
            return string.Format(Properties.Resources.STRING_MESSAGE_MODIFYPLATETYPE,
                m_recordKey.GetTypeName(), m_recordKey.CarrierName, m_oldValue.Value, m_newValue.Value);
        }

        /// <summary>
        /// get operate string(current language)
        /// </summary>
        public override string GetOperationString()
        {
            // The operation label is formatted with the type name, so it differs per carrier type.
            return string.Format(Properties.Resources.STRING_OPERATION_MODIFYPLATETYPE, m_recordKey.GetTypeName());
        }
        #endregion
    }
}
