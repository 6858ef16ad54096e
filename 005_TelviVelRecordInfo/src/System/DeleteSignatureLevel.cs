/*
 * Formats the single string key as argument 0 of the delete-signature-level message and returns a
 * fixed operation label. Old and new values are not used.
 */
using TelviVel.Properties;

namespace TelviVel.RecordInfo.System
{
    internal class DeleteSignatureLevel : DALVEVIK_AuditTrailLog<RecordKeySingleString, RecordValueNullValue>
    {
        public override string GetDescriptionString()
        {
            return string.Format(Resources.STRING_MESSAGE_DELETESIGNATURELEVEL, m_recordKey.Key);
        }

        public override string GetOperationString()
        {
            return Resources.STRING_OPERATION_DELETESIGNATURELEVEL;
        }
    }
}
