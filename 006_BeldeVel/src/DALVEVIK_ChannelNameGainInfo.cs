using System;

namespace BeldeVel
{
    /// <summary>
    /// 存储Channel Name Gain
    /// </summary>
    [Serializable]
    public class DALVEVIK_ChannelNameGainInfo
    {
        /// <summary>
        /// Channel Name
        /// </summary>
        public string ChannelName { get; set; }

        /// <summary>
        /// Gain
        /// </summary>
        public int Gain { get; set; }
    }
}
