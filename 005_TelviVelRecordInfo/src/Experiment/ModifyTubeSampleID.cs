/*
 * Describes a change to a tube's sample ID. It uses the string key plus the old and new IDs, and
 * substitutes a resource placeholder for whichever side is null or empty.
 */
using CTG_Entities;
using RecordKey = TelviVel.RecordInfo.RecordKeySingleString;
using RecordValue = TelviVel.RecordInfo.RecordValueSingleValue<string>;

namespace TelviVel.RecordInfo.Experiment
{
    /// <summary>
    /// 记录修改Experiment.Tubes[i].SampleID
    /// </summary>
    class ModifyTubeSampleID : DALVEVIK_AuditTrailLog<RecordKey, RecordValue>
    {
        public override string GetDescriptionString()
        {
            string oldSampleID = m_oldValue.Value;
            // Both sides get the same null-or-empty check. Setting an ID for the first time
            // therefore shows the STRING_EMPTY text as the old value, followed by the new ID.
            if (string.IsNullOrEmpty(oldSampleID))
            {
                oldSampleID = Properties.Resources.STRING_EMPTY;
            }
            string newRemarks = m_newValue.Value;
            if (string.IsNullOrEmpty(newRemarks))
            {
                newRemarks = Properties.Resources.STRING_EMPTY;
            }
            return string.Format(Properties.Resources.STRING_MESSAGE_MODIFYTUBESAMPLEID, m_recordKey.Key, oldSampleID, newRemarks);
        }

        public override string GetOperationString()
        {
            return Properties.Resources.STRING_OPERATION_EDITTUBESAMPLEID;
        }
    }
}
