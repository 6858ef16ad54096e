namespace TelviVel.RecordInfo
{
    /// <summary>
    /// 用于记录质控信息的的记录对象类
    /// </summary>
    public class RecordValueStatisticsACInfoSettings : IRecordValue
    {
        /// <summary>
        /// 质控荧光珠群门
        /// </summary>
        public string BeadsPopulation;

        /// <summary>
        /// 目标珠子数量
        /// </summary>
        public int BeadsCount;

        /// <summary>
        /// 实际上样体积信息
        /// </summary>
        public float SampleVolume;
    }
}
