/*
 * Describes renaming a tube. It passes the single string key followed by the old and new name
 * values into one resource message.
 */
using CTG_Entities;
using RecordKey = TelviVel.RecordInfo.RecordKeySingleString;
using RecordValue = TelviVel.RecordInfo.RecordValueSingleValue<string>;

namespace TelviVel.RecordInfo.Experiment
{
    /// <summary>
    /// 记录修改Experiment.Tubes[i].Name
    /// </summary>
    class ModifyTubeName : DALVEVIK_AuditTrailLog<RecordKey, RecordValue>
    {
        public override string GetDescriptionString()
        {
            // Null names format as empty text through string.Format, because no fallback is
            // applied here, unlike the remarks and sample ID records.
            return string.Format(Properties.Resources.STRING_MESSAGE_MODIFYTUBENAME, m_recordKey.Key, m_oldValue.Value, m_newValue.Value);
        }

        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_EDITTUBENAME;
        }
    }
}
