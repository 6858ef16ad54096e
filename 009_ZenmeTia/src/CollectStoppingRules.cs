using System.Collections.Generic;

namespace ZenmeTia
{
    /// <summary>
    /// Holds per-well limits for ending acquisition by event count, elapsed time or volume. Each
    /// Use flag switches its rule on independently, and nothing here stops several being on at
    /// once.
    /// </summary>
    public class CollectStoppingRules
    {

        #region props

        /// <summary>
        /// 按事件数终止采集
        /// </summary>
        public bool UseEventsCount { get; set; }

        /// <summary>
        /// 设置的采集事件数
        /// </summary>
        public int EventsCount { get; set; }

        /// <summary>
        /// 指定门
        /// </summary>
        public string FilterGateName { get; set; }

        /// <summary>
        /// 按时间
        /// </summary>
        public bool UseCollectTime { get; set; }

        /// <summary>
        /// 设置的采集时间
        /// </summary>
        public int CollectTime { get; set; }

        /// <summary>
        /// 按体积
        /// </summary>
        public bool UseCollectVolume { get; set; }

        /// <summary>
        /// 设定的采集体积
        /// </summary>
        public float CollectVolume { get; set; }

        /// <summary>
        /// 事件数采集最大值
        /// </summary>
        public int CollectEventsMaxValue { get; set; }

        /// <summary>
        /// 事件数采集最小值
        /// </summary>
        public int CollectEventsMinValue { get; set; }

        /// <summary>
        /// 采集时间最大值
        /// </summary>
        public int CollectTimeMaxValue { get; set; }

        /// <summary>
        /// 采集时间最小值
        /// </summary>
        public int CollectTimeMinValue { get; set; }

        /// <summary>
        /// 采集体积最大值
        /// </summary>
        public int CollectVolumeMaxValue { get; set; }

        /// <summary>
        /// 采集体积最小值
        /// </summary>
        public int CollectVolumeMinValue { get; set; }

        /// <summary>
        /// 用于停止采集的门
        /// </summary>
        public Dictionary<string, string> GatesList { get; set; }

        #endregion props

        /// <summary>
        /// GatesList starts empty rather than null, so callers can enumerate or add to it straight
        /// away.
        /// </summary>
        public CollectStoppingRules( )
        {
            this.GatesList = new Dictionary<string, string>( );
        }
    }
}
