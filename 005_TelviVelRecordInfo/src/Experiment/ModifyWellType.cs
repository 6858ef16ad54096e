/*
 * Describes a change of a well's type on a sample carrier for the audit trail. The old and new
 * enum values are mapped to localized names through RecordInfoUtil.GetWellTypeString before
 * formatting.
 */
#region NameSpace
using ZenmeTia;
#endregion

namespace TelviVel.RecordInfo.Experiment
{
    [CTG_AuditTrailAttribute(EnumOperateID.Experiment_Plate_ModifyWellType)]
    internal class ModifyWellType :
        DALVEVIK_AuditTrailLog<RecordKeySampleCarrierWell, RecordValueSingleValue<EnumWellType>>
    {
        #region Public Methods
        /// <summary>
        /// Get describe operate string(current language)
        /// </summary>
        public override string GetDescriptionString()
        {
            // Both values go through the same mapping, so old and new types read consistently.
            string oldTypeString = RecordInfoUtil.GetWellTypeString(m_oldValue.Value);
            string newTypeString = RecordInfoUtil.GetWellTypeString(m_newValue.Value);

            // Five arguments are passed: carrier type name, carrier name, well, old type and new
            // type.
            return string.Format(Properties.Resources.STRING_MESSAGE_MODIFYWELLTYPE,
                m_recordKey.GetTypeName(), m_recordKey.CarrierName, m_recordKey.Well, oldTypeString, newTypeString);
        }

        /// <summary>
        /// get operate string(current language)
        /// </summary>
        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_MODIFYWELLTYPE;
        }
        #endregion
    }
}
