using System;

namespace VelbeFen
{
    /// <summary>
    /// Compensation coefficients of a tube (height or area): a square matrix over its channels,
    /// starting as identity (each channel compensates itself by 1).
    /// </summary>
    [Serializable]
    public class CompensationInfo
    {
        private float[,] m_Values;

        public CompensationInfo(int channelCount)
        {
            m_Values = new float[channelCount, channelCount];
            for (int i = 0; i < channelCount; i++)
            {
                m_Values[i, i] = 1;
            }
        }

        public CompensationInfo(CompensationInfo source)
        {
            m_Values = (float[,])source.m_Values.Clone();
        }
    }
}
