/*
 * Describes one WDM channel: its ADID, ID and DAID, the WDM it belongs to, its scaling, delay,
 * delta, auto-fluorescence and avalanche values, use flag and name. Static helpers forward
 * channel-name checks to another class, and IsEqual compares every property.
 */
using System;


namespace BeldeVel.HardWare
{
    [Serializable]
    public class DALVEVIK_WDMChannel
    {
        public DALVEVIK_WDMChannel()
        {
        }
        public int ADID { get; set; }
        public int ID { get; set; }
        public EnumWDM_ID WDM_ID { get; set; }
        public int DAID { get; set; }
        public float HScaling { get; set; }
        public float AScaling { get; set; }
        public float Delay { get; set; }
        public int Delta { get; set; }
        public bool Use { get; set; }
        public string Name { get; set; }
        public float HAutoFluo { get; set; }
        public float AAutoFluo { get; set; }
        public float HAvalanche  { get; set; }

        /// <summary>
        /// These static helpers pass straight through to DALVEVIK_CytometerConstStringDefine, so
        /// the naming rules live in that class.
        /// </summary>
        public static bool IsFluorescenceChannelName(string name)
        {
            return DALVEVIK_CytometerConstStringDefine.IsFluorescenceChannelName(name);
        }

        public static bool IsSSCChannelName(string name)
        {
            return DALVEVIK_CytometerConstStringDefine.IsSSCChannelName(name);
        }

        public static string ConstrucSSCName(string wdmName)
        {
            return DALVEVIK_CytometerConstStringDefine.ConstrucSSCName(wdmName);
        }

        /// <summary>
        /// Checks all thirteen properties and returns false at the first difference. Float
        /// properties use exact equality, so values that differ only by rounding compare unequal. A
        /// NaN never equals itself, so a channel holding one is unequal even to itself. Name
        /// compares ordinally, and a null argument throws.
        /// </summary>
        public bool IsEqual(DALVEVIK_WDMChannel wdmChannel)
        {
            if (ADID != wdmChannel.ADID)
            {
                return false;
            }

            if (ID != wdmChannel.ID)
            {
                return false;
            }

            if (WDM_ID != wdmChannel.WDM_ID)
            {
                return false;
            }

            if (DAID != wdmChannel.DAID)
            {
                return false;
            }

            if (HScaling != wdmChannel.HScaling)
            {
                return false;
            }

            if (AScaling != wdmChannel.AScaling)
            {
                return false;
            }

            if (Delay != wdmChannel.Delay)
            {
                return false;
            }

            if (Delta != wdmChannel.Delta)
            {
                return false;
            }

            if (Use != wdmChannel.Use)
            {
                return false;
            }

            if (!string.Equals(Name, wdmChannel.Name, StringComparison.Ordinal))
            {
                return false;
            }

            if (HAutoFluo != wdmChannel.HAutoFluo)
            {
                return false;
            }

            if (AAutoFluo != wdmChannel.AAutoFluo)
            {
                return false;
            }

            if (HAvalanche != wdmChannel.HAvalanche)
            {
                return false;
            }

            return true;
        }
    }
}
