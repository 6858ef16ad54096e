/*
 * Holds a trigger made of a primary channel, an optional second channel and the logic that joins
 * them. After deserialization it turns a repeated or empty second channel into single-channel
 * logic.
 */
using System;
using System.Runtime.Serialization;

namespace BeldeVel {
    [Serializable]
    public struct CytometerTriggerLogic {
        public string PrimaryChannelName;
        public EnumThresholdTypeDefine PrimaryChannelType;
        public EnumTriggerLogicDefine TriggerLogic;
        public string SecondChannelName;
        public EnumThresholdTypeDefine SecondChannelTpye;
        [OnDeserialized]
        public void OnDeserialized(StreamingContext context) {
            // The comparison is ordinal, so names that differ only by case count as two channels.
            if (string.Equals(PrimaryChannelName,SecondChannelName, StringComparison.Ordinal)) {
                SecondChannelName = "";
            }
            if (string.IsNullOrEmpty(SecondChannelName)) {
                SecondChannelName = string.Empty;
                TriggerLogic = EnumTriggerLogicDefine.None;
            }
        }
    }
}
