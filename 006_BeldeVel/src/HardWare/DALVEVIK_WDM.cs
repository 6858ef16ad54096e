/*
 * Describes one WDM unit: its ID, name, use and reference flags, priority, laser, port type and
 * channel counts, with an equality check over part of these.
 */
using System;

namespace BeldeVel.HardWare
{
    [Serializable]
    public class DALVEVIK_WDM
    {
        private const int CONST_INT_MaxChannelCount = 6;
        /// <summary>
        /// New units start with both channel counts at the maximum of 6.
        /// </summary>
        public DALVEVIK_WDM()
        {
            ChannelCount = CONST_INT_MaxChannelCount;
            AvailableChannelCount = CONST_INT_MaxChannelCount;
        }
        public int ChannelCount { get; set; }
        public int AvailableChannelCount { get; set; }
        public EnumWDM_ID ID { get; set; }
        public string Name { get; set; }
        public bool Use { get; set; }
        public bool ReferenceFSC { get; set; }
        public int Priority { get; set; }
        public EnumLaser_ID Laser { get; set; }
        public EnumWDM_Type WDMType { get; set; }

        /// <summary>
        /// Compares only ChannelCount, ID, Name (ordinal), Use, ReferenceFSC and WDMType. Units
        /// that differ only in AvailableChannelCount, Priority or Laser compare equal. A null
        /// argument throws.
        /// </summary>
        public bool IsEqual(DALVEVIK_WDM wdm)
        {
            if (ChannelCount != wdm.ChannelCount)
            {
                return false;
            }
            if (ID != wdm.ID)
            {
                return false;
            }
            if (!string.Equals(Name, wdm.Name, StringComparison.Ordinal))
            {
                return false;
            }
            if (Use != wdm.Use)
            {
                return false;
            }
            if (ReferenceFSC != wdm.ReferenceFSC)
            {
                return false;
            }
            if (WDMType != wdm.WDMType)
            {
                return false;
            }
            return true;
        }
    }
}
