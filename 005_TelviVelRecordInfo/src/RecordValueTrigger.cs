namespace TelviVel.RecordInfo
{
    /// <summary>
    /// 门阈值的操作记录类
    /// </summary>
    public class RecordValueTrigger : IRecordValue
    {
        /// <summary>
        /// 第一个门阈值使用的通道的名称
        /// </summary>
        public string PrimaryChannelName = string.Empty;

        /// <summary>
        /// 第二个门阈值使用的通道的名称
        /// </summary>
        public string SecondChannelName = string.Empty;

        /// <summary>
        /// 两个门阈值之间的逻辑值
        /// </summary>
        public int TriggerLogic;
    }
}
