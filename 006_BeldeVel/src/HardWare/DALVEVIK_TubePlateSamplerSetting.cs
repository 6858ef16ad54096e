/*
 * Holds a tube plate sampler's plate type and its mixing and sampling heights, and compares two
 * such settings field by field.
 */
using System;

namespace BeldeVel.HardWare
{
    [Serializable]
    public class DALVEVIK_TubePlateSamplerSetting
    {
        public TubePlateType TubePlateType{ get; set; }
        public int MixingPosition_Z { get; set; }
        public int SamplingPosition_Z { get; set; }

        /// <summary>
        /// Returns false at the first differing field; a null argument throws because its
        /// properties are read without a check.
        /// </summary>
        public bool IsEqual(DALVEVIK_TubePlateSamplerSetting tubePlateSamplerSetting)
        {
            if (this.TubePlateType != tubePlateSamplerSetting.TubePlateType)
            {
                return false;
            }
            if (MixingPosition_Z != tubePlateSamplerSetting.MixingPosition_Z)
            {
                return false;
            }
            if (SamplingPosition_Z != tubePlateSamplerSetting.SamplingPosition_Z)
            {
                return false;
            }
            
            return true;
        }
    }
}
