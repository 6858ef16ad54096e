/*
 * Configuration of one tube: an ID, a name, and two lists of channel IDs and channel names that
 * are compared index by index. IsEqual treats two tubes as equal only when the ID, the name
 * (ordinal) and both lists match element for element in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BeldeVel
{
    /// <summary>
    /// 大管的各种配置项
    /// </summary>
    [Serializable]
    public class DALVEVIK_TubeConfig
    {
        /// <summary>
        /// ID of wdm tube 1 2 3 4 5
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// Name of tube,e.g. Basic
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// list of channel ID ...
        /// </summary>
        public List<int> ListChannelID { get; set; }

        /// <summary>
        /// list of channel name
        /// </summary>
        public List<string> ListChannelName { get; set; }

        public DALVEVIK_TubeConfig()
        {
            this.ID = 0;
            this.Name = "";
            // Both lists start empty, so IsEqual can read Count on a new object.
            this.ListChannelID = new List<int>();
            this.ListChannelName = new List<string>();
        }

        public bool IsEqual(DALVEVIK_TubeConfig tubeConfig)
        {
            if (this.ID != tubeConfig.ID)
                return false;
            if (string.Equals(this.Name, tubeConfig.Name, StringComparison.Ordinal) == false)
                return false;

            // Compares both counts before the loops, so each index used below is valid for both
            // objects.
            if (this.ListChannelID.Count != tubeConfig.ListChannelID.Count ||
                this.ListChannelName.Count != tubeConfig.ListChannelName.Count)
                return false;

            // Order-sensitive: [1, 2] and [2, 1] compare as unequal.
            for (int i = 0; i < this.ListChannelID.Count; i++)
            {
                if (this.ListChannelID[i] != tubeConfig.ListChannelID[i])
                    return false;
            }

            for (int i = 0; i < this.ListChannelName.Count; i++)
            {
                // Ordinal comparison, so names that differ only in case compare as unequal.
                if (string.Equals(this.ListChannelName[i], tubeConfig.ListChannelName[i], StringComparison.Ordinal) == false)
                    return false;
            }

            return true;
        }
    }
}
