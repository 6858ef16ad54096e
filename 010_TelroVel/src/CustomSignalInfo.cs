/*
 * Represents a user-defined signal as a name and a formula, together with a derived SignalInfo
 * that has the CUSTOM ID, type C and the same name. The SignalInfo is not serialized;
 * GeneratorSignalInfo rebuilds it after each constructor and after deserialization, and the
 * SignalName setter keeps its name in step. The IsEqual overloads compare names, and optionally
 * formulas, ignoring case.
 */
using System;
using System.Runtime.Serialization;

namespace TelroVel
{
    [Serializable]
    public class CustomSignalInfo
    {
        private string m_signalName;
        private string m_formula;
        /// <summary>
        /// Deserialization skips field initializers, so this field is empty after loading until
        /// OnDeserialized creates it again.
        /// </summary>
        [NonSerialized]
        private SignalInfo m_SignalInfo = new SignalInfo();

        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            m_SignalInfo = new SignalInfo();
            GeneratorSignalInfo();
        }

        /// <summary>
        /// Overwrites the ID, type and name and clears the channel name and label, so any earlier
        /// edits to the SignalInfo are lost. Type C makes SignalInfo.SignalName return the stored
        /// custom name instead of composing one.
        /// </summary>
        public void GeneratorSignalInfo()
        {
            m_SignalInfo.ChannelID = EnumChannelDefine.CUSTOM;
            m_SignalInfo.ChannelSignalType = EnumChannelSignalType.C;
            m_SignalInfo.SignalName = m_signalName;
            m_SignalInfo.ChannelName = string.Empty;
            m_SignalInfo.Label = string.Empty;
        }
        public string SignalName
        {
            get { return m_signalName; }
            set
            {
                m_signalName = value;
                if(m_SignalInfo!= null)
                {
                    m_SignalInfo.SignalName = m_signalName;
                }
                
            }
        }
        public string Formula
        {
            get { return m_formula; }
            set { m_formula = value; }
        }

        /// <summary>
        /// SignalInfo is a struct, so the getter returns a copy; changes to that copy take effect
        /// only when it is assigned back through the setter.
        /// </summary>
        public SignalInfo SignalInfo
        {
            get { return m_SignalInfo; }
            set { m_SignalInfo = value;}
        }

        public CustomSignalInfo()
        {
            m_signalName = string.Empty;
            m_formula = string.Empty;
            GeneratorSignalInfo();
        }

        public CustomSignalInfo(string signalName, string formula)
        {
            m_signalName = signalName;
            m_formula = formula;
            GeneratorSignalInfo();
        }

        /// <summary>
        /// Copies only the name and formula and builds a fresh SignalInfo, so a SignalInfo replaced
        /// on the source is not carried over. A null argument throws NullReferenceException.
        /// </summary>
        public CustomSignalInfo(CustomSignalInfo customSignal)
        {
            m_signalName = customSignal.SignalName;
            m_formula = customSignal.Formula;
            GeneratorSignalInfo();
        }

        /// <summary>
        /// Matches any type C signal with the same name regardless of case, for example "Ratio"
        /// against "RATIO"; the ChannelID is not checked.
        /// </summary>
        public bool IsEqual(SignalInfo signalInfo)
        {
            if (signalInfo.ChannelSignalType == EnumChannelSignalType.C && string.Equals(m_signalName, signalInfo.SignalName, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Both the name and the formula must match ignoring case; a null argument throws
        /// NullReferenceException.
        /// </summary>
        public bool IsEqual(CustomSignalInfo customSignal)
        {
            if (string.Equals(m_signalName, customSignal.SignalName, StringComparison.OrdinalIgnoreCase)
                && string.Equals(m_formula, customSignal.Formula, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            return false;
        }
    }
}
