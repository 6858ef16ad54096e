/*
 * Describes one acquired or derived signal as a mutable value: channel ID, channel name, signal
 * type, device range, an optional label and a stored name. For ordinary channels SignalName is
 * rebuilt from label, channel name and type on each read and written back into the field; for
 * UNKNOWN, TIME and COUNT IDs and for C or W types the stored name is returned unchanged. IsEqual,
 * == and != apply a fixed order of special cases, and GetHashCode hashes the lowercase ToString
 * text. The deserialization hooks give Label a default and restore IDs from stored names.
 */
using System;
using System.Runtime.Serialization;

namespace TelroVel
{
    [Serializable]
    public struct SignalInfo
    {
        private EnumChannelDefine m_ChannelID;
        private string m_ChannelName;
        private EnumChannelSignalType m_ChannelSignalType;
        private int m_RangeDeviceMin;
        private int m_RangeDeviceMax;
        private string m_signalName;

        /// <summary>
        /// Streams written before this field existed load without it; OnDeserializing runs first
        /// and sets it to empty, so such loads end with an empty label instead of null.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        private string m_Label;

        [OnDeserializing]
        void OnDeserializing(StreamingContext sc)
        {
            m_Label = string.Empty;
        }

        public string Label { get { return m_Label; } set { m_Label = value; } }

        public EnumChannelDefine ChannelID
        {
            get
            {
                return m_ChannelID;
            }
            set
            {
                m_ChannelID = value;
            }
        }

        public int RangeDeviceMax
        {
            get
            {
                return m_RangeDeviceMax;
            }
            set
            {
                m_RangeDeviceMax = value;
            }
        }

        public int RangeDeviceMin
        {
            get
            {
                return m_RangeDeviceMin;
            }
            set
            {
                m_RangeDeviceMin = value;
            }
        }

        public string ChannelName
        {
            get
            {
                return m_ChannelName;
            }
            set
            {
                m_ChannelName = value;
            }
        }


        public EnumChannelSignalType ChannelSignalType
        {
            get
            {
                return m_ChannelSignalType;
            }
            set
            {
                m_ChannelSignalType = value;
            }
        }

        /// <summary>
        /// For ordinary channels the result is built afresh and cached in the field, so a value
        /// given to the setter is replaced on the next read. Example: label "CD4", channel "FL1",
        /// type A gives "CD4 FL1-A"; without a label it gives "FL1-A". A null ChannelName gives
        /// "-A".
        /// </summary>
        public string SignalName
        {
            get
            {
                if (ChannelID != EnumChannelDefine.UNKNOWN && ChannelID != EnumChannelDefine.TIME && ChannelID != EnumChannelDefine.COUNT 
                    && ChannelSignalType != EnumChannelSignalType.C && ChannelSignalType != EnumChannelSignalType.W)
                {
                    if (!string.IsNullOrEmpty(m_Label))
                    {
                        m_signalName = m_Label + " " + ChannelName + "-" + ChannelSignalType.ToString();
                    }
                    else
                    {
                        m_signalName = ChannelName + "-" + ChannelSignalType.ToString();
                    }
                }
                return m_signalName;
            }
            set
            {
                m_signalName = value;
            }
        }

        /// <summary>
        /// /用于Query按ChannelName查询时使用主体荧光名称，不含前缀的标记信息名称
        /// </summary>
        public string SignalNameWithoutLable
        {
            // Builds the same name without the label, for example "FL1-A", and also overwrites the
            // stored name with that unlabelled form.
            get
            {
                if (ChannelID != EnumChannelDefine.UNKNOWN && ChannelID != EnumChannelDefine.TIME && ChannelID != EnumChannelDefine.COUNT && ChannelSignalType != EnumChannelSignalType.C && ChannelSignalType != EnumChannelSignalType.W)
                {
                    m_signalName = ChannelName + "-" + ChannelSignalType.ToString();
                }
                return m_signalName;
            }
        }

        /// <summary>
        /// SignalName is read through its getter, so for ordinary channels the copy stores the
        /// composed name and not the source's raw field.
        /// </summary>
        public SignalInfo(SignalInfo signalInfo) {
            this.m_ChannelID = signalInfo.ChannelID;
            this.m_ChannelName = signalInfo.ChannelName;
            this.m_ChannelSignalType = signalInfo.ChannelSignalType;
            this.m_signalName = signalInfo.SignalName;
            this.m_RangeDeviceMin=signalInfo.m_RangeDeviceMin;
            this.m_RangeDeviceMax=signalInfo.RangeDeviceMax;
            this.m_Label = signalInfo.Label;
        }
        
