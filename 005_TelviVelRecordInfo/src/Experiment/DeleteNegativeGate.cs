/*
 * Produces the message and operation text for deleting a negative gate. The message fills its
 * resource format with the single string key alone. Neither old nor new value is read.
 */
using CTG_Entities;
using RecordKey = TelviVel.RecordInfo.RecordKeySingleString;
using RecordValue = TelviVel.RecordInfo.RecordValueNullValue;

namespace TelviVel.RecordInfo.Experiment
{
    /// <summary>
    /// 选中删除阴性门
    /// </summary>
    class DeleteNegativeGate : DALVEVIK_AuditTrailLog<RecordKey, RecordValue>
    {
        public override string GetDescriptionString()
        {
            return string.Format(Properties.Resources.STRING_MESSAGE_DELETENEGATIVEGATE, m_recordKey.Key);
        }
        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_DELETENEGATIVEGATE;
        }
    }
}
