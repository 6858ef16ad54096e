/*
 * Holds a named pair of WDM and channel lists and copies them between settings using a
 * BinaryFormatter round trip, so source and target never share element objects.
 * SynchronizeCommonDatasTo copies this setting's lists onto another setting. It keeps the target's
 * own per-ID names, laser assignments, channel WDM links and delays.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace BeldeVel.HardWare {
    [Serializable]
    public class DALVEVIK_WDMSetting {
        public string Name { get; set; }
        public bool IsBasicSetting { get; set; }
        public bool IsAvailable { get; set; }
        public List<DALVEVIK_WDM> WDMs { get; set; }
        public List<DALVEVIK_WDMChannel> Channels { get; set; }

        /// <summary>
        /// Serializes into memory, rewinds the stream and deserializes. Every type in the object
        /// graph must be marked serializable, or Serialize throws.
        /// </summary>
        private static T DeepClone<T>(T obj) {
            MemoryStream ms = new MemoryStream();
            BinaryFormatter bf = new BinaryFormatter();
            bf.Serialize(ms, obj);
            ms.Position = 0;
            T retval = (T)bf.Deserialize(ms);
            ms.Close();
            return retval;
        }
        /// <summary>
        /// The ref arguments are replaced with new lists rather than filled in place, so other
        /// holders of the old lists see no change.
        /// </summary>
        public void UpdateTo(ref List<DALVEVIK_WDM> targetWDMs, ref List<DALVEVIK_WDMChannel> targetChannels) {
            targetWDMs = DeepClone(this.WDMs);
            targetChannels = DeepClone(this.Channels);
        }
        public void UpdateFrom(List<DALVEVIK_WDM> sourceWDMs, List<DALVEVIK_WDMChannel> sourceChannels) {
            this.WDMs = DeepClone(sourceWDMs);
            this.Channels = DeepClone(sourceChannels);
        }
        public void SynchronizeCommonDatasTo(DALVEVIK_WDMSetting targetSetting) {
            if (this == targetSetting) {
                return;
            }
            // Snapshots the target's lists before they are overwritten, so its per-item values can
            // be restored from them.
            List<DALVEVIK_WDM> tmpWDMs = DeepClone(targetSetting.WDMs);
            List<DALVEVIK_WDMChannel> tmpChannels = DeepClone(targetSetting.Channels);
            targetSetting.WDMs = DeepClone(this.WDMs);
            targetSetting.Channels = DeepClone(this.Channels);
            // Items are matched by ID, so every WDM and channel ID in this setting must also exist
            // in the target. All fields not restored here come from this setting.
            targetSetting.WDMs.ForEach(ele => {
                DALVEVIK_WDM wdm = tmpWDMs.Find(item => item.ID == ele.ID);
                ele.Laser = wdm.Laser;
                ele.Name = wdm.Name;
            });
            targetSetting.Channels.ForEach(ele => {
                DALVEVIK_WDMChannel channel = tmpChannels.Find(item => item.ID == ele.ID);
                ele.WDM_ID = channel.WDM_ID;
                ele.Name = channel.Name;
                ele.Delay = channel.Delay;
            });
        }
        /// <summary>
        /// The channel ID must exist. A channel whose WDM_ID matches no WDM gives
        /// EnumLaser_ID.None.
        /// </summary>
        public EnumLaser_ID GetLaserIDByChannelID(int id) {
            DALVEVIK_WDMChannel chl = this.Channels.Find(item=>item.ID == id);
            DALVEVIK_WDM wdm = this.WDMs.Find(item => item.ID == chl.WDM_ID);
            if (wdm == null) {
                return EnumLaser_ID.None;
            }
            return wdm.Laser;
        }
        /// <summary>
        /// Compares items position by position, so the same items in another order are unequal.
        /// IsBasicSetting and IsAvailable are not compared.
        /// </summary>
        public bool IsEqual(DALVEVIK_WDMSetting setting) {
            if (!string.Equals(this.Name, setting.Name, StringComparison.Ordinal)) {
                return false;
            }
            if (this.WDMs.Count != setting.WDMs.Count) {
                return false;
            }
            for (int i = 0; i < this.WDMs.Count; i++) {
                if (!(this.WDMs[i].IsEqual(setting.WDMs[i]))) {
                    return false;
                }
            }
            if (this.Channels.Count != setting.Channels.Count) {
                return false;
            }
            for (int i = 0; i < this.Channels.Count; i++) {
                if (!(this.Channels[i].IsEqual(setting.Channels[i]))) {
                    return false;
                }
            }
            return true;
        }
    }
}
