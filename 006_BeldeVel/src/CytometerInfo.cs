/*
 * Holds one cytometer's identity data, its detector channel list and the acquisition signal list
 * derived from that channel list, and keeps them consistent as settings move between instances.
 * Name lookups go through FindChannel, which matches a name against each channel's own name or any
 * of its FluorescenceNames, ignoring case, and most other methods build on that match.
 * UpdateListSignal rebuilds ListSignal from ListChannels, so it should run after channels, their
 * fluorescence use or the width channel change. CopyCollectParameters runs it last, after
 * repairing the trigger logic and width channel with UpdateTriggerLogicAndWidth. Serialization
 * hooks write the two dates as UTC and turn them back into local time on load.
 */
using System;
using System.Collections.Generic;
namespace BeldeVel
{
    [Serializable]
    public class CytometerInfo
    {
        private CytometerType m_cytometerType;
        private int m_FluidicsSample;
        private int m_FluidicsSheath;
        /// <summary>
        /// Starts as true on new instances; both copy paths take the source's value instead.
        /// </summary>
        private bool m_WexAuto = true;
        private float m_WEF;
        private int m_BIAS_TC;
        private int m_AWECO;
        private string m_CytometerTypeName;
        /// <summary>
        /// Channel list that every lookup searches in list order, so when two channels could match
        /// a name the earlier one wins.
        /// </summary>
        private List<CytometerChannel> m_ListChannels;
        private string m_CytometerVersion;
        /// <summary>
        /// Either generated from ListChannels by UpdateListSignal or copied from another instance;
        /// lookups tie its entries to channels by ChannelID and signal type.
        /// </summary>
        private List<TelroVel.SignalInfo> m_ListSignal;
        private string m_SerialNO;
        private string m_Spec;
        private string m_Manufacturer;
        private DateTime m_ProductionDate;
        private string m_FirmwareBulidVersion;
        private DateTime m_FirmwareBulidDate;
        private string m_HardwareVersion;
        private string m_FPGAVersion;
        /// <summary>
        /// Names the channel the width signal is built from. Lookups keep it set to a channel's own
        /// ChannelName rather than one of its FluorescenceNames where a match exists, and after
        /// deserialization an empty value falls back to the trigger logic's primary channel.
        /// </summary>
        private string m_WidthChannelName;
        /// <summary>
        /// Default for new instances, and the value both copy paths use whenever the source's
        /// TimeScale is zero or negative.
        /// </summary>
        private float m_TimeScale = 0.16f;
        private int m_DigitalGain;
        private CytometerTriggerLogic m_CytometerTriggerLogic;
        /// <summary>
        /// Not part of the serialized state; it lives only on the running object.
        /// </summary>
        [NonSerialized]
        private EnumSensitivityMode m_SensitivityMode;
        /// <summary>
        /// Also kept out of the serialized state, and neither the copy constructor nor Copy takes
        /// this or SensitivityMode from the source.
        /// </summary>
        [NonSerialized]
        private float m_DelayMultiplier = 1.5f;
        /// <summary>
        /// OptionalField lets streams that lack this field still load.
        /// </summary>
        [System.Runtime.Serialization.OptionalField]
        private EnumSamplingMode m_usedSamplingMode = EnumSamplingMode.Unknown;
        /// <summary>
        /// Strings start empty and both lists start empty rather than null, so lookups and Copy can
        /// run on a fresh instance. DigitalGain starts at 10, and both dates start at DateTime's
        /// default value.
        /// </summary>
        public CytometerInfo()
        {
            this.m_CytometerTypeName = "";
            this.m_CytometerVersion = "";
            this.m_SerialNO = "";
            this.m_Spec = "";
            this.m_Manufacturer = "";
            this.m_ProductionDate = new DateTime();
            this.m_FirmwareBulidVersion = "";
            this.m_FirmwareBulidDate = new DateTime();
            this.m_HardwareVersion = "";
            this.m_FPGAVersion = "";
            this.ListChannels = new List<CytometerChannel>();
            this.ListSignal = new List<TelroVel.SignalInfo>();
            m_WidthChannelName = "";
            m_DigitalGain = 10;
        }
        /// <summary>
        /// Unlike Copy, this builds a new CytometerChannel from each source channel, so the two
        /// instances hold distinct channel objects. Signal entries are added as they are, and
        /// DelayMultiplier, SensitivityMode and UsedSamplingMode are not taken from the source.
        /// </summary>
        public CytometerInfo(CytometerInfo cytometerInfo)
        {
            this.m_cytometerType = cytometerInfo.CytometerType;
            this.m_ListChannels = new List<CytometerChannel>();
            this.m_ListSignal = new List<TelroVel.SignalInfo>();
            this.AWECO = cytometerInfo.AWECO;
            this.m_BIAS_TC = cytometerInfo.BIAS_TC;
            this.m_CytometerTypeName = cytometerInfo.CytometerTypeName;
            this.m_CytometerVersion = cytometerInfo.CytometerVersion;
            this.m_FirmwareBulidDate = cytometerInfo.FirmwareBulidDate;
            this.m_FirmwareBulidVersion = cytometerInfo.FirmwareBulidVersion;
            this.m_FluidicsSample = cytometerInfo.FluidicsSample;
            this.m_FluidicsSheath = cytometerInfo.FluidicsSheath;
            this.m_FPGAVersion = cytometerInfo.FPGAVersion;
            this.m_HardwareVersion = cytometerInfo.HardwareVersion;
            this.m_ListChannels.Clear();
            for (int i = 0; i < cytometerInfo.ListChannels.Count; i++)
            {
                CytometerChannel channel = new CytometerChannel(cytometerInfo.ListChannels[i]);
                this.m_ListChannels.Add(channel);
            }
            this.m_ListSignal.Clear();
            for (int i = 0; i < cytometerInfo.ListSignal.Count; i++)
            {
                this.m_ListSignal.Add(cytometerInfo.ListSignal[i]);
            }
            this.m_Manufacturer = cytometerInfo.Manufacturer;
            this.m_ProductionDate = cytometerInfo.ProductionDate;
            this.m_SerialNO = cytometerInfo.SerialNO;
            this.m_Spec = cytometerInfo.Spec;
            this.m_WEF = cytometerInfo.WEF;
            this.m_WexAuto = cytometerInfo.WexAuto;
            this.m_CytometerTriggerLogic = cytometerInfo.CytometerTriggerLogic;
            // The width name is resolved against this instance's channels, which the loop above
            // has just filled, so this step must come after it. An alias is replaced by the owning
            // channel's name and an unknown name is kept. Example: if channel FL1 lists FITC and
            // the source width name is "fitc", the result is "FL1".
            CytometerChannel channelWidth = FindChannel(cytometerInfo.WidthChannelName);
            if (channelWidth != null)
            {
                m_WidthChannelName = channelWidth.Channel.ChannelName;
            }
            else
            {
                m_WidthChannelName = cytometerInfo.WidthChannelName;
            }
            m_DigitalGain = cytometerInfo.DigitalGain;
            // A TimeScale of zero or less is treated as unset and replaced by the 0.16 default.
            if (cytometerInfo.TimeScale > 0)
            {
                m_TimeScale = cytometerInfo.TimeScale;
            }
            else
            {
                m_TimeScale = 0.16f;
            }
        }
        public int DigitalGain
        {
            get { return m_DigitalGain; }
            set { m_DigitalGain = value; }
        }
        public float TimeScale
        {
            get { return m_TimeScale; }
            set { m_TimeScale = value; }
        }
        public CytometerType CytometerType
        {
            get { return this.m_cytometerType; }
            set { this.m_cytometerType = value; }
        }
        public string FPGAVersion
        {
            get { return this.m_FPGAVersion; }
            set { this.m_FPGAVersion = value; }
        }
        public string HardwareVersion
        {
            get { return this.m_HardwareVersion; }
            set { this.m_HardwareVersion = value; }
        }
        public DateTime FirmwareBulidDate
        {
            get { return this.m_FirmwareBulidDate; }
            set { this.m_FirmwareBulidDate = value; }
        }
        public string FirmwareBulidVersion
        {
            get { return this.m_FirmwareBulidVersion; }
            set { this.m_FirmwareBulidVersion = value; }
        }
        public DateTime ProductionDate
        {
            get { return m_ProductionDate; }
            set { m_ProductionDate = value; }
        }
        public string Manufacturer
        {
            get { return this.m_Manufacturer; }
            set { this.m_Manufacturer = value; }
        }
        public string Spec
        {
            get { return this.m_Spec; }
            set { this.m_Spec = value; }
        }
        public string SerialNO
        {
            get { return this.m_SerialNO; }
            set { this.m_SerialNO = value; }
        }
        /// <summary>
        /// The inequality checks in this setter and the next three only skip storing a value that
        /// is already held; they have no other effect.
        /// </summary>
        public int FluidicsSheath
        {
            get { return this.m_FluidicsSheath; }
            set
            {
                if (this.m_FluidicsSheath != value)
                {
                    this.m_FluidicsSheath = value;
                }
            }
        }
        public int FluidicsSample
        {
            get { return this.m_FluidicsSample; }
            set
            {
                if (this.m_FluidicsSample != value)
                {
                    this.m_FluidicsSample = value;
                }
            }
        }
        public bool WexAuto
        {
            get { return this.m_WexAuto; }
            set
            {
                if (this.m_WexAuto != value)
                {
                    this.m_WexAuto = value;
                }
            }
        }
        public float WEF
        {
            get { return this.m_WEF; }
            set
            {
                if (this.m_WEF != value)
                {
                    this.m_WEF = value;
                }
            }
        }
        public int BIAS_TC
        {
            get { return this.m_BIAS_TC; }
            set { this.m_BIAS_TC = value; }
        }
        public int AWECO
        {
            get { return this.m_AWECO; }
            set { this.m_AWECO = value; }
        }
        public string CytometerTypeName
        {
            get { return this.m_CytometerTypeName; }
            set { this.m_CytometerTypeName = value; }
        }
        /// <summary>
        /// The setter replaces the list object itself; Copy, the copy constructor and
        /// UpdateListSignal read Count and Clear on it, so it must not be null.
        /// </summary>
        public List<CytometerChannel> ListChannels
        {
            get { return m_ListChannels; }
            set { m_ListChannels = value; }
        }
        public string CytometerVersion
        {
            get { return this.m_CytometerVersion; }
            set { this.m_CytometerVersion = value; }
        }
        public List<TelroVel.SignalInfo> ListSignal
        {
            get { return m_ListSignal; }
            set { m_ListSignal = value; }
        }
        public CytometerTriggerLogic CytometerTriggerLogic
        {
            get { return m_CytometerTriggerLogic; }
            set
            {
                m_CytometerTriggerLogic = value;
            }
        }
        public string WidthChannelName
        {
            get
            {
                return m_WidthChannelName;
            }
            set
            {
                m_WidthChannelName = value;
            }
        }
        /// <summary>
        /// Overwrites this instance in place with the source's values. Channel objects are added by
        /// reference, so afterwards both instances share the same CytometerChannel objects and a
        /// change made through one is seen through the other. Both lists of this instance are
        /// cleared rather than replaced, so they must exist beforehand.
        /// </summary>
        public void Copy(CytometerInfo cytometerInfo)
        {
            this.m_cytometerType = cytometerInfo.CytometerType;
            this.m_AWECO = cytometerInfo.AWECO;
            this.m_BIAS_TC = cytometerInfo.BIAS_TC;
            this.m_CytometerTypeName = cytometerInfo.CytometerTypeName;
            this.m_CytometerVersion = cytometerInfo.CytometerVersion;
            this.m_FirmwareBulidDate = cytometerInfo.FirmwareBulidDate;
            this.m_FirmwareBulidVersion = cytometerInfo.FirmwareBulidVersion;
            this.m_FluidicsSample = cytometerInfo.FluidicsSample;
            this.m_FluidicsSheath = cytometerInfo.FluidicsSheath;
            this.m_FPGAVersion = cytometerInfo.FPGAVersion;
            this.m_HardwareVersion = cytometerInfo.HardwareVersion;
            this.m_ListChannels.Clear();
            for (int i = 0; i < cytometerInfo.ListChannels.Count; i++)
            {
                this.m_ListChannels.Add(cytometerInfo.ListChannels[i]);
            }
            this.m_ListSignal.Clear();
            for (int i = 0; i < cytometerInfo.ListSignal.Count; i++)
            {
                this.m_ListSignal.Add(cytometerInfo.ListSignal[i]);
            }
            this.m_Manufacturer = cytometerInfo.Manufacturer;
            this.m_ProductionDate = cytometerInfo.ProductionDate;
            this.m_SerialNO = cytometerInfo.SerialNO;
            this.Spec = cytometerInfo.Spec;
            this.m_WEF = cytometerInfo.WEF;
            this.m_WexAuto = cytometerInfo.WexAuto;
            this.m_CytometerTriggerLogic = cytometerInfo.CytometerTriggerLogic;
            // As in the copy constructor, the width name is matched against the channels just
            // copied in, so these steps must stay in this order.
            CytometerChannel channelWidth = FindChannel(cytometerInfo.WidthChannelName);
            if (channelWidth != null)
            {
                m_WidthChannelName = channelWidth.Channel.ChannelName;
            }
            else
            {
                m_WidthChannelName = cytometerInfo.WidthChannelName;
            }
            m_DigitalGain = cytometerInfo.DigitalGain;
            if (cytometerInfo.TimeScale > 0)
            {
                m_TimeScale = cytometerInfo.TimeScale;
            }
            else
            {
                m_TimeScale = 0.16f;
            }
        }
        /// <summary>
        /// Returns the AD_ID of the channel the signal belongs to, or -1 when FindChannel finds
        /// none. That includes every signal whose type is neither H nor A, such as the width and
        /// time entries UpdateListSignal appends.
        /// </summary>
        public int FindADID(TelroVel.SignalInfo signal)
        {
            CytometerChannel channel = FindChannel(signal);
            if (channel != null)
            {
                return channel.AD_ID;
            }
            return -1;
        }
        /// <summary>
        /// Same lookup as FindADID but returns DA_ID; -1 means no channel was found.
        /// </summary>
        public int FindDAID(TelroVel.SignalInfo signal)
        {
            CytometerChannel channel = FindChannel(signal);
            if (channel != null)
            {
                return channel.DA_ID;
            }
            return -1;
        }
        /// <summary>
        /// Only H and A signals are tied to a channel, looked up by the signal's ChannelName; every
        /// other signal type yields null without a search.
        /// </summary>
        public CytometerChannel FindChannel(TelroVel.SignalInfo signal)
        {
            switch (signal.ChannelSignalType)
            {
                case TelroVel.EnumChannelSignalType.H:
                case TelroVel.EnumChannelSignalType.A:
                    return FindChannel(signal.ChannelName);
                default:
                    return null;
            }
        }
        /// <summary>
        /// For each channel in order, tests the channel's own name first and then each of its
        /// FluorescenceNames, ignoring case. The first hit wins, so an alias shared by two channels
        /// resolves to the earlier one, and null FluorescenceNames are skipped. Example: searching
        /// "pe" in [FSC, FL2 with names {PE}] returns FL2. A null or unmatched name returns null.
        /// </summary>
        public CytometerChannel FindChannel(string strChannelName)
        {
            foreach (CytometerChannel channel in ListChannels)
            {
                if (string.Equals(channel.Channel.ChannelName, strChannelName, StringComparison.OrdinalIgnoreCase))
                {
                    return channel;
                }
                if (channel.FluorescenceNames != null)
                {
                    foreach (string strName in channel.FluorescenceNames)
                    {
                        if (string.Equals(strName, strChannelName, StringComparison.OrdinalIgnoreCase))
                        {
                            return channel;
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Same matching rules and order as FindChannel, but returns the position in ListChannels,
        /// or -1, so the index always points at the channel FindChannel would return.
        /// </summary>
        public int FindChannelIndex(string strChannelName)
        {
            CytometerChannel findChannel = null;
            for (int i = 0; i < ListChannels.Count; i++)
            {
                findChannel = ListChannels[i];
                if (string.Equals(findChannel.Channel.ChannelName, strChannelName, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
                if (findChannel.FluorescenceNames != null)
                {
                    foreach (string str in findChannel.FluorescenceNames)
                    {
                        if (string.Equals(str, strChannelName, StringComparison.OrdinalIgnoreCase))
                        {
                            return i;
                        }
                    }
                }
            }
            return -1;
        }
        /// <summary>
        /// Resolves the name to a channel first, then returns the index of the first ListSignal
        /// entry with that channel's ChannelID and the requested type, or -1 if either step fails.
        /// Because matching uses ChannelID, a fluorescence alias finds the signals of the channel
        /// that owns it.
        /// </summary>
        public int FindSignalIndex(string strChannelName, TelroVel.EnumChannelSignalType signalType)
        {
            CytometerChannel findChannel = FindChannel(strChannelName);
            if (findChannel != null)
            {
                for (int i = 0; i < ListSignal.Count; i++)
                {
                    TelroVel.SignalInfo signal = ListSignal[i];
                    if (signal.ChannelID == findChannel.Channel.ChannelID && signal.ChannelSignalType == signalType)
                    {
                        return i;
                    }
                }
            }
            return -1;
        }
        /// <summary>
        /// Same search as FindSignalIndex, but a miss returns a newly constructed SignalInfo rather
        /// than null, so callers cannot detect a miss with a null check and must inspect the
        /// returned fields.
        /// </summary>
        public TelroVel.SignalInfo FindSignal(string strChannelName, TelroVel.EnumChannelSignalType signalType)
        {
            CytometerChannel findChannel = FindChannel(strChannelName);
            if (findChannel != null)
            {
                for (int i = 0; i < ListSignal.Count; i++)
                {
                    TelroVel.SignalInfo signal = ListSignal[i];
                    if (signal.ChannelID == findChannel.Channel.ChannelID && signal.ChannelSignalType == signalType)
                    {
                        return signal;
                    }
                }
            }
            return new TelroVel.SignalInfo();
        }
        /// <summary>
        /// Like FindSignal, but the channel is chosen by AD_ID through FindChannelByADID; a miss at
        /// either step also returns a new SignalInfo.
        /// </summary>
        public TelroVel.SignalInfo FindSignalByADID(int ADID, TelroVel.EnumChannelSignalType signalType)
        {
            CytometerChannel findChannel = FindChannelByADID(ADID);
            if (findChannel != null)
            {
                for (int i = 0; i < ListSignal.Count; i++)
                {
                    TelroVel.SignalInfo signal = ListSignal[i];
                    if (signal.ChannelID == findChannel.Channel.ChannelID && signal.ChannelSignalType == signalType)
                    {
                        return signal;
                    }
                }
            }
            return new TelroVel.SignalInfo();
        }
        /// <summary>
        /// Returns the first channel whose AD_ID equals the argument, or null; if several channels
        /// share an AD_ID, only the earliest can ever be found.
        /// </summary>
        public CytometerChannel FindChannelByADID(int ADID)
        {
            foreach (CytometerChannel channel in ListChannels)
            {
                if (channel.AD_ID == ADID)
                {
                    return channel;
                }
            }
            return null;
        }
        /// <summary>
        /// Selects which per-channel signals UpdateListSignal generates: none, H only, A only, or
        /// both.
        /// </summary>
        private enum ContainSignalType
        {
            None,
            HeightOnly,
            AreaOnly,
            AreaAndHeight
        }
        /// <summary>
        /// Scans the list for any A and any H entries and reports the combination. Other signal
        /// types such as width and time are ignored, and an empty list gives None. Example: a list
        /// with one H entry, one A entry and the time entry returns AreaAndHeight.
        /// </summary>
        private ContainSignalType CheckContainSignalType(List<TelroVel.SignalInfo> listSignal)
        {
            bool bContainHeight = false;
            bool bContainArea = false;
            foreach (TelroVel.SignalInfo info in listSignal)
            {
                if (info.ChannelSignalType == TelroVel.EnumChannelSignalType.A)
                {
                    bContainArea = true;
                }
                else if (info.ChannelSignalType == TelroVel.EnumChannelSignalType.H)
                {
                    bContainHeight = true;
                }
            }
            if (bContainHeight && bContainArea)
            {
                return ContainSignalType.AreaAndHeight;
            }
            if (bContainHeight && !bContainArea)
            {
                return ContainSignalType.HeightOnly;
            }
            if (!bContainHeight && bContainArea)
            {
                return ContainSignalType.AreaOnly;
            }
            return ContainSignalType.None;
        }
        /// <summary>
        /// Rebuilds ListSignal keeping the mix of H and A signals it holds now. If the list is
        /// empty or holds only width and time entries, that mix is None and only those two entries
        /// remain.
        /// </summary>
        public void UpdateListSignal()
        {
            UpdateListSignal(true, false, false);
        }
        /// <summary>
        /// Rebuilds ListSignal with an explicitly chosen mix; passing false for both leaves only
        /// the width and time signals.
        /// </summary>
        public void UpdateListSignal(bool isSignalAreaAvailable, bool isSignalHeightAvailable)
        {
            UpdateListSignal(false, isSignalAreaAvailable, isSignalHeightAvailable);
        }
        /// <summary>
        /// The current signal mix is read before the list is cleared, which is why
        /// CheckContainSignalType runs first when keepSignalType is set.
        /// </summary>
        private void UpdateListSignal(bool keepSignalType, bool isSignalAreaAvailable, bool isSignalHeightAvailable)
        {     
            ContainSignalType containSignalType = ContainSignalType.None;
            if (keepSignalType)
            {
                containSignalType = CheckContainSignalType(this.ListSignal);
            }
            else if (isSignalAreaAvailable && isSignalHeightAvailable)
            {
                containSignalType = ContainSignalType.AreaAndHeight;
            }
            else if (isSignalAreaAvailable)
            {
                containSignalType = ContainSignalType.AreaOnly;
            }
            else if (isSignalHeightAvailable)
            {
                containSignalType = ContainSignalType.HeightOnly;
            }
            // From here the list is regenerated in ListChannels order. For each channel an H
            // signal and an A signal are built and at most those two are added. Example: four
            // channels with AreaAndHeight, one of them a fluorescence channel with UseFluorescence
            // false, give 3 × 2 channel signals plus width and time, eight entries in all.
            ListSignal.Clear();
            for (int i = 0; i < ListChannels.Count; i++)
            {
                CytometerChannel findChannel = ListChannels[i];
                TelroVel.SignalInfo heightSignal = new TelroVel.SignalInfo();
                heightSignal.ChannelID = findChannel.Channel.ChannelID;
                // Both branches keep the channel's own ChannelName and differ only in the label. A
                // missing label becomes string.Empty, so a null label never reaches a signal.
                if (!string.IsNullOrEmpty(findChannel.Label))
                {
                    heightSignal.ChannelName = findChannel.Channel.ChannelName;
                    heightSignal.Label = findChannel.Label;
                }
                else
                {
                    heightSignal.ChannelName = findChannel.Channel.ChannelName;
                    heightSignal.Label = string.Empty;
                }
                heightSignal.ChannelSignalType = TelroVel.EnumChannelSignalType.H;
                // The lower bound is RangeDeviceMin_H times the channel's HeightScaling, cast to
                // int, which drops the fraction toward zero; a product of 12.7, for instance,
                // becomes 12. The upper bound is the fixed software maximum and is not scaled.
                heightSignal.RangeDeviceMin = (int)(CytometerRangeDevice.RangeDeviceMin_H * findChannel.HeightScaling);
                heightSignal.RangeDeviceMax = CytometerRangeDevice.RangeSoftWareMax_H;

                TelroVel.SignalInfo areaSignal = new TelroVel.SignalInfo();
                areaSignal.ChannelID = findChannel.Channel.ChannelID;
                if (!string.IsNullOrEmpty(findChannel.Label))
                {
                    areaSignal.ChannelName = findChannel.Channel.ChannelName;
                    areaSignal.Label = findChannel.Label;
                }
                else
                {
                    areaSignal.ChannelName = findChannel.Channel.ChannelName;
                    areaSignal.Label = string.Empty;
                }
                areaSignal.ChannelSignalType = TelroVel.EnumChannelSignalType.A;
                // Unlike the H signal, the A lower bound divides by AreaScaling before the
                // truncating cast; the maximum again stays fixed.
                areaSignal.RangeDeviceMin = (int)(CytometerRangeDevice.RangeDeviceMin_A / findChannel.AreaScaling);
                areaSignal.RangeDeviceMax = CytometerRangeDevice.RangeSoftWareMax_A;
                // Non-fluorescence channels always contribute signals and fluorescence channels
                // only when UseFluorescence is set; with a None mix no channel contributes
                // anything.
                if (!findChannel.IsFluorescence() || findChannel.UseFluorescence)
                {
                    if (containSignalType == ContainSignalType.AreaAndHeight)
                    {
                        ListSignal.Add(heightSignal);
                        ListSignal.Add(areaSignal);
                    }
                    else if (containSignalType == ContainSignalType.HeightOnly)
                    {
                        ListSignal.Add(heightSignal);
                    }
                    else if (containSignalType == ContainSignalType.AreaOnly)
                    {
                        ListSignal.Add(areaSignal);
                    }
                }
            }
            // The width and time entries are appended after all channel signals on every rebuild,
            // whatever the mix, so they are always the last two entries. The width signal's name
            // is WidthChannelName followed by "-Width", for example "FSC-Width", so
            // WidthChannelName should be settled before the rebuild, as CopyCollectParameters
            // does.
            TelroVel.SignalInfo widthChannel = new TelroVel.SignalInfo();
            widthChannel.ChannelID = TelroVel.EnumChannelDefine.WIDTH;
            widthChannel.ChannelName = string.Empty;
            widthChannel.SignalName = WidthChannelName + "-Width";
            widthChannel.ChannelSignalType = TelroVel.EnumChannelSignalType.W;
            widthChannel.RangeDeviceMin = 0;
            widthChannel.RangeDeviceMax = 9999;
            ListSignal.Add(widthChannel);

            // The time entry has signal type None, so FindChannel(signal) and
            // CheckContainSignalType both pass over it.
            TelroVel.SignalInfo timeChannel = new TelroVel.SignalInfo();
            timeChannel.ChannelID = TelroVel.EnumChannelDefine.TIME;
            timeChannel.ChannelName = string.Empty;
            timeChannel.SignalName = "Time";
            timeChannel.ChannelSignalType = TelroVel.EnumChannelSignalType.None;
            timeChannel.RangeDeviceMin = 0;
            timeChannel.RangeDeviceMax = 899999999;
            ListSignal.Add(timeChannel);
        }
        /// <summary>
        /// Refreshes the Label of each fluorescence signal from its channel without rebuilding the
        /// list, so order, ranges and signals copied from elsewhere stay as they are. Signals with
        /// no matching channel keep their label, and each updated signal is stored back at index i.
        /// </summary>
        public void SynchronizeListSignal()
        {
            for (int i = 0; i < ListSignal.Count; i++)
            {
                TelroVel.SignalInfo signal = ListSignal[i];
                CytometerChannel channel = FindChannel(signal);
                if (signal.IsFluorescenceChannel() && (channel != null))
                {
                    signal.Label = channel.Label;
                    ListSignal[i] = signal;
                }
            }
        }
        /// <summary>
        /// Resolves a name to a channel that is in use: non-fluorescence channels always count,
        /// fluorescence channels only when UseFluorescence is true, and an unknown name gives null.
        /// </summary>
        private CytometerChannel GetUsedChannel(string channelName)
        {
            CytometerChannel findChannel = FindChannel(channelName);
            if (findChannel == null)
            {
                return null;
            }
            if (findChannel.IsFluorescence())
            {
                return findChannel.UseFluorescence ? findChannel : null;
            }
            return findChannel;
        }
        /// <summary>
        /// Repairs the trigger settings and the width channel so that they name channels this
        /// instance uses. It works on a local copy of the trigger logic, which is assigned back to
        /// CytometerTriggerLogic before the width step.
        /// </summary>
        public void UpdateTriggerLogicAndWidth()
        {
            bool revertToDefault = false;
            CytometerTriggerLogic triggerLogic = this.CytometerTriggerLogic;
            // A usable primary is rewritten to its channel's own name, turning an alias into the
            // channel name. If the primary is unusable and channels exist, the first channel is
            // chosen and revertToDefault is set, which later overwrites the whole trigger setup.
            // With no channels the primary name is left untouched.
            CytometerChannel primaryChannel = GetUsedChannel(triggerLogic.PrimaryChannelName);
            if (primaryChannel != null)
            {
                triggerLogic.PrimaryChannelName = primaryChannel.Channel.ChannelName;
            }
            else if (ListChannels.Count > 0)
            {
                triggerLogic.PrimaryChannelName = ListChannels[0].Channel.ChannelName;
                revertToDefault = true;
            }

            // A second channel is checked only when one is named and a logic is active. An
            // unusable second channel is cleared, its threshold type goes back to AutoThreshold,
            // and this also triggers the full reset below.
            if (!string.IsNullOrEmpty(triggerLogic.SecondChannelName) && triggerLogic.TriggerLogic != EnumTriggerLogicDefine.None)
            {
                CytometerChannel secondChannel = GetUsedChannel(triggerLogic.SecondChannelName);
                if (secondChannel != null)
                {
                    triggerLogic.SecondChannelName = secondChannel.Channel.ChannelName;
                }
                else
                {
                    triggerLogic.SecondChannelName = "";
                    triggerLogic.SecondChannelTpye = EnumThresholdTypeDefine.AutoThreshold;
                    revertToDefault = true;
                }
            }
            // A second channel equal to the primary, ignoring case, adds nothing, so the
            // combination is dropped; the next check then sees an empty second name and keeps the
            // logic at None.
            if (string.Equals(triggerLogic.PrimaryChannelName, triggerLogic.SecondChannelName, StringComparison.OrdinalIgnoreCase))
            {
                triggerLogic.SecondChannelName = "";
                triggerLogic.TriggerLogic = EnumTriggerLogicDefine.None;
                triggerLogic.SecondChannelTpye = EnumThresholdTypeDefine.AutoThreshold;
            }
            // An empty second name cannot take part in a combination, so the logic is forced to
            // None here even if it arrived active.
            if (string.IsNullOrEmpty(triggerLogic.SecondChannelName))
            {
                triggerLogic.TriggerLogic = EnumTriggerLogicDefine.None;
                triggerLogic.SecondChannelTpye = EnumThresholdTypeDefine.AutoThreshold;
            }
            // The reset replaces the choices made above. The primary becomes "FSC" whether or not
            // this instance has a channel of that name, both threshold types become AutoThreshold,
            // and the combination is removed. Example: an unused primary FL3 with ListChannels
            // [FSC, SSC] is first set to FSC and then reset, ending as FSC with logic None.
            if (revertToDefault)
            {
                triggerLogic.PrimaryChannelName = "FSC";
                triggerLogic.PrimaryChannelType = EnumThresholdTypeDefine.AutoThreshold;

                triggerLogic.SecondChannelName = string.Empty;
                triggerLogic.SecondChannelTpye = EnumThresholdTypeDefine.AutoThreshold;

                triggerLogic.TriggerLogic = EnumTriggerLogicDefine.None;
            }
            this.CytometerTriggerLogic = triggerLogic;
            // The width channel gets similar treatment. A used channel keeps its channel name,
            // while a null or unusable name is replaced by the first channel's name; with an empty
            // channel list the name stays as it was.
            if (WidthChannelName != null)
            {
                CytometerChannel channel = GetUsedChannel(WidthChannelName);
                if (channel != null)
                {
                    WidthChannelName = channel.Channel.ChannelName;
                }
                else if (ListChannels.Count > 0)
                {
                    WidthChannelName = ListChannels[0].Channel.ChannelName;
                }
            }
            else if (ListChannels.Count > 0)
            {
                WidthChannelName = ListChannels[0].Channel.ChannelName;
            }
        }
        public EnumSensitivityMode SensitivityMode
        {
            get { return this.m_SensitivityMode; }
            set { this.m_SensitivityMode = value; }
        }
        public float DelayMultiplier
        {
            get { return this.m_DelayMultiplier; }
            set { this.m_DelayMultiplier = value; }
        }
        public EnumSamplingMode UsedSamplingMode
        {
            get
            {
                return this.m_usedSamplingMode;
            }
            set
            {
                this.m_usedSamplingMode = value;
            }
        }
        /// <summary>
        /// Finds the first channel with the given ChannelID and writes its name and label to the
        /// ref arguments. When no channel matches, both arguments keep whatever the caller passed
        /// in, so callers should fill them with fallbacks first.
        /// </summary>
        public void AnalyzeSignalName(TelroVel.EnumChannelDefine channelID, ref string strChannelName, ref string strLabel)
        {
            foreach (CytometerChannel channel in ListChannels)
            {
                if (channelID == channel.Channel.ChannelID)
                {
                    strChannelName = channel.Channel.ChannelName;
                    strLabel = channel.Label;
                    return;
                }
            }
        }
        /// <summary>
        /// Copies Delay, Delta, both scalings, HAutoFluo and HAvalanche from another instance. This
        /// is done for every channel here whose name resolves there, aliases included. Channels
        /// with no counterpart keep their values, and nothing else on this instance changes.
        /// </summary>
        public void SetDeviceParameters(CytometerInfo cytometerSys)
        {
            for (int i = 0; i < ListChannels.Count; i++)
            {
                CytometerChannel channel = ListChannels[i];
                CytometerChannel findChannel = cytometerSys.FindChannel(channel.Channel.ChannelName);
                if (findChannel != null)
                {
                    channel.Delay = findChannel.Delay;
                    channel.Delta = findChannel.Delta;
                    channel.HeightScaling = findChannel.HeightScaling;
                    channel.AreaScaling = findChannel.AreaScaling;
                    channel.HAutoFluo = findChannel.HAutoFluo;
                    channel.HAvalanche = findChannel.HAvalanche;
                }
            }
        }
        /// <summary>
        /// Applies a source's acquisition settings to the matching channels of this instance, then
        /// rebuilds the derived state. Matching runs from each source channel to this instance by
        /// name, so several source channels can land on one target, and the last one processed
        /// wins.
        /// </summary>
        public void CopyCollectParameters(CytometerInfo cytometerSrc)
        {
            List<CytometerChannel> listEnable = new List<CytometerChannel>();
            for (int i = 0; i < cytometerSrc.ListChannels.Count; i++)
            {
                CytometerChannel channel = cytometerSrc.ListChannels[i];
                CytometerChannel findChannel = FindChannel(channel.Channel.ChannelName);
                if (findChannel != null)
                {
                    findChannel.Gain = channel.Gain;
                    findChannel.RTHUse = channel.RTHUse;
                    findChannel.RingsongThresHold_User = channel.RingsongThresHold_User;
                    findChannel.UseHeightThreshold = channel.UseHeightThreshold;                  
                    findChannel.RisingTriggerThreshold = channel.RisingTriggerThreshold;
                    findChannel.DTHUse = channel.DTHUse;
                    findChannel.DownThresHold = channel.DownThresHold;
                    findChannel.DownTriggerThreshold = channel.DownTriggerThreshold;
                    findChannel.Label = channel.Label;
                    findChannel.UseFluorescence = channel.UseFluorescence;
                    // The channel object is replaced by one that keeps this instance's ChannelID
                    // but takes the source's ChannelName, so a target found through an alias is
                    // renamed to the name the source used.
                    TelroVel.Channel newChannel = new TelroVel.Channel();
                    newChannel.ChannelID = findChannel.Channel.ChannelID;
                    newChannel.ChannelName = channel.Channel.ChannelName;
                    findChannel.Channel = newChannel;
                    listEnable.Add(findChannel);
                }
            }
            // The source's signal list is copied in before the rebuild, so that UpdateListSignal
            // below keeps the source's mix of H and A signals rather than this instance's previous
            // one.
            this.m_ListSignal.Clear();
            for (int i = 0; i < cytometerSrc.ListSignal.Count; i++)
            {
                this.m_ListSignal.Add(cytometerSrc.ListSignal[i]);
            }
            // Each channel here that no source channel matched has UseFluorescence turned off, so
            // after the rebuild only matched fluorescence channels produce signals.
            for (int i = 0; i < this.ListChannels.Count; i++)
            {
                CytometerChannel channel = this.ListChannels[i];
                if (!listEnable.Contains(channel))
                {
                    channel.UseFluorescence = false;
                }
            }
            // Trigger logic and width name are taken from the source and then repaired against
            // this instance's renamed channels. The repair must precede UpdateListSignal because
            // the width signal's name is built from WidthChannelName.
            this.CytometerTriggerLogic = cytometerSrc.CytometerTriggerLogic;
            this.WidthChannelName = cytometerSrc.WidthChannelName;
            UpdateTriggerLogicAndWidth();
            UpdateListSignal();
        }
        /// <summary>
        /// Same flow as CopyCollectParameters, but only gain and threshold settings are copied.
        /// Labels, UseFluorescence, channel names and the signal list stay as they are, so the
        /// rebuild keeps this instance's own mix of H and A signals. Matched channels keep their
        /// UseFluorescence value, while unmatched ones are still switched off.
        /// </summary>
        public void CopyCollectParameters_NoLabel(CytometerInfo cytometerSrc)
        {
            List<CytometerChannel> listEnable = new List<CytometerChannel>();
            for (int i = 0; i < cytometerSrc.ListChannels.Count; i++)
            {
                CytometerChannel channel = cytometerSrc.ListChannels[i];
                CytometerChannel findChannel = FindChannel(channel.Channel.ChannelName);
                if (findChannel != null)
                {
                    findChannel.Gain = channel.Gain;
                    findChannel.RTHUse = channel.RTHUse;
                    findChannel.RingsongThresHold_User = channel.RingsongThresHold_User;
                    findChannel.UseHeightThreshold = channel.UseHeightThreshold;

                    findChannel.RisingTriggerThreshold = channel.RisingTriggerThreshold;
                    findChannel.DTHUse = channel.DTHUse;
                    findChannel.DownThresHold = channel.DownThresHold;
                    findChannel.DownTriggerThreshold = channel.DownTriggerThreshold;
                  
                    listEnable.Add(findChannel);
                }
            }

            for (int i = 0; i < this.ListChannels.Count; i++)
            {
                CytometerChannel channel = this.ListChannels[i];
                if (!listEnable.Contains(channel))
                {
                    channel.UseFluorescence = false;
                }
            }
            this.CytometerTriggerLogic = cytometerSrc.CytometerTriggerLogic;
            this.WidthChannelName = cytometerSrc.WidthChannelName;
            UpdateTriggerLogicAndWidth();
            UpdateListSignal();
        }
        /// <summary>
        /// 单向是否包含
        /// </summary>
        public bool IsContainAllChannelsOfCytometer(CytometerInfo tubeCytInfo)
        {
            // Returns true when every channel the tube needs can be served here. Non-fluorescence
            // tube channels must resolve, and fluorescence tube channels with UseFluorescence
            // false are skipped entirely. A used fluorescence channel must resolve, and no two
            // tube channels may resolve to the same channel here, which listCheck records.
            // Example: if FL1 here lists both FITC and GFP, a tube using both FITC and GFP fails
            // at the second.
            List<CytometerChannel> listCheck = new List<CytometerChannel>();
            foreach (CytometerChannel tubeChannel in tubeCytInfo.ListChannels)
            {
                CytometerChannel findChannel = FindChannel(tubeChannel.Channel.ChannelName);
                if (!tubeChannel.IsFluorescence())
                {
                    if (findChannel == null)
                    {
                        return false;
                    }
                }
                else if (tubeChannel.UseFluorescence)
                {
                    if (findChannel == null)
                    {
                        return false;
                    }
                    // The tube channel's other names must be unknown here or point to the same
                    // channel; a name reaching a different channel here splits one tube channel
                    // across two channels, so the check fails.
                    foreach (string str in tubeChannel.FluorescenceNames)
                    {
                        if (tubeChannel.Channel.ChannelName != str)
                        {
                            CytometerChannel cytometerFluChannel = FindChannel(str);
                            if ((cytometerFluChannel != null) && (cytometerFluChannel != findChannel))
                            {
                                return false;
                            }
                        }
                    }
                    if (!listCheck.Contains(findChannel))
                    {
                        listCheck.Add(findChannel);
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Runs the same checks as the one-argument overload but reports every problem instead of
        /// stopping at the first. listNotFixed collects tube channels with no match. TubeToSys maps
        /// a tube channel to the several channels here that its names reach, and SysToTube maps a
        /// channel here to the several tube channels that land on it. Returns true only when all
        /// three are empty.
        /// </summary>
        public bool IsContainAllChannelsOfCytometer(CytometerInfo tubeCytInfo, out List<CytometerChannel> listNotFixed, out Dictionary<CytometerChannel, List<CytometerChannel>> SysToTube, out Dictionary<CytometerChannel, List<CytometerChannel>> TubeToSys)
        {
            listNotFixed = new List<CytometerChannel>();
            SysToTube = new Dictionary<CytometerChannel, List<CytometerChannel>>();
            TubeToSys = new Dictionary<CytometerChannel, List<CytometerChannel>>();
            foreach (CytometerChannel tubeChannel in tubeCytInfo.ListChannels)
            {
                CytometerChannel findChannel = FindChannel(tubeChannel.Channel.ChannelName);
                if (!tubeChannel.IsFluorescence())
                {
                    if (findChannel == null)
                    {
                        listNotFixed.Add(tubeChannel);
                    }
                }
                else
                {
                    if (tubeChannel.UseFluorescence)
                    {
                        if (findChannel == null)
                        {
                            listNotFixed.Add(tubeChannel);
                        }
                        else
                        {
                            if (!TubeToSys.ContainsKey(tubeChannel))
                            {
                                TubeToSys[tubeChannel] = new List<CytometerChannel>();
                            }
                            if (!SysToTube.ContainsKey(findChannel))
                            {
                                SysToTube[findChannel] = new List<CytometerChannel>();
                            }
                            TubeToSys[tubeChannel].Add(findChannel);
                            SysToTube[findChannel].Add(tubeChannel);
                            foreach (string str in tubeChannel.FluorescenceNames)
                            {
                                if (!string.Equals(tubeChannel.Channel.ChannelName, str, StringComparison.OrdinalIgnoreCase))
                                {
                                    CytometerChannel cytometerFluChannel = FindChannel(str);
                                    if ((cytometerFluChannel != null) && (cytometerFluChannel != findChannel))
                                    {
                                        TubeToSys[tubeChannel].Add(cytometerFluChannel);
                                    }
                                }
                            }
                            // A single partner is just the direct match, not a conflict, so the
                            // entry is removed. Example: tube channel FL1 with FluorescenceNames
                            // {FL1, PE}, where PE resolves here to FL2, keeps the entry [FL1,
                            // FL2].
                            if (TubeToSys[tubeChannel].Count == 1)
                            {
                                TubeToSys.Remove(tubeChannel);
                            }
                        }
                    }
                }
            }
            // System-side entries are pruned only after the loop, because a count can be judged
            // once every tube channel has been added. Removal goes through a second list since a
            // Dictionary cannot be changed while it is enumerated.
            List<CytometerChannel> listRemove = new List<CytometerChannel>();
            foreach (KeyValuePair<CytometerChannel, List<CytometerChannel>> kv in SysToTube)
            {
                if (kv.Value.Count == 1)
                {
                    listRemove.Add(kv.Key);
                }
            }
            foreach (CytometerChannel cytometer in listRemove)
            {
                SysToTube.Remove(cytometer);
            }
            return (listNotFixed.Count == 0) && (SysToTube.Count == 0) && (TubeToSys.Count == 0);
        }
        /// <summary>
        /// 双向相同
        /// </summary>
        public bool IsSameAllChannelsOfCytometer(CytometerInfo tubeCytInfo)
        {
            // A null tube or a different channel count returns false at once. After that, each
            // tube channel must resolve here and fluorescence channels must agree on
            // UseFluorescence. Every channel's FluorescenceNames must also hold the same names
            // regardless of order and case.
            if (tubeCytInfo == null)
            {
                return false;
            }
            if (tubeCytInfo.ListChannels.Count != this.ListChannels.Count)
            {
                return false;
            }
            foreach (CytometerChannel tubeChannel in tubeCytInfo.ListChannels)
            {
                CytometerChannel findChannel = FindChannel(tubeChannel.Channel.ChannelName);
                if (findChannel == null)
                {
                    return false;
                }
                else
                {
                    if (tubeChannel.IsFluorescence())
                    {
                        if (tubeChannel.UseFluorescence != findChannel.UseFluorescence)
                        {
                            return false;
                        }
                    }
                    // FluorescenceNames is read for every channel here, not only fluorescence
                    // channels, so both sides need a non-null list.
                    if (tubeChannel.FluorescenceNames.Count != findChannel.FluorescenceNames.Count)
                    {
                        return false;
                    }
                    else
                    {
                        // Each list is sorted without regard to case and joined with ";" so the
                        // two sets compare as one string. Example: {PE, fitc} and {FITC, pe}
                        // become "fitc;PE;" and "FITC;pe;", which are equal ignoring case.
                        List<string> tubeFluorescences = new List<string>(tubeChannel.FluorescenceNames);
                        tubeFluorescences.Sort(CompareStringNoCase);
                        List<string> findFluorescences = new List<string>(findChannel.FluorescenceNames);
                        findFluorescences.Sort(CompareStringNoCase);
                        string strTube = string.Empty;
                        foreach (string str in tubeFluorescences)
                        {
                            strTube += str + ";";
                        }
                        string strFind = string.Empty;
                        foreach (string str in findFluorescences)
                        {
                            strFind += str + ";";
                        }
                        if (!string.Equals(strTube, strFind, StringComparison.OrdinalIgnoreCase))
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Compares this instance's channel names with the given names by lowering both sides. The
        /// counts must match and every given name must be a channel name. Unlike FindChannel,
        /// FluorescenceNames aliases are not considered.
        /// </summary>
        public bool CheckSameChannelNames(List<string> listNames)
        {
            List<string> listChannels = new List<string>();
            foreach (CytometerChannel channel in ListChannels)
            {
                listChannels.Add(channel.Channel.ChannelName.ToLower());
            }
            List<string> listNamesLower = new List<string>();
            foreach (string str in listNames)
            {
                listNamesLower.Add(str.ToLower());
            }
            if (listChannels.Count != listNamesLower.Count)
            {
                return false;
            }
            foreach (string strName in listNamesLower)
            {
                if (!listChannels.Contains(strName))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Case-insensitive ordinal comparison used to sort fluorescence name lists before they are
        /// joined and compared.
        /// </summary>
        private int CompareStringNoCase(string str1, string str2)
        {
            return string.Compare(str1, str2, StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// Holds the local dates while the fields carry UTC values during serialization; it is not
        /// serialized itself.
        /// </summary>
        [NonSerialized]
        private DateTime m_ProductionDateBeforeSerializing;
        [NonSerialized]
        private DateTime m_FirmwareBulidDateBeforeSerializing;
        /// <summary>
        /// Dates are written as UTC and turned back into local time in OnDeserialized, so a file
        /// saved in one time zone shows the same instant when loaded in another. This runs on the
        /// live object, so both dates are put back in OnSerialized once the object has been serialized.
        /// </summary>
        [System.Runtime.Serialization.OnSerializing]
        public void OnSerializing(System.Runtime.Serialization.StreamingContext context)
        {
            m_ProductionDateBeforeSerializing = m_ProductionDate;
            m_FirmwareBulidDateBeforeSerializing = m_FirmwareBulidDate;
            m_ProductionDate = m_ProductionDate.ToUniversalTime();
            m_FirmwareBulidDate = m_FirmwareBulidDate.ToUniversalTime();
        }
        [System.Runtime.Serialization.OnSerialized]
        private void OnSerialized(System.Runtime.Serialization.StreamingContext context)
        {
            m_ProductionDate = m_ProductionDateBeforeSerializing;
            m_FirmwareBulidDate = m_FirmwareBulidDateBeforeSerializing;
        }
        [System.Runtime.Serialization.OnDeserialized]
        public void OnDeserialized(System.Runtime.Serialization.StreamingContext context)
        {
            // When the data carries no width channel name, the trigger's primary channel name is
            // used instead; this hook runs after all fields are restored, so CytometerTriggerLogic
            // is already filled in.
            if (string.IsNullOrEmpty(m_WidthChannelName))
            {
                m_WidthChannelName = this.CytometerTriggerLogic.PrimaryChannelName;
            }
            m_ProductionDate = m_ProductionDate.ToLocalTime();
            m_FirmwareBulidDate = m_FirmwareBulidDate.ToLocalTime();
        }
        [System.Runtime.Serialization.OnDeserializing]
        void OnDeserializing(System.Runtime.Serialization.StreamingContext context)
        {
            // Runs before the stream's fields are applied, so a stream that carries a sampling
            // mode overwrites this value, while one without it leaves Unknown in place.
            this.m_usedSamplingMode = EnumSamplingMode.Unknown;
        }
        /// <summary>
        /// Copies only Gain, matched by name. Channels here without a source counterpart keep their
        /// gain, and source channels with no match here are ignored.
        /// </summary>
        public void CopyGain(CytometerInfo info)
        {
            for (int i = 0; i < info.ListChannels.Count; i++)
            {
                CytometerChannel src = info.ListChannels[i];
                CytometerChannel dst = this.FindChannel(src.Channel.ChannelName);
                if (dst != null)
                {
                    dst.Gain = src.Gain;
                }
            }
        }
        /// <summary>
        /// Copies every threshold setting for each matched channel and then the whole trigger
        /// logic. Unlike CopyCollectParameters it does not call UpdateTriggerLogicAndWidth, so the
        /// trigger logic may name channels this instance lacks or does not use.
        /// </summary>
        public void CopyThreshold(CytometerInfo info)
        {
            for (int i = 0; i < info.ListChannels.Count; i++)
            {
                CytometerChannel src = info.ListChannels[i];
                CytometerChannel dst = this.FindChannel(src.Channel.ChannelName);
                if (dst != null)
                {
                    dst.RTHUse = src.RTHUse;
                    dst.RingsongThresHold_User = src.RingsongThresHold_User;
                    dst.UseHeightThreshold = src.UseHeightThreshold;                 
                    dst.RisingTriggerThreshold = src.RisingTriggerThreshold;
                    dst.DTHUse = src.DTHUse;
                    dst.DownThresHold = src.DownThresHold;
                    dst.DownTriggerThreshold = src.DownTriggerThreshold;
                }
            }
            this.CytometerTriggerLogic = info.CytometerTriggerLogic;
        }
        /// <summary>
        /// Takes the source's width channel only if it resolves here, storing this instance's
        /// channel name; otherwise WidthChannelName is unchanged. The signal list is not rebuilt,
        /// so the width signal keeps its old name until UpdateListSignal runs.
        /// </summary>
        public void CopyWidthChannel(CytometerInfo info)
        {
            CytometerChannel findChannel = FindChannel(info.WidthChannelName);
            if (findChannel != null)
            {
                this.WidthChannelName = findChannel.Channel.ChannelName;
            }
        }
        /// <summary>
        /// Copies Delay by channel name, with the same matching rules as CopyGain.
        /// </summary>
        public void CopyDelay(CytometerInfo info)
        {
            for (int i = 0; i < info.ListChannels.Count; i++)
            {
                CytometerChannel src = info.ListChannels[i];
                CytometerChannel dst = this.FindChannel(src.Channel.ChannelName);
                if (dst != null)
                {
                    dst.Delay = src.Delay;
                }
            }
        }

        /// <summary>
        /// True when both instances have the same number of channels and each channel here resolves
        /// in info. Both sides must also agree on whether each channel is a fluorescence channel,
        /// and fluorescence channels must carry the same FluorescenceNames, ignoring order and
        /// case. Unlike IsSameAllChannelsOfCytometer, it ignores UseFluorescence and compares names
        /// only for fluorescence channels.
        /// </summary>
        public bool IsSameDetectorConfiguration(CytometerInfo info)
        {
            List<CytometerChannel> srcChannels = this.ListChannels;
            List<CytometerChannel> dstChannels = info.ListChannels;
            if (srcChannels.Count != dstChannels.Count)
            {
                return false;
            }
            foreach (CytometerChannel srcChannel in srcChannels)
            {
                CytometerChannel dstChannel = info.FindChannel(srcChannel.Channel.ChannelName);
                if (dstChannel == null)
                {
                    return false;
                }
                if (srcChannel.IsFluorescence() != dstChannel.IsFluorescence())
                {
                    return false;
                }
                if (srcChannel.IsFluorescence())
                {
                    if (dstChannel.FluorescenceNames.Count != srcChannel.FluorescenceNames.Count)
                    {
                        return false;
                    }
                    List<string> dstFluorescences = new List<string>(dstChannel.FluorescenceNames);
                    dstFluorescences.Sort(CompareStringNoCase);
                    List<string> srcFluorescences = new List<string>(srcChannel.FluorescenceNames);
                    srcFluorescences.Sort(CompareStringNoCase);
                    string strDst = string.Empty;
                    foreach (string str in dstFluorescences)
                    {
                        strDst += str + ";";
                    }
                    string strSrc = string.Empty;
                    foreach (string str in srcFluorescences)
                    {
                        strSrc += str + ";";
                    }
                    if (!string.Equals(strDst, strSrc, StringComparison.OrdinalIgnoreCase))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// True when ListSignal holds at least one A entry; with IsHeightSignalAvailable it gives
        /// the arguments that make UpdateListSignal(bool, bool) reproduce the current mix.
        /// </summary>
        public bool IsAreaSignalAvailable
        {
            get
            {
                foreach (TelroVel.SignalInfo signal in m_ListSignal)
                {
                    if (signal.ChannelSignalType == TelroVel.EnumChannelSignalType.A)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Same scan for H entries; an empty list gives false.
        /// </summary>
        public bool IsHeightSignalAvailable
        {
            get
            {
                foreach (TelroVel.SignalInfo signal in m_ListSignal)
                {
                    if (signal.ChannelSignalType == TelroVel.EnumChannelSignalType.H)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Specify the step
        /// </summary>
        public int GetEventRateStep()
        {
            // With no channels the default step is returned. Otherwise the step comes from the
            // first channel's Delta alone, whatever the other channels hold.
            int step = Step_Delta_Info.DEFAULT_STEP;
            List<CytometerChannel> listThreshold = ListChannels;
            if (listThreshold.Count == 0)
            {
                return step;
            }
            step = Step_Delta_Info.GetStepByDelta(listThreshold[0].Delta);//only get the first step
            return step;
        }
    }
}
