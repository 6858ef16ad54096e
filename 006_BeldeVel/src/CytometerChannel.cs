/*
 * Holds the acquisition settings of one signal channel: its hardware channel, AD and DA indices,
 * ringing and fat-peak trigger thresholds, delay, capture length, gain, area and height scaling,
 * and fluorescence labels. The ringing threshold is stored once as RingsongThresHold_User, and
 * RingsongThresHold_Real converts it into the height domain when area thresholding is selected.
 * The copy constructor copies every setting except APDGain. The serialization callbacks run in a
 * fixed order: OnDeserializing sets Version to 0 before fields are read, and OnDeserialized moves
 * the old IsFluorescenceChannel flag into UseFluorescence when no Version value came from the
 * stream.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using TelroVel;
using BeldeVel.HardWare;

namespace BeldeVel
{
    /// <summary>
    ///  信号处理的通道：ID == DALVEVIK_WDMChannelReleation.ChannelFLID
    ///  外部专用该数据时，确保数据是从 Cytometer 而来，不是自己造的，自己主动修改 ID
    ///  
    /// \分层次模型\层次一：样品激光通道的定义\ （界面设计 Tab 1 ）
    /// </summary>
    [Serializable]
    public class CytometerChannel
    {
        private Channel m_Channel;
        private int m_AD_ID;
        private int m_DA_ID;
        private int m_DownThresHold;
        private float m_Delay;
        private int m_Delta;
        private bool m_RTHUse;
        private bool m_DTHUse;

        /// <summary>
        /// Marked NonSerialized, so it is left unset after deserialization, and the copy
        /// constructor does not copy it either.
        /// </summary>
        [NonSerialized]
        public DALVEVIK_APDGain APDGain;

        private int m_RisingTriggerThreshold;
        private int m_DownTriggerThreshold;

        /// <summary>
        /// true：高度阈值  false：面积阈值
        /// </summary>
        public bool UseHeightThreshold { get; set; }

        /// <summary>
        /// 使用的阈值
        /// </summary>
        public int RingsongThresHold_User { get; set; }

        /// <summary>
        /// 振铃触发阈值
        /// </summary>
        public int RingsongThresHold {
            get
            {
                return RingsongThresHold_User;
            }

            set
            {
                // Writing through this property always switches to height thresholding, while
                // writing RingsongThresHold_User directly keeps the current mode.
                UseHeightThreshold = true;
                RingsongThresHold_User = value;
            }
        }

        public int RingsongThresHold_Real
        {
            get
            {
                // In height mode the user value is already a height and is returned unchanged,
                // with no clamping.
                if (UseHeightThreshold == true)
                    return this.RingsongThresHold_User;
                else
                {
                    // Upper bound of the clamp: RangeDeviceMax_H is 2^20 - 1 = 1048575, so with
                    // HeightScaling 1.0 the cap is 1048575.
                    int maxHight = (int)(CytometerRangeDevice.RangeDeviceMax_H * HeightScaling);
                    // Converts an area threshold into a height threshold with the ratio configured
                    // for this AD_ID, and the cast truncates toward zero; for example, a user
                    // value of 5000 with a ratio of 4 gives 1250.
                    int dstRingsongThresHold = (int)(this.RingsongThresHold_User / DALVEVIK_AreaHeightRatioConfig.GetRatio(this.AD_ID));
                    
                    // 数据处理不规则性
                    if (dstRingsongThresHold < 1)
                    {
                        // Zero and negative results are raised to 1.
                        dstRingsongThresHold = 1;
                    }
                    else if (dstRingsongThresHold > maxHight)
                    {
                        dstRingsongThresHold = maxHight;
                    }

                    return dstRingsongThresHold;
                }
            }
        }

        /// <summary>
        /// 通道增益 ,三级荧光级别,标识设置值
        /// </summary>
        public int Gain { get; set; }

        /// <summary>
        /// 通道名字
        /// </summary>
        public string Label { get; set; }

        /// <summary>
        /// 面积高度比例
        /// </summary>
        public float HeightScaling { get; set; }

        public float AreaScaling { get; set; }

        /// <summary>
        /// 主要用于 FCS 文件
        /// </summary>
        public float HAutoFluo { get; set; }
        public float AAutoFluo { get; set; }
        public float HAvalanche { get; set; }

        /// <summary>
        /// 是否荧光通道
        /// </summary>
        public bool UseFluorescence { get; set; }

        public List<string> FluorescenceNames { get; set; }

        /// <summary>
        /// 旧的荧光标志
        /// </summary>
        bool IsFluorescenceChannel { get; set; }

        /// <summary>
        /// Private and not copied by the copy constructor; constructed objects report 1, and only
        /// deserialization can leave it at 0 before the upgrade runs.
        /// </summary>
        int Version { get; set; }

        [OnDeserializing]
        public void OnDeserializing(StreamingContext context)
        {
            this.Version = 0;
        }

        /// <summary>
        /// 升级至新版本
        /// </summary>
        /// <param name="context"></param>
        [OnDeserialized]
        public void OnDeserialized(StreamingContext context)
        {
            // Upgrades older data once. After this step Version is 1, so a second pass would not
            // overwrite UseFluorescence again.
            if (this.Version == 0)
            {
                this.UseFluorescence = this.IsFluorescenceChannel;
                this.Version = 1;
            }

        }

        /// <summary>
        /// FluorescenceNames is left null here, and the copy constructor allows for that.
        /// </summary>
        public CytometerChannel()
        {
            this.Label = "";
            this.Version = 1;
        }

        /// <summary>
        /// 拷贝构造
        /// </summary>
        /// <param name="channel"></param>
        public CytometerChannel (CytometerChannel channel)
        {
            this.Version = 1;

            m_Channel = channel.Channel;

            m_AD_ID = channel.AD_ID;
            m_DA_ID = channel.DA_ID;

            this.RingsongThresHold_User = channel.RingsongThresHold_User;
            this.UseHeightThreshold = channel.UseHeightThreshold;

            m_DownThresHold = channel.DownThresHold;

            m_Delay = channel.Delay;

            m_Delta = channel.Delta;

            m_RTHUse = channel.RTHUse;
            m_DTHUse = channel.DTHUse;

            m_RisingTriggerThreshold = channel.RisingTriggerThreshold;
            m_DownTriggerThreshold = channel.DownTriggerThreshold;

            Gain = channel.Gain;

            Label = channel.Label;

            IsFluorescenceChannel = channel.IsFluorescenceChannel;

            HeightScaling = channel.HeightScaling;

            AreaScaling = channel.AreaScaling;

            // Gives the copy its own list, so adding names to one channel does not change the
            // other.
            this.FluorescenceNames = new List<string>();
            // If the source list is null, the source object itself gets an empty list assigned
            // before its names are copied.
            if (channel.FluorescenceNames == null)
                channel.FluorescenceNames = new List<string>();

            this.FluorescenceNames.AddRange(channel.FluorescenceNames);

            HAutoFluo = channel.HAutoFluo;
            AAutoFluo = channel.AAutoFluo;
            HAvalanche = channel.HAvalanche;

            this.UseFluorescence = channel.UseFluorescence;
        }
        /// <summary>
        /// 振铃触发查询阈值
        /// </summary>
        public int RisingTriggerThreshold
        {
            get { return m_RisingTriggerThreshold; }
            set { m_RisingTriggerThreshold = value; }
        }
        /// <summary>
        /// 振铃触发下降阈值
        /// </summary>
        public int DownTriggerThreshold
        {
            get { return m_DownTriggerThreshold; }
            set { m_DownTriggerThreshold = value; }
        }
        /// <summary>
        /// 胖峰截止值
        /// </summary>
        public int DownThresHold
        {
            get { return m_DownThresHold; }
            set { m_DownThresHold = value; }
        }
        /// <summary>
        /// 触发延时
        /// </summary>
        public float Delay
        {
            get { return m_Delay; }
            set { m_Delay = value; }
        }
        /// <summary>
        /// 截取长度
        /// </summary>
        public int Delta
        {
            get { return m_Delta; }
            set { m_Delta = value; }
        }
        /// <summary>
        /// 信号通道
        /// </summary>
        public Channel Channel
        {
            get { return m_Channel; }
            set { m_Channel = value; }
        }

        /// <summary>
        /// 面积ID
        /// </summary>
        public int AD_ID
        {
            get { return m_AD_ID; }
            set { m_AD_ID = value; }
        }

        /// <summary>
        /// 对应高压通道
        /// </summary>
        public int DA_ID
        {
            get { return m_DA_ID; }
            set { m_DA_ID = value; }
        }
        /// <summary>
        /// 胖峰截至阈值使用
        /// </summary>
        public bool DTHUse
        {
            get { return m_DTHUse; }
            set { m_DTHUse = value; }
        }
        /// <summary>
        /// 振铃触发使用
        /// </summary>
        public bool RTHUse
        {
            get { return m_RTHUse; }
            set { m_RTHUse = value; }
        }

        /// <summary>
        /// 是否荧光通道
        /// </summary>
        /// <returns></returns>
        public bool IsFluorescence()
        {
            // The decision depends only on where ChannelID falls in the enum range FL1 to FL_End
            // inclusive, and not on the UseFluorescence flag.
            EnumChannelDefine dstID = this.m_Channel.ChannelID;
            if (dstID >= EnumChannelDefine.FL1 &&
                dstID <= EnumChannelDefine.FL_End)
            {
                return true;
            }

            return false;
        }
    }
}
