/*
 * Builds the audit-trail texts for deleting a sample carrier. The key's type name and carrier name
 * fill the description, and the type name alone fills the operation label.
 */
using log4net;
using log4net.Config;

namespace TelviVel.RecordInfo.Experiment
{
    class DeletePlate: DALVEVIK_AuditTrailLog<RecordKeySampleCarrier, RecordValueNullValue>
    {
        public override string GetDescriptionString()
        {
            return string.Format(Properties.Resources.STRING_MESSAGE_DELETEPLATE,
                                 m_recordKey.GetTypeName(),
                                 m_recordKey.CarrierName);
        }

        public override string GetOperationString()
        {
            return string.Format(Properties.Resources.STRING_OPERATION_DELETEPLATE, m_recordKey.GetTypeName());
        }
    }
}
