/*
 * Maps a speed setting to a device value by piecewise linear interpolation over five anchor pairs:
 * min, slow, medium, fast and max. A separate clean speed and value are also kept. CheckData
 * checks that both anchor lists rise in order, and GetSpeedValue picks the segment that holds the
 * requested speed and interpolates inside it. The clean pair takes no part in either method and
 * counts only in IsEqual.
 */
using System;

namespace BeldeVel.HardWare
{
    [Serializable]
    public class DALVEVIK_SampleSpeed
    {
        /// <summary>
        /// Each speed anchor pairs with the value at the same position below. With the defaults,
        /// speed 30 maps to 2048, 60 to 4000, 90 to 8000, 120 to 12000 and 600 to 60000.
        /// </summary>
        private int m_SpeedMin = 30;
        private int m_SpeedSlow = 60;
        private int m_SpeedMedium = 90;
        private int m_SpeedFast = 120;
        private int m_SpeedMax = 600;
        /// <summary>
        /// SpeedClean and ValueClean are stored and compared, but neither GetSpeedValue nor
        /// CheckData reads them.
        /// </summary>
        private int m_SpeedClean = 400;

        private int m_ValueMin = 2048;
        private int m_ValueSlow = 4000;
        private int m_ValueMedium = 8000;
        private int m_ValueFast = 12000;
        private int m_ValueMax = 60000;
        private int m_ValueClean = 50000;

        public DALVEVIK_SampleSpeed()
        {
        }

        public int SpeedClean
        {
            get
            {
                return this.m_SpeedClean;
            }
            set
            {
                this.m_SpeedClean = value;
            }
        }
        public int SpeedSlow
        {
            get
            {
                return this.m_SpeedSlow;
            }
            set
            {
                this.m_SpeedSlow = value;
            }
        }
        public int SpeedMedium
        {
            get
            {
                return this.m_SpeedMedium;
            }
            set
            {
                this.m_SpeedMedium = value;
            }
        }
        public int SpeedFast
        {
            get
            {
                return this.m_SpeedFast;
            }
            set
            {
                this.m_SpeedFast = value;
            }
        }
        public int SpeedMax
        {
            get
            {
                return this.m_SpeedMax;
            }
            set
            {
                this.m_SpeedMax = value;
            }
        }
        public int SpeedMin
        {
            get
            {
                return this.m_SpeedMin;
            }
            set
            {
                this.m_SpeedMin = value;
            }
        }
        public int ValueClean
        {
            get
            {
                return this.m_ValueClean;
            }
            set
            {
                this.m_ValueClean = value;
            }
        }
        public int ValueSlow
        {
            get
            {
                return m_ValueSlow;
            }
            set
            {
                this.m_ValueSlow = value;
            }
        }
        public int ValueMedium
        {
            get
            {
                return m_ValueMedium;
            }
            set
            {
                this.m_ValueMedium = value;
            }
        }
        public int ValueFast
        {
            get
            {
                return m_ValueFast;
            }
            set
            {
                this.m_ValueFast = value;
            }
        }
        public int ValueMax
        {
            get
            {
                return m_ValueMax;
            }
            set
            {
                this.m_ValueMax = value;
            }
        }
        public int ValueMin
        {
            get
            {
                return m_ValueMin;
            }
            set
            {
                this.m_ValueMin = value;
            }
        }

