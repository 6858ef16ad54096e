/*
 * Describes applying an electronic signature. Every field comes from the signature key, and the
 * final flag is shown through localized true or false resources. The constructor sets the
 * inherited validity flag up front.
 */
using CTG_Entities;
using RecordKey = TelviVel.RecordInfo.RecordKeyElectronicSignature;
using RecordValue = TelviVel.RecordInfo.RecordValueNullValue;

namespace TelviVel.RecordInfo.Experiment
{
    /// <summary>
    /// 记录启用实验端电子签名的记录
    /// </summary>
    class SignSignature : DALVEVIK_AuditTrailLog<RecordKey, RecordValue>
    {
        /// <summary>
        /// The inherited m_isValid is set to true for every new instance, before any key is
        /// assigned.
        /// </summary>
        public SignSignature()
        {
            this.m_isValid = true;            
        }
        public override string GetDescriptionString()
        {
            RecordKey recordKey = m_recordKey;
            // IsFinal maps to BOOLSTRING_TRUE or BOOLSTRING_FALSE, so the flag reads in the
            // resource language rather than as "True" or "False".
            string isFinalString = (recordKey.IsFinal) ? Properties.Resources.BOOLSTRING_TRUE : Properties.Resources.BOOLSTRING_FALSE;

            return string.Format(Properties.Resources.STRING_MESSAGE_SIGNSIGNATURE, recordKey.SignatureUserName, recordKey.SignatureUserDisplayName, recordKey.SignatureName, recordKey.SignatureDateTime, recordKey.SignatureComment, isFinalString);
        }

        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_SIGNATURE_SIGN;
        }
    }
}
