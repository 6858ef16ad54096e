/*
 * Converts a requested gain into a detector voltage, using a calibration table when one exists.
 * ListGain holds gain points and ListDetect holds the voltage at each point by index. Lookups
 * search ListGainScaling, which is ListGain multiplied by GainScaling, and interpolate linearly
 * between neighbouring points. With no table, the voltage comes from a linear map over the
 * DALVEVIK_GainDefine limits. ListGainScaling is not serialized, so OnDeserialized rebuilds it,
 * and GetMinDigitalGain and GetMaxDigitalGain report the scaled end points of the table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace BeldeVel.HardWare {
    public class APDGainInfo {
        public int Gain { get; set; }
        public int Voltage { get; set; }
        public int HopVoltage { get; set; }
    }

    [Serializable]
    public class DALVEVIK_APDGain {
        /// <summary>
        /// This derived list is kept out of the serialized form. It must stay index-aligned with
        /// ListGain and ListDetect, because GetDetectorByGain reads all three at the same index.
        /// </summary>
        [NonSerialized]
        private List<float> m_ListGainScaling;
        public DALVEVIK_APDGain() {
            this.HopVoltage = 0;
            this.RecommendationGain = 1;
            this.ListDetect = new List<int>();
            this.ListGain = new List<int>();
            this.GainScaling = 1f;
            this.m_ListGainScaling = new List<float>();
        }
        public int ID { get; set; }
        public string Name { get; set; }
        public int HopVoltage { get; set; }
       
        public int RecommendationGain { get; set; }
        public List<int> ListDetect { get; set; }
        public List<int> ListGain { get; set; }
        public List<float> ListGainScaling {
            get {
                return this.m_ListGainScaling;
            }
            set {
                this.m_ListGainScaling = value;
            }
        }
        public float GainScaling { get; set; }
        /// <summary>
        /// BinaryFormatter fills the fields without running the constructor, so defaults are
        /// restored here. A zero GainScaling would make every scaled gain zero and is replaced with
        /// 1. The scaled list is then rebuilt, so ListGain 10 with GainScaling 1.5 becomes 15.
        /// </summary>
        [OnDeserialized]
        public void OnDeserialized(StreamingContext context) {
            if (this.RecommendationGain == 0) {
                this.RecommendationGain = 1;
            }
            if (this.GainScaling == 0) {
                this.GainScaling = 1f;
            }
            if (this.m_ListGainScaling == null) {
                this.m_ListGainScaling = new List<float>();
                foreach (int gain in this.ListGain) {
                    float fItem = gain * this.GainScaling;
                    this.m_ListGainScaling.Add(fItem);
                }
            }
        }
        public APDGainInfo GetDetectorByGain(int nGain, int nGainDigital, bool bFluorencence) {
            // Clamps the gain between GainMin and the highest scaled table gain, or GainMax when
            // there is no table.
            if (nGain < DALVEVIK_GainDefine.GainMin) {
                nGain = DALVEVIK_GainDefine.GainMin;
            }

            if (nGain > this.GetMaxDigitalGain()) {
                nGain = this.GetMaxDigitalGain();
            }
            APDGainInfo info;
            if (this.ListGain.Count == 0) {
                // 若没有 ListGain 列表，则使用线性模式计算。
                double fMax = DALVEVIK_GainDefine.DetectorMax;
                double fMin = DALVEVIK_GainDefine.DetectorMin;
                double fRange = fMax - fMin;
                // Gives the gain's position within GainMin..GainMax as a fraction of the detector
                // range, truncated to an int. For example, limits 0 and 100 with gain 25 give a
                // quarter of the range. HopVoltage is always 0 in this mode.
                double fPercent = (double)(nGain - DALVEVIK_GainDefine.GainMin) / (double)(DALVEVIK_GainDefine.GainMax - DALVEVIK_GainDefine.GainMin);

                info = new APDGainInfo() {
                    Gain = nGain,
                    Voltage = (int)(fRange * fPercent),
                    HopVoltage = 0
                };
                return info;
            }
            //只有在荧光模式下，Gain才取Gain和数字Gain中较大的那个值。
            if (this.m_ListGainScaling == null) {
                throw new Exception("DALVEVIK_APDGain.ListGainScaling == null");
            }
            // This step runs after clamping, so nGainDigital itself is never clamped.
            if (nGain < nGainDigital) {
                if (bFluorencence) {
                    nGain = nGainDigital;
                }
            }
            // Expects ListGainScaling in ascending order. A point within 0.01 of nGain returns
            // that point's voltage. At the first larger point, a gain below the whole table gets
            // the first voltage, and any other gain is interpolated with the previous point.
            for (int i = 0; i < this.ListGain.Count; i++) {
                if (Math.Abs(this.ListGainScaling[i] - nGain) < 0.01) {
                    info = new APDGainInfo() {
                        Gain = nGain,
                        Voltage = this.ListDetect[i],
                        HopVoltage = this.HopVoltage
                    };
                    return info;
                }
                else if (this.ListGainScaling[i] > nGain) {
                    if (i == 0) {
                        info = new APDGainInfo() {
                            Gain = nGain,
                            Voltage = this.ListDetect[i],
                            HopVoltage = this.HopVoltage
                        };
                        return info;
                    }
                    else {
                        float fLeftGain = nGain - this.ListGainScaling[i - 1];
                        float fRightGain = this.ListGainScaling[i] - this.ListGainScaling[i - 1];
                        float fDectectVoltage = this.ListDetect[i] - this.ListDetect[i - 1];
                        // Interpolates linearly and truncates to an int. Scaled gains 10 and 20
                        // with voltages 100 and 200 give 150 for gain 15.
                        float nNewVoltage = this.ListDetect[i - 1] + fLeftGain / fRightGain * fDectectVoltage;
                        info = new APDGainInfo() {
                            Gain = nGain,
                            Voltage = (int)nNewVoltage,
                            HopVoltage = this.HopVoltage
                        };
                        return info;
                    }
                }
            }
            // A gain above the last table point uses the last voltage.
            info = new APDGainInfo() {
                Gain = nGain,
                Voltage = this.ListDetect[this.ListDetect.Count - 1],
                HopVoltage = this.HopVoltage
            };
            return info;
        }

        /// <summary>
        /// Returns the last table gain times GainScaling, rounded with Math.Round's default to-even
        /// rule, e.g. 200 × 1.5 = 300. The last entry is taken to be the largest.
        /// </summary>
        public int GetMaxDigitalGain() {
            int nMaxDigitalGain = DALVEVIK_GainDefine.GainMax;
            if (this.ListGain.Count != 0) {
                nMaxDigitalGain = (int)Math.Round((double)(ListGain[ListGain.Count - 1] * GainScaling));
            }
            return nMaxDigitalGain;
        }

        /// <summary>
        /// Does the same for the first table entry, and falls back to GainMin when the table is
        /// empty.
        /// </summary>
        public int GetMinDigitalGain() {
            int nMinDigitalGain = DALVEVIK_GainDefine.GainMin;
            if (this.ListGain.Count != 0) {
                nMinDigitalGain = (int)Math.Round((double)(this.ListGain[0] * this.GainScaling));
            }
            return nMinDigitalGain;
        }

        /// <summary>
        /// ListGainScaling is not compared, because it is derived from ListGain and GainScaling.
        /// The lists must match element by element, in order.
        /// </summary>
        public bool IsEqual(DALVEVIK_APDGain apdGain) {
            if (this.ID != apdGain.ID) {
                return false;
            }
            if (!string.Equals(this.Name, apdGain.Name, StringComparison.Ordinal)) {
                return false;
            }
            if (this.HopVoltage != apdGain.HopVoltage) {
                return false;
            }
           
            if (this.RecommendationGain != apdGain.RecommendationGain) {
                return false;
            }
            if (this.ListDetect.Count != apdGain.ListDetect.Count) {
                return false;
            }
            for (int i = 0; i < this.ListDetect.Count; i++) {
                if (this.ListDetect[i] != apdGain.ListDetect[i]) {
                    return false;
                }
            }
            if (this.ListGain.Count != apdGain.ListGain.Count) {
                return false;
            }
            for (int i = 0; i < this.ListGain.Count; i++) {
                if (this.ListGain[i] != apdGain.ListGain[i]) {
                    return false;
                }
            }
            if (this.GainScaling != apdGain.GainScaling) {
                return false;
            }
            return true;
        }
    }
}
