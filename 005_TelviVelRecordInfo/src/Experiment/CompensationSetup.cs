/*
 * Records a compensation setup change for the item named in the key, showing the old and new lists
 * of strings. Each list becomes text by the same three-way rule. An empty list shows the no-sample
 * text and a single entry appears as it is. Two or more entries are each formatted through a
 * resource and concatenated, then the result is trimmed and its last character is cut off.
 */
using TelviVel.Properties;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TelviVel.RecordInfo.Experiment
{
    /// <summary>
    /// 配置补偿记录
    /// </summary>
    internal class CompensationSetup : DALVEVIK_AuditTrailLog<RecordKeySingleString, RecordValueSingleValue<List<string>>>
    {
        /// <summary>
        /// 获取操作描述字符串
        /// </summary>
        /// <returns></returns>
        public override string GetDescriptionString()
        {
            string stringOldValue = string.Empty;
            // Count is never negative, so this test means an empty list. A null list would throw
            // NullReferenceException here.
            if (m_oldValue.Value.Count <= 0)
            {
                stringOldValue = Resources.STRING_TEXT_NOSAMPLE;
            }
            else if (m_oldValue.Value.Count == 1)
            {
                // A single entry skips the per-item format, so it appears without any of that
                // resource's extra text.
                stringOldValue = m_oldValue.Value[0];
            }
            else
            {
                foreach (string eachDetector in m_oldValue.Value)
                {
                    // Pieces are appended with += in list order, so a new string is built for each
                    // entry.
                    stringOldValue += string.Format(Resources.STRING_SAMPLE, eachDetector);
                }
                // remove last "&" sign
                if (!string.IsNullOrEmpty(stringOldValue))
                {
                    // Trim runs first so trailing whitespace is not what gets cut. Substring then
                    // drops exactly one character: for example, a trimmed text of 12 characters
                    // keeps its first 11.
                    stringOldValue = stringOldValue.Trim();
                    stringOldValue = stringOldValue.Substring(0, stringOldValue.Length - 1);
                }
                else
                {
                    // This is reached only if every formatted piece came out empty.
                    stringOldValue = Resources.STRING_TEXT_NOSAMPLE;
                }
            }

            string stringNewValue = string.Empty;
            // The new list goes through the same steps as the old one, so a change to one block
            // should be mirrored in the other.
            if (m_newValue.Value.Count <= 0)
            {
                stringNewValue = Resources.STRING_TEXT_NOSAMPLE;
            }
            else if (m_newValue.Value.Count == 1)
            {
                stringNewValue = m_newValue.Value[0];
            }
            else
            {
                foreach (string eachDetector in m_newValue.Value)
                {
                    stringNewValue += string.Format(Resources.STRING_SAMPLE, eachDetector);
                }
                // remove last "&" sign
                if (!string.IsNullOrEmpty(stringNewValue))
                {
                    stringNewValue = stringNewValue.Trim();
                    stringNewValue = stringNewValue.Substring(0, stringNewValue.Length - 1);
                }
                else
                {
                    stringNewValue = Resources.STRING_TEXT_NOSAMPLE;
                }
            }

            // The key fills {0}, the old text fills {1} and the new text fills {2}.
            return string.Format(Resources.STRING_MESSAGE_COMPENSTAIONSETUP,m_recordKey.Key, stringOldValue, stringNewValue);
        }

        /// <summary>
        /// 获取操作类型
        /// </summary>
        /// <returns></returns>
        public override string GetOperationString()
        {
            return Resources.STRING_OPERATION_COMPENSTAIONSETUP;

        }
    }
}
