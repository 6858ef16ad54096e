/*
 * Records a change of a sample's custom property for the audit trail, using only the key string
 * since the value type holds no old or new value.
 */
#region NameSpace
#endregion

namespace TelviVel.RecordInfo.Experiment
{
    [CTG_AuditTrailAttribute(EnumOperateID.Experiment_Tube_ModifyCustomProperty)]
    internal class ModifySampleCustomProperty : DALVEVIK_AuditTrailLog<RecordKeySingleString, RecordValueNullValue>
    {
        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_MODIFYCUSTOMSAMPLEID;
        }

        public override string GetDescriptionString()
        {
            // Only the key is passed, so the template must have a single slot.
            return string.Format(Properties.Resources.STRING_MESSAGE_MODIFYCUSTOMSAMPLEID, m_recordKey.Key);
        }
    }
}