        /// <summary>
        /// Requires Max &gt;= Fast &gt; Medium &gt; Slow &gt;= Min for the values and for the
        /// speeds, so the end anchors may tie while the middle ones must differ; the defaults pass.
        /// GetSpeedValue does not call this itself.
        /// </summary>
        public bool CheckData()
        {
            if (m_ValueMax < m_ValueFast)
            {
                return false;
            }
            if (m_ValueFast <= m_ValueMedium)
            {
                return false;
            }
            if (m_ValueMedium <= m_ValueSlow)
            {
                return false;
            }
            if (m_ValueSlow < m_ValueMin)
            {
                return false;
            }
            if (m_SpeedMax < m_SpeedFast)
            {
                return false;
            }
            if (m_SpeedFast <= m_SpeedMedium)
            {
                return false;
            }
            if (m_SpeedMedium <= m_SpeedSlow)
            {
                return false;
            }
            if (m_SpeedSlow < m_SpeedMin)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Exact slow, medium and fast speeds return their values directly. Any other speed falls
        /// into the first segment whose upper anchor exceeds it and gets lower value plus value
        /// span times the speed's fraction of the speed span, truncated toward zero by the int
        /// cast. With the defaults, 75 lies between 60 and 90: fraction 15/30 = 0.5 and result 4000
        /// + 4000 * 0.5 = 6000.
        /// </summary>
        public int GetSpeedValue(int nSpeed)
        {
            if (nSpeed == m_SpeedFast)
            {
                return m_ValueFast;
            }
            if (nSpeed == m_SpeedMedium)
            {
                return m_ValueMedium;
            }
            if (nSpeed == m_SpeedSlow)
            {
                return m_ValueSlow;
            }
            // Speeds below min are not clamped. The fraction turns negative and the result
            // extrapolates, so speed 0 gives 2048 - 1952 = 96.
            if (nSpeed < m_SpeedSlow)
            {
                float xxx = nSpeed - m_SpeedMin;
                float yyy = m_SpeedSlow - m_SpeedMin;
                float m1 = 0;
                // A zero span, as when SpeedSlow equals SpeedMin (which CheckData allows), leaves
                // the fraction at 0 and returns the lower value instead of dividing by zero. Speed
                // 50 with both anchors at 60 then gives ValueMin.
                if(yyy != 0)
                {
                    m1 = xxx / yyy;
                }
                return (int)(m_ValueMin + (m_ValueSlow - m_ValueMin) * m1);
            }
            if (nSpeed < m_SpeedMedium)
            {
                float xxx = nSpeed - m_SpeedSlow;
                float yyy = m_SpeedMedium - m_SpeedSlow;
                float m1 = 0;
                if (yyy != 0)
                {
                    m1 = xxx / yyy;
                }
                return (int)(m_ValueSlow + (m_ValueMedium - m_ValueSlow) * m1);
            }
            if (nSpeed < m_SpeedFast)
            {
                float xxx = nSpeed - m_SpeedMedium;
                float yyy = m_SpeedFast - m_SpeedMedium;
                float m1 = 0;
                if (yyy != 0)
                {
                    m1 = xxx / yyy;
                }
                return (int)(m_ValueMedium + (m_ValueFast - m_ValueMedium) * m1);
            }

            {
                // Every speed above fast lands here without clamping: 600 gives 60000, and 720
                // gives 12000 + 48000 * 600/480 = 72000.
                float xxx = nSpeed - m_SpeedFast;
                float yyy = m_SpeedMax - m_SpeedFast;
                float m1 = 0;
                if (yyy != 0)
                {
                    m1 = xxx / yyy;
                }
                return (int)(m_ValueFast + (m_ValueMax - m_ValueFast) * m1);
            }
        }

        /// <summary>
        /// Compares all twelve anchors, clean pair included. A null argument throws because its
        /// fields are read without a check.
        /// </summary>
        public bool IsEqual(DALVEVIK_SampleSpeed sampleSpeed)
        {
            if (m_SpeedMin != sampleSpeed.m_SpeedMin)
            {
                return false;
            }
            if (m_SpeedSlow != sampleSpeed.m_SpeedSlow)
            {
                return false;
            }
            if (m_SpeedMedium != sampleSpeed.m_SpeedMedium)
            {
                return false;
            }
            if (m_SpeedFast != sampleSpeed.m_SpeedFast)
            {
                return false;
            }
            if (m_SpeedMax != sampleSpeed.m_SpeedMax)
            {
                return false;
            }
            if (m_SpeedClean != sampleSpeed.m_SpeedClean)
            {
                return false;
            }
            if (m_ValueMin != sampleSpeed.m_ValueMin)
            {
                return false;
            }
            if (m_ValueSlow != sampleSpeed.m_ValueSlow)
            {
                return false;
            }
            if (m_ValueMedium != sampleSpeed.m_ValueMedium)
            {
                return false;
            }
            if (m_ValueFast != sampleSpeed.m_ValueFast)
            {
                return false;
            }
            if (m_ValueMax != sampleSpeed.m_ValueMax)
            {
                return false;
            }
            if (m_ValueClean != sampleSpeed.m_ValueClean)
            {
                return false;
            }
            return true;
        }

    }
}
