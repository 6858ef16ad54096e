/*
 * Describes removing an electronic signature. It uses the signer's user name, display name, time
 * and comment from the key, and sets the inherited validity flag in the constructor.
 */
using CTG_Entities;
using RecordKey = TelviVel.RecordInfo.RecordKeyElectronicSignature;
using RecordValue = TelviVel.RecordInfo.RecordValueNullValue;

namespace TelviVel.RecordInfo.Experiment
{
    /// <summary>
    /// 记录取消实验端电子签名的记录
    /// </summary>
    class UnsignSignature : DALVEVIK_AuditTrailLog<RecordKey, RecordValue>
    {
        /// <summary>
        /// Every instance starts with m_isValid set to true, as in the signing record.
        /// </summary>
        public UnsignSignature()
        {
            this.m_isValid = true;            
        }
        public override string GetDescriptionString()
        {
            RecordKey recordKey = m_recordKey;

            // Unlike the signing message, SignatureName and IsFinal are left out, so the format
            // takes four arguments.
            return string.Format(Properties.Resources.STRING_MESSAGE_UNSIGNSIGNATURE, recordKey.SignatureUserName, recordKey.SignatureUserDisplayName, recordKey.SignatureDateTime, recordKey.SignatureComment);
        }

        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_SIGNATURE_UNSIGN;
        }
    }
}
