/*
 * Describes a change to a plate well's backflush setting. It takes the carrier type name, carrier
 * name and well from the key, and renders each side through GetBackflushString.
 */
using RecordKey = TelviVel.RecordInfo.RecordKeySampleCarrierWell;
using RecordValue = TelviVel.RecordInfo.RecordValueWellBackflush;

namespace TelviVel.RecordInfo.Experiment
{
    class SetPlateWellsBackflush : DALVEVIK_AuditTrailLog<RecordKey, RecordValue>
    {
        public override string GetDescriptionString()
        {
            // The type name comes from a method on the key rather than a stored field. The
            // argument order is type, carrier, well, old, new.
            return string.Format(Properties.Resources.STRING_MESSAGE_SETWELLSBACKFLUSH, m_recordKey.GetTypeName(), m_recordKey.CarrierName, m_recordKey.Well, m_oldValue.GetBackflushString(), m_newValue.GetBackflushString());
        }
        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_SETWELLSBACKFLUSH;
        }
    }
}
