namespace TelviVel.RecordInfo
{
    /// <summary>
    /// 平台阈值的操作记录类
    /// </summary>
    public class RecordValueThreshold : IRecordValue
    {
        /// <summary>
        /// 阈值类型 标记值
        /// </summary>
        public bool IsManualThreshold = true;

        /// <summary>
        /// 阈值值
        /// </summary>
        public int ThresholdValue = 10000;

        /// <summary>
        /// 阈值特征，高度为True，面积为Flase
        /// </summary>
        public bool IsHeight = true;
    }
}
