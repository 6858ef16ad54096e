/*
 * Formats the level key and the old and new integer maximum sign counts as arguments 0, 1 and 2 of
 * the resource message. string.Format converts the integers with the current culture, and the
 * operation label is fixed.
 */
using TelviVel.Properties;

namespace TelviVel.RecordInfo.System
{
    internal class ModifySignatureLevelMaxSignCount : DALVEVIK_AuditTrailLog<RecordKeySingleString, RecordValueSingleValue<int>>
    {
        public override string GetDescriptionString()
        {
            return string.Format(Resources.STRING_MESSAGE_MODIFYSIGNATURELEVELMAXCOUNT, m_recordKey.Key, m_oldValue.Value, m_newValue.Value);
        }

        public override string GetOperationString()
        {
            return Resources.STRING_OPERATION_MODIFYSIGNATURELEVELMAXCOUNT;
        }
    }
}
