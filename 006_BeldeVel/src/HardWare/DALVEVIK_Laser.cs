/*
 * Describes one laser's calibration and power handling. A table of digital drive codes
 * (DigitalValues, 16 by default) lines up by index with HighFrequency_mA and LowFrequency_mA. The
 * GetHighValue_mA and GetHighValue families convert codes to currents and back, by exact match or
 * by linear interpolation. GetHighFrequency and GetLowFrequency build a finer current list capped
 * at MaxHighCurrent or MaxLowCurrent. UpdateHighValueByCurrent and UpdateLowValueByCurrent snap a
 * requested current onto that list and store the matching code. Power readings pass through
 * PowerScale, PowerIntercept and PowerModifier to mW and back, and GetLaserPowerStatus rates the
 * stored reading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace BeldeVel.HardWare {
    [Serializable]
    public class DALVEVIK_Laser {
        /// <summary>
        /// Default current cap for MaxHighCurrent and MaxLowCurrent, used in the constructor and
        /// when a loaded laser has no code table.
        /// </summary>
        const float CONST_FLOAT_MaxCurrent = 250;

        /// <summary>
        /// Only current tables of exactly this length are expanded to twice as many points by
        /// GetFrequency_Interpolation.
        /// </summary>
        const int CONST_INT_32RanksCount = 16;

        /// <summary>
        /// Must be ascending, because the interpolation and the higher/lower code searches stop at
        /// the first value past their target.
        /// </summary>
        private int[] m_DigitalValues;

        /// <summary>
        /// Not serialized, so the reading set through Power is 0 after loading until it is set
        /// again.
        /// </summary>
        [NonSerialized]
        private int m_Power;

        /// <summary>
        /// 标准功率
        /// </summary>
        public int StandardPower = 50;

        /// <summary>
        /// 报警功率
        /// </summary>
        public int ErrorPower = 5;

        /// <summary>
        /// 警告功率比例
        /// </summary>
        public float LowPercentOfStadnardPower = 0.2f;

        /// <summary>
        /// 越界功率比例
        /// </summary>
        public float HighPercentOfStadnardPower = 0.2f;

        /// <summary>
        /// The constructor sets both codes to 0, so new instances start at code 0, while loaded
        /// instances keep their stored values.
        /// </summary>
        private int m_nHighValue = 112;

        private int m_nLowValue = 7;

        private float m_fPowerScale = 1f;

        private float m_powerModifier = 1f;

        /// <summary>
        /// OnDeserialized restores this to 2000 when a loaded value is 0.
        /// </summary>
        private int m_stabilizationMilliseconds = 2000;
        /// <summary>
        /// The current arrays are sized to the code table so they line up index for index.
        /// DigitalValues refers to the shared static default array.
        /// </summary>
        public DALVEVIK_Laser() {
            this.m_DigitalValues = DigitalValues_16Ranks;
            this.HighFrequency_mA = new float[this.m_DigitalValues.GetLength(0)];
            this.LowFrequency_mA = new float[this.m_DigitalValues.GetLength(0)];
            this.BoardNo = 1;
            this.SerialNo = 0;
            this.FrequencyMax_mA = 130;
            this.m_nHighValue = 0;
            this.m_nLowValue = 0;
            this.MaxHighCurrent = CONST_FLOAT_MaxCurrent;
            this.MaxLowCurrent = CONST_FLOAT_MaxCurrent;
            this.LaserType = EnumLaserType.Type_Independent_PD;
            PDGain = 1;
            On = true;
        }
        public EnumLaser_ID ID { get; set; }

        public string Name { get; set; }

        public bool Use { get; set; }

        public bool On { get; set; }
        public int BoardNo { get; set; }

        public int SerialNo { get; set; }

        public EnumPD_ID PD { get; set; }

        public int FrequencyMax_mA { get; set; }

        public float[] HighFrequency_mA { get; set; }

        public float[] LowFrequency_mA { get; set; }

        public int FLnSeq { get; set; }
        public int QCPowerRange_From { get; set; }
        public int QCPowerRange_To { get; set; }
        public int Power
        {
            get { return m_Power; }
            set { m_Power = value; }
        }
        public float PowerModifier
        {
            get { return m_powerModifier; }
            set { m_powerModifier = value; }
        }
        public int HighValue
        {
            get { return this.m_nHighValue; }
            set { this.m_nHighValue = value; }
        }
        public int LowValue
        {
            get { return this.m_nLowValue; }
            set { this.m_nLowValue = value; }
        }

        public float MaxHighCurrent { get; set; }

        public float MaxLowCurrent { get; set; }

        public int[] DigitalValues {
            get {
                return this.m_DigitalValues;
            }
            set {
                this.m_DigitalValues = value;
            }
        }

        public bool Is251RanksCurrent {
            get {
                return (this.DigitalValues.GetLength(0) == 251);
            }
        }

        public EnumLaserType LaserType { get; set; }
        public bool IsQDLaser { get; set; }
        public float PowerScale {
            get {
                return this.m_fPowerScale;
            }
            set {
                this.m_fPowerScale = value;
            }
        }

        public float PowerIntercept { get; set; }

        public int StabilizationMilliseconds {
            get {
                return this.m_stabilizationMilliseconds;
            }
            set {
                this.m_stabilizationMilliseconds = value;
            }
        }

        public int PDGain { get; set; }

        /// <summary>
        /// BinaryFormatter skips the constructor and field initializers, so zero or null fields are
        /// repaired here. A zero PowerScale or PowerModifier becomes 1, because GetRealPower
        /// multiplies by them and GetPowerValue divides by them. A missing code table gets the
        /// 16-code default and both 250 caps. A zero PDGain becomes 8, whereas a new instance
        /// starts at 1.
        /// </summary>
        [OnDeserialized]
        public void OnDeserialized(StreamingContext context) {
            if (this.m_fPowerScale == 0) {
                this.m_fPowerScale = 1;
            }
            if (this.m_powerModifier == 0) {
                this.m_powerModifier = 1f;
            }

            if (this.m_DigitalValues == null) {
                this.m_DigitalValues = DigitalValues_16Ranks;
                this.MaxHighCurrent = CONST_FLOAT_MaxCurrent;
                this.MaxLowCurrent = CONST_FLOAT_MaxCurrent;
            }
            if (this.m_stabilizationMilliseconds == 0) {
                this.m_stabilizationMilliseconds = 2000;
            }
            if (PDGain == 0) {
                PDGain = 8;
            }

        }
        /// <summary>
        /// Always returns Normal when the laser is off. When it is on, a reading below ErrorPower
        /// is Error, and a reading below StandardPower × (1 − LowPercentOfStadnardPower) is
        /// Warning. With the defaults the cut-off is 40, so 4 is Error, 30 is Warning and 45 is
        /// Normal. HighPercentOfStadnardPower plays no part here.
        /// </summary>
        public EnumLaserPowerStatus GetLaserPowerStatus(bool bLaserOn) {
            EnumLaserPowerStatus status = EnumLaserPowerStatus.Normal;
            if (bLaserOn) {
                if (m_Power < ErrorPower) {
                    status = EnumLaserPowerStatus.Error;
                }
                else if (m_Power < (StandardPower * (1 - LowPercentOfStadnardPower))) {
                    status = EnumLaserPowerStatus.Warning;
                }
            }
            return status;
        }
        /// <summary>
        /// Any length other than 16 comes back unchanged. A 16-entry array becomes 32 values, with
        /// each entry followed by the midpoint to its next neighbour, rounded to two decimals, so
        /// 10, 20 gives 10, 15, 20. The last entry has no right neighbour and reuses the previous
        /// step instead, so last values 150 and 160 give 160 and 165.
        /// </summary>
        private float[] GetFrequency_Interpolation(float[] Frequency) {
            int newLen = Frequency.GetLength(0);
            if (newLen != CONST_INT_32RanksCount) {
                return Frequency;
            }
            float[] rtnFrequency = new float[newLen * 2];
            float fCurrent = 0;
            float fNextCurrent = 0;
            float FrequencyInc = 0;
            int ninc = 2;
            for (int i = 0; i < newLen; i++) {
                if (i < newLen - 1) {
                    fCurrent = Frequency[i];
                    fNextCurrent = Frequency[i + 1];
                    FrequencyInc = (fNextCurrent - fCurrent) / (ninc);
                    for (int j = 0; j < ninc; j++) {
                        rtnFrequency[i * ninc + j] = (float)Math.Round(fCurrent + FrequencyInc * j, 2);
                    }
                }
                else {
                    fCurrent = Frequency[i - 1];
                    fNextCurrent = Frequency[i];
                    FrequencyInc = (fNextCurrent - fCurrent) / (ninc);
                    for (int j = 0; j < ninc; j++) {
                        rtnFrequency[i * ninc + j] = (float)Math.Round(fNextCurrent + FrequencyInc * j, 2);
                    }
                }
            }
            return rtnFrequency;
        }
        /// <summary>
        /// Expands the high table, then drops every value from the first one above MaxHighCurrent
        /// onward. GetLowFrequency does the same with the low table and MaxLowCurrent.
        /// </summary>
        public float[] GetHighFrequency() {
            float[] f = GetFrequency_Interpolation(HighFrequency_mA);
            return CutArrayRange(f, MaxHighCurrent);
        }
        public float[] GetLowFrequency() {
            float[] f = GetFrequency_Interpolation(LowFrequency_mA);
            return CutArrayRange(f, MaxLowCurrent);
        }

        /// <summary>
        /// Stops at the first value above max instead of filtering, so the input must be ascending.
        /// For example, [10, 20, 300, 30] with max 250 gives [10, 20].
        /// </summary>
        private float[] CutArrayRange(float[] datas, float max) {
            List<float> datasList = new List<float>(datas.GetLength(0));
            foreach (float e in datas) {
                if (e > max) {
                    break;
                }
                datasList.Add(e);
            }
            return datasList.ToArray();
        }

        /// <summary>
        /// Codes outside 0..255 give 0. A code found in the table returns its current directly, and
        /// any other code is interpolated.
        /// </summary>
        public float GetHighValue_mA(int nHighValue) {
            if (nHighValue < 0 || nHighValue > 255) {
                return 0;
            }
            int len = this.m_DigitalValues.GetLength(0);
            for (int i = 0; i < len; i++) {
                if (this.m_DigitalValues[i] == nHighValue) {
                    return HighFrequency_mA[i];
                }
            }
            return GetValue_mA_Interpolation(nHighValue,this.m_DigitalValues,HighFrequency_mA);
        }

        public float GetLowValue_mA(int nLowValue) {
            if (nLowValue < 0 || nLowValue > 255) {
                return 0;
            }
            int len = this.m_DigitalValues.GetLength(0);
            for (int i = 0; i < len; i++) {
                if (this.m_DigitalValues[i] == nLowValue) {
                    return LowFrequency_mA[i];
                }
            }
            return GetValue_mA_Interpolation(nLowValue, this.m_DigitalValues, LowFrequency_mA);
        }
        /// <summary>
        /// Picks the table segment around nValue. Below the first code it returns the first
        /// current. Strictly inside the table it uses the first larger code and the one before it.
        /// Anything else uses the last two entries and extrapolates past the end. Codes 16 and 32
        /// with currents 10 and 20 give 15 for code 24. Codes 224 and 240 with currents 140 and 150
        /// give 156.25 for code 250.
        /// </summary>
        private float GetValue_mA_Interpolation(int nValue, int[] DigitalValues, float[] Frequency_mA) {
            float fFrequency_mA = 0;
            int nDigitalMin = 0, nDigitalMax = 0;
            float fFrequencyMin = 0, fFrequencyMax = 0;
            int len = DigitalValues.GetLength(0);
            if (nValue < DigitalValues[0]) {
                return Frequency_mA[0];
            }
            else if ((nValue > DigitalValues[0]) && (nValue < DigitalValues[len - 1])) {
                for (int i = 0; i < len; i++) {
                    if (DigitalValues[i] > nValue) {
                        nDigitalMin = DigitalValues[i - 1];
                        fFrequencyMin = Frequency_mA[i - 1];
                        nDigitalMax = DigitalValues[i];
                        fFrequencyMax = Frequency_mA[i];
                        break;
                    }
                }
            }
            else {
                nDigitalMin = DigitalValues[len - 2];
                fFrequencyMin = Frequency_mA[len - 2];
                nDigitalMax = DigitalValues[len - 1];
                fFrequencyMax = Frequency_mA[len - 1];
            }
            if (nDigitalMax - nDigitalMin != 0) {
                fFrequency_mA = fFrequencyMin + (nValue - nDigitalMin) * (fFrequencyMax - fFrequencyMin) / (nDigitalMax - nDigitalMin);
            }
            else {
                fFrequency_mA = fFrequencyMin;
            }
            return fFrequency_mA;
        }

        /// <summary>
        /// Inverse lookup: a table current that is exactly equal as a float returns its code, and
        /// any other current is interpolated into a code.
        /// </summary>
        public int GetHighValue(float fHighValue_mA) {
            int len = this.m_DigitalValues.GetLength(0);
            for (int i = 0; i < len; i++) {
                if (this.HighFrequency_mA[i] == fHighValue_mA) {
                    return this.m_DigitalValues[i];
                }
            }
            return GetValue_Interpolation(fHighValue_mA,this.m_DigitalValues, HighFrequency_mA);
        }

        public int GetLowValue(float fLowValue_mA) {
            int len = this.m_DigitalValues.GetLength(0);
            for (int i = 0; i < len; i++) {
                if (this.LowFrequency_mA[i] == fLowValue_mA) {
                    return this.m_DigitalValues[i];
                }
            }
            return GetValue_Interpolation(fLowValue_mA, this.m_DigitalValues, LowFrequency_mA);
        }

        /// <summary>
        /// Uses the same segment choice as GetValue_mA_Interpolation, but searches the currents and
        /// produces a code.
        /// </summary>
        private int GetValue_Interpolation(float fFrequency_mA,int[] DigitalValues ,float[] Frequency_mA) {
            int nValue = 0;
            int nDigitalMin = 0, nDigitalMax = 0;
            float fFrequencyMin = 0, fFrequencyMax = 0;
            int len = DigitalValues.GetLength(0);
            if (fFrequency_mA < Frequency_mA[0]) {
                return DigitalValues[0];
            }
            else if ((fFrequency_mA > Frequency_mA[0]) && (fFrequency_mA < Frequency_mA[len - 1])) {
                for (int i = 0; i < len; i++) {
                    if (Frequency_mA[i] > fFrequency_mA) {
                        nDigitalMin = DigitalValues[i - 1];
                        fFrequencyMin = Frequency_mA[i - 1];
                        nDigitalMax = DigitalValues[i];
                        fFrequencyMax = Frequency_mA[i];
                        break;
                    }
                }
            }
            else {
                nDigitalMin = DigitalValues[len - 2];
                fFrequencyMin = Frequency_mA[len - 2];
                nDigitalMax = DigitalValues[len - 1];
                fFrequencyMax = Frequency_mA[len - 1];
            }
            if (nDigitalMax - nDigitalMin != 0) {
                nValue = (int)(nDigitalMin + ((nDigitalMax - nDigitalMin) * (fFrequency_mA - fFrequencyMin)) / (fFrequencyMax - fFrequencyMin));
                // Clearing the two lowest bits rounds the code down to a multiple of 4. For
                // example, 15 mA between code 16 at 10 mA and code 32 at 20 mA gives 24, and a
                // result of 26 would also become 24.
                nValue = (nValue & 252);
            }
            else {
                nValue = nDigitalMin;
            }
            return nValue;
        }

        /// <summary>
        /// Applies the linear calibration, then the modifier, rounds with Math.Round's to-even rule
        /// and clamps at 0. Scale 0.5, intercept 2 and modifier 1 turn 100 into 52.
        /// </summary>
        public int GetRealPower(int nPower) {
            float fPower = nPower * this.PowerScale + this.PowerIntercept;
            fPower = (float)Math.Round(fPower * m_powerModifier);
            if (fPower < 0) {
                fPower = 0;
            }
            return (int)fPower;
        }
        public int GetPowerValue(float power_mW) {
            // Inverse of GetRealPower. PowerScale and the modifier must not be 0, which deserialisation
            // guarantees for loaded data.
            float fPower = (power_mW / m_powerModifier - this.PowerIntercept) / this.PowerScale;
            // Working back with the same numbers, 52 mW gives (52 − 2) / 0.5 = 100. Negative
            // results are clamped to 0.
            fPower = (float)Math.Round(fPower);
            if (fPower < 0) {
                fPower = 0;
            }
            return (int)fPower;
        }

        /// <summary>
        /// Returns the first table code above current, considering only codes that do not exceed
        /// MaxLowCurrent. When no code qualifies, it returns MaxLowCurrent truncated. With the
        /// 16-code default and a cap of 250, 20 gives 32 and 240 gives 250.
        /// </summary>
        public int GetHigherLowCurrent(int current) {
            int nHigher = (int)MaxLowCurrent;
            foreach (int value in this.m_DigitalValues) {
                if (value > MaxLowCurrent) {
                    break;
                }
                if (value > current) {
                    nHigher = value;
                    break;
                }
            }
            return nHigher;
        }

        /// <summary>
        /// Returns the last table code below current, or the first code when none is lower. With
        /// the default table, 20 gives 16 and 0 gives 0.
        /// </summary>
        public int GetLowerLowCurrent(int current) {
            int nLower = m_DigitalValues[0];
            foreach (int value in this.m_DigitalValues) {
                if (value >= current) {
                    break;
                }
                nLower = value;
            }
            return nLower;
        }

        /// <summary>
        /// Snaps to the nearest value in the expanded, capped list, then converts that current back
        /// into a code. A midpoint added by the expansion has no exact table match, so it is
        /// interpolated and lands on a code such as 24 between 16 and 32.
        /// </summary>
        public void UpdateHighValueByCurrent(float current) {
            float[] datas = this.GetHighFrequency();
            float nearestCurrent = GetNearestValue(datas,current);
            this.HighValue = GetHighValue(nearestCurrent);
        }

        public void UpdateLowValueByCurrent(float current) {
            float[] datas = this.GetLowFrequency();
            float nearestCurrent = GetNearestValue(datas, current);
            this.LowValue = GetLowValue(nearestCurrent);
        }

        /// <summary>
        /// Ties keep the earlier value, and an empty array returns 0.
        /// </summary>
        private float GetNearestValue(float[] datas,float value) {
            float minInterval = float.MaxValue;
            float tmpValue = 0;
            foreach (float d in datas) {
                float tmpInterval = Math.Abs(d - value);
                if (tmpInterval < minInterval) {
                    minInterval = tmpInterval;
                    tmpValue = d;
                }
            }
            return tmpValue;
        }

        /// <summary>
        /// Among others, DigitalValues, On, PD, HighValue, LowValue, the current caps,
        /// PowerModifier and PDGain are not compared. The current arrays must match element by
        /// element.
        /// </summary>
        public bool IsEqual(DALVEVIK_Laser laser) {
            if (this.ID != laser.ID) {
                return false;
            }
            if (!string.Equals(this.Name, laser.Name, StringComparison.Ordinal)) {
                return false;
            }
            if (this.Use != laser.Use) {
                return false;
            }
            if (this.BoardNo != laser.BoardNo) {
                return false;
            }
            if (this.SerialNo != laser.SerialNo) {
                return false;
            }
            if (this.FrequencyMax_mA != laser.FrequencyMax_mA) {
                return false;
            }
            if (this.HighFrequency_mA.Length != laser.HighFrequency_mA.Length) {
                return false;
            }
            for (int i = 0; i < this.HighFrequency_mA.Length; i++) {
                if (this.HighFrequency_mA[i] != laser.HighFrequency_mA[i]) {
                    return false;
                }
            }
            if (this.LowFrequency_mA.Length != laser.LowFrequency_mA.Length) {
                return false;
            }
            for (int i = 0; i < this.LowFrequency_mA.Length; i++) {
                if (this.LowFrequency_mA[i] != laser.LowFrequency_mA[i]) {
                    return false;
                }
            }
            if (this.StandardPower != laser.StandardPower) {
                return false;
            }
            if (this.ErrorPower != laser.ErrorPower) {
                return false;
            }
            if (this.LowPercentOfStadnardPower != laser.LowPercentOfStadnardPower) {
                return false;
            }
            if (this.HighPercentOfStadnardPower != laser.HighPercentOfStadnardPower) {
                return false;
            }
            if (this.m_fPowerScale != laser.m_fPowerScale) {
                return false;
            }
            if (this.PowerIntercept != laser.PowerIntercept) {
                return false;
            }
            return true;
        }
        /// <summary>
        /// One shared array: the constructor and OnDeserialized assign it by reference. Changing an
        /// element through any laser's DigitalValues therefore changes the default for every laser
        /// that uses it.
        /// </summary>
        [NonSerialized]
        public static int[] DigitalValues_16Ranks = new int[] { 0, 16, 32, 48, 64, 80, 96, 112, 128, 144, 160, 176, 192, 208, 224, 240 };
    }
}
