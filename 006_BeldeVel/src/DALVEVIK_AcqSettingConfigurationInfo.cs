/*
 * Saved acquisition configuration: a per-channel name and gain list, the trigger logic, primary
 * and secondary thresholds in manual and automatic forms, height-or-area flags for the manual
 * thresholds, and the width channel name. Three lookup methods each scan ListChannelNameGain from
 * the start, compare names case-insensitively and stop at the first match, so when names repeat,
 * the earliest entry wins. They need ListChannelNameGain to be non-null. The constructor provides
 * an empty list, but the public setter can replace it.
 */
using System;
using System.Collections.Generic;

namespace BeldeVel
{
    /// <summary>
    /// 采集配置数据
    /// </summary>
    [Serializable]
    public class DALVEVIK_AcqSettingConfigurationInfo
    {
        /// <summary>
        /// The constructor replaces this null with an empty list.
        /// </summary>
        private List<DALVEVIK_ChannelNameGainInfo> m_ListChannelNameGain = null;
        private CytometerTriggerLogic m_TriggerLogic;
        private int m_PrimaryManuThreshold = 0;
        private int m_PrimaryAutoThreshold = 0;
        /// <summary>
        /// The two UseHeight flags are not set in the constructor and start as false.
        /// </summary>
        private bool m_PrimaryManuThresholdUseHeight;
        private int m_SecondaryManuThreshold = 0;
        private int m_SecondaryAutoThreshold = 0;
        private bool m_SecondaryManuThresholdUseHeight;
        private string m_WidthChannelName = string.Empty;
        /// <summary>
        /// 存储channel name gain 
        /// </summary>
        public List<DALVEVIK_ChannelNameGainInfo> ListChannelNameGain
        {
            get { return m_ListChannelNameGain; }
            set { m_ListChannelNameGain = value; }
        }

        /// <summary>
        /// TriggerLogic
        /// </summary>
        public CytometerTriggerLogic TriggerLogic
        {
            get { return m_TriggerLogic; }
            set { m_TriggerLogic = value; }
        }

        public int PrimaryManuThreshold
        {
            get { return m_PrimaryManuThreshold; }
            set { m_PrimaryManuThreshold = value; }
        }

        public int PrimaryAutoThreshold
        {
            get { return m_PrimaryAutoThreshold; }
            set { m_PrimaryAutoThreshold = value; }
        }

        public bool PrimaryManuThresholdUseHeight
        {
            get { return m_PrimaryManuThresholdUseHeight; }
            set { m_PrimaryManuThresholdUseHeight = value; }
        }

        public int SecondaryManuThreshold
        {
            get { return m_SecondaryManuThreshold; }
            set { m_SecondaryManuThreshold = value; }
        }

        public int SecondaryAutoThreshold
        {
            get { return m_SecondaryAutoThreshold; }
            set { m_SecondaryAutoThreshold = value; }
        }

        public bool SecondaryManuThresholdUseHeight
        {
            get { return m_SecondaryManuThresholdUseHeight; }
            set { m_SecondaryManuThresholdUseHeight = value; }
        }

        /// <summary>
        /// Width Channel Name
        /// </summary>
        public string WidthChannelName
        {
            get { return m_WidthChannelName; }
            set { m_WidthChannelName = value; }
        }

        public DALVEVIK_AcqSettingConfigurationInfo()
        {
            m_ListChannelNameGain = new List<DALVEVIK_ChannelNameGainInfo>();
            // Assigns the default value of CytometerTriggerLogic.
            m_TriggerLogic = default(CytometerTriggerLogic);
            m_PrimaryManuThreshold = 0;
            m_PrimaryAutoThreshold = 0;
            m_SecondaryManuThreshold = 0;
            m_SecondaryAutoThreshold = 0;
            m_WidthChannelName = string.Empty;
        }

        /// <summary>
        /// 根据channel name 获取 gain 值
        /// </summary>
        /// <param name="channelName"></param>
        /// <param name="gain">得到的 gain</param>
        /// <returns></returns>
        public bool GetGainByChannelName(string channelName, out int gain)
        {
            // Returns 0 through gain when no channel matches, so check the bool result before
            // using the value.
            gain = 0;
            foreach (var item in this.ListChannelNameGain)
            {
                // Case-insensitive ordinal match, so "fsc" finds an entry named "FSC".
                if (string.Equals(item.ChannelName, channelName, StringComparison.OrdinalIgnoreCase))
                {
                    gain = item.Gain;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 是否存在这个 ChannelName
        /// </summary>
        /// <param name="channelName"></param>
        /// <returns></returns>
        public bool IsChannelExist(string channelName)
        {
            // Uses the same matching rule as GetGainByChannelName, so both methods agree on
            // whether a name exists.
            foreach (var item in this.ListChannelNameGain)
            {
                if (string.Equals(item.ChannelName, channelName, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 查找ChannelNameGainInfo
        /// </summary>
        /// <param name="channelName"></param>
        /// <returns></returns>
        public DALVEVIK_ChannelNameGainInfo FindChannelNameGainInfo(string channelName)
        {
            foreach (var item in this.ListChannelNameGain)
            {
                if (string.Equals(item.ChannelName, channelName, StringComparison.OrdinalIgnoreCase))
                {
                    return item;
                }
            }
            // Returns null when no entry matches; callers must check for it.
            return null;
        }
    }
}
