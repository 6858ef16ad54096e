namespace TelviVel.RecordInfo
{
    /// <summary>
    /// 单个值类型记录值
    /// </summary>
    /// <typeparam name="T">值的类型</typeparam>
    public class RecordValueSingleValue<T> : IRecordValue
    {
        /// <summary>
        /// 记录值的值信息
        /// </summary>
        public T Value;
    }
}
