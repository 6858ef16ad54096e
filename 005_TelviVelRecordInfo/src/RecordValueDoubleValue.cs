namespace TelviVel.RecordInfo
{
    /// <summary>
    /// 两个值类型记录值
    /// </summary>
    /// <typeparam name="T1">第一个值的类型</typeparam>
    /// <typeparam name="T2">第二个值的类型</typeparam>
    public class RecordValueDoubleValue<T1, T2> : IRecordValue
    {
        /// <summary>
        /// 记录值的第一个值信息
        /// </summary>
        public T1 Value1;

        /// <summary>
        /// 记录值的第二个值信息
        /// </summary>
        public T2 Value2;
    }
}
