using System;

namespace BeldeVel
{
    /// <summary>
    /// 存储推荐的通道增益信息
    /// </summary>
    [Serializable]
    public class DALVEVIK_RecommendedChannelGainInfo
    {
        /// <summary>
        /// WDM名字
        /// </summary>
        public string WDMName { get; set; }

        /// <summary>
        /// 滤光片
        /// </summary>
        public string Filter { get; set; }

        /// <summary>
        /// 增益
        /// </summary>
        public int Gain { get; set; }
    }
}
