/*
 * Records compensation going into the matrix library. When the key's second string is present, the
 * message is the import text with both strings; otherwise it is the save text with only the first.
 * The operation label stays the import label in both cases.
 */
using TelviVel.Properties;
using CTG_Entities;

namespace TelviVel.RecordInfo.System
{
    /// <summary>
    /// 导入补偿到矩阵库记录
    /// </summary>
    internal class ImportCompensationtoLibrary : DALVEVIK_AuditTrailLog<RecordKeyDoubleString, RecordValueNullValue>
    {
        /// <summary>
        /// 获取操作描述字符串
        /// </summary>
        /// <returns></returns>
        public override string GetDescriptionString()
        {
            // Null and empty Key2 both take the save branch.
            if (!string.IsNullOrEmpty(m_recordKey.Key2))
            {
                return string.Format(Resources.STRING_MESSAGE_IMPORTCOMPENSTAIONTOLIBRARY, m_recordKey.Key1, m_recordKey.Key2);
            }
            else
            {
                // Only Key1 is supplied here, as {0}.
                return string.Format(Resources.STRING_MESSAGE_SAVECOMPENSTAIONTOLIBRARY, m_recordKey.Key1);
            }
        }

        /// <summary>
        /// 获取操作类型
        /// </summary>
        /// <returns></returns>
        public override string GetOperationString()
        {
            return Resources.STRING_OPERATION_IMPORTCOMPENSTAIONTOLIBRARY;
        }
    }
}
