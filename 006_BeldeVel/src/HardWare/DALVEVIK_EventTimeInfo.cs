/*
 * Serializable pair of microsecond timings, defaulting to 20 per unit and 0.16 per event clock
 * cycle, compared by exact float equality.
 */
using System;

namespace BeldeVel.HardWare {
    [Serializable]
    public class DALVEVIK_EventTimeInfo {
        public float TimePerUnit_us { get; set; }
        public float EventClockCycle_us { get; set; }
        /// <summary>
        /// BinaryFormatter does not call this constructor, so loaded objects keep their stored
        /// values instead of these defaults.
        /// </summary>
        public DALVEVIK_EventTimeInfo() {
            TimePerUnit_us = 20;
            EventClockCycle_us = 0.16f;
        }

        public bool IsEqual(DALVEVIK_EventTimeInfo eventTimeInfo) {
            if (this.TimePerUnit_us != eventTimeInfo.TimePerUnit_us) {
                return false;
            }
            if (this.EventClockCycle_us != eventTimeInfo.EventClockCycle_us) {
                return false;
            }
            return true;
        }
    }
}
