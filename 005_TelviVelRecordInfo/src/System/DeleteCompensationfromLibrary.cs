/*
 * Records removing a compensation from the matrix library. The description uses both strings of a
 * two-string key, and the operation label is a fixed resource.
 */
using TelviVel.Properties;
using CTG_Entities;

namespace TelviVel.RecordInfo.System
{
    /// <summary>
    /// 从矩阵库中删除补偿记录
    /// </summary>
    internal class DeleteCompensationfromLibrary : DALVEVIK_AuditTrailLog<RecordKeyDoubleString, RecordValueNullValue>
    {
         /// <summary>
        /// 获取操作描述字符串
        /// </summary>
        /// <returns></returns>
        public override string GetDescriptionString()
        {
            // Key1 fills {0} and Key2 fills {1}, and a null key part formats as empty.
            return string.Format(Resources.STRING_MESSAGE_DELETECOMPENSTAIONFROMLIBRARY, m_recordKey.Key1, m_recordKey.Key2);
        }

        /// <summary>
        /// 获取操作类型
        /// </summary>
        /// <returns></returns>
        public override string GetOperationString()
        {
            return Resources.STRING_OPERATION_DELETECOMPENSTAIONFROMLIBRARY;
        }
    }
}