        /// <summary>
        /// The checks run in a fixed order. If either side is TIME or COUNT, the IDs are compared.
        /// If either has type W, only the types are compared. If either is CUSTOM, names are
        /// compared ignoring case, and if either is None, the IDs are compared. Otherwise the
        /// channel name, ignoring case, and the type must match, and the ID is not compared. For
        /// example, FL1 and FL2 that both use the channel name "FL1" with type A are equal.
        /// </summary>
        public bool IsEqual(SignalInfo signalInfo)
        {
            if (signalInfo.ChannelID == EnumChannelDefine.TIME || ChannelID == EnumChannelDefine.TIME)
            {
                return signalInfo.ChannelID == ChannelID ? true : false;
            }

            if (signalInfo.ChannelID == EnumChannelDefine.COUNT || ChannelID == EnumChannelDefine.COUNT)
            {
                return signalInfo.ChannelID == ChannelID ? true : false;
            }

            if (signalInfo.ChannelSignalType == EnumChannelSignalType.W || ChannelSignalType == EnumChannelSignalType.W)
            {
                return signalInfo.ChannelSignalType == ChannelSignalType ? true : false;
            }

            if (signalInfo.ChannelID == EnumChannelDefine.CUSTOM || ChannelID == EnumChannelDefine.CUSTOM)
            {
                return string.Equals(signalInfo.SignalName, SignalName, StringComparison.OrdinalIgnoreCase) ? true : false;
            }

            if (signalInfo.ChannelID == EnumChannelDefine.None || ChannelID == EnumChannelDefine.None)
            {
                return signalInfo.ChannelID == ChannelID ? true : false;
            }

            if (string.Equals(ChannelName, signalInfo.ChannelName, StringComparison.OrdinalIgnoreCase) 
                && ChannelSignalType == signalInfo.ChannelSignalType)
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Inclusive range over the FL block of EnumChannelDefine, checked against the numeric
        /// values of the enum.
        /// </summary>
        public bool IsFluorescenceChannel()
        {
            if (ChannelID >= EnumChannelDefine.FL1 && ChannelID <= EnumChannelDefine.FL_End)
            {
                return true;
            }

            return false;
        }
        public static bool operator ==(SignalInfo left, SignalInfo right)
        {
            return left.IsEqual(right);
        }

        public static bool operator !=(SignalInfo left, SignalInfo right)
        {
            return !left.IsEqual(right) ? true : false;
        }

        /// <summary>
        /// Hashes the lowercase ToString text, so the hash does not change with the case of the
        /// name.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ToString().GetHashCode();
        }

        /// <summary>
        /// Reads the raw name field and matches it, ignoring case, against the constant names to
        /// restore the TIME or COUNT ID. A "Width" name also sets type W. A null channel name
        /// becomes empty.
        /// </summary>
        [OnDeserialized]
        public void OnDeserialized(StreamingContext context)
        {
            if (string.Equals(m_signalName, SignalNamesConstDefines.TIME_NAME, StringComparison.OrdinalIgnoreCase))
            {
                this.ChannelID = EnumChannelDefine.TIME;
            }

            if (string.Equals(m_signalName, SignalNamesConstDefines.COUNT_NAME, StringComparison.OrdinalIgnoreCase))
            {
                this.ChannelID = EnumChannelDefine.COUNT;
            }

            if (string.Equals(m_signalName, SignalNamesConstDefines.WIDTH_NAME, StringComparison.OrdinalIgnoreCase))
            {
                this.ChannelID = EnumChannelDefine.WIDTH;
                this.ChannelSignalType = EnumChannelSignalType.W;
            }

            if(m_ChannelName== null)
            {
                m_ChannelName=string.Empty;
            }
        }

        /// <summary>
        /// Unlike SignalName, this checks type C only in the first branch and leaves out the label.
        /// Channel "FL3" with type H gives "fl3-h", and a custom signal with an empty channel name
        /// gives "-c". The other cases return the lowercase stored name, or empty when it is null.
        /// </summary>
        public override string ToString()
        {
            if (ChannelID != EnumChannelDefine.UNKNOWN && ChannelID != EnumChannelDefine.TIME && ChannelID != EnumChannelDefine.COUNT 
                && ChannelSignalType != EnumChannelSignalType.W)
            {
                if (ChannelName != null)
                {
                    return ChannelName.ToLower() + "-" + ChannelSignalType.ToString().ToLower();
                }
                return ChannelSignalType.ToString().ToLower();
            }
            else
            {
                if (m_signalName == null)
                {
                    return string.Empty;
                }
                return m_signalName.ToLower();
            }
        }
    }
}
