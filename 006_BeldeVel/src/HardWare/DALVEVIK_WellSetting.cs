/*
 * Holds one well's X, Y and sampling height, with a Point view of the position, value equality and
 * in-place copying.
 */
using System;
using System.Drawing;

namespace BeldeVel.HardWare
{
    [Serializable]
    public class DALVEVIK_WellSetting
    {

        public int X { get; set; }

        public int Y { get; set; }
        /// <summary>
        /// Point is a struct, so the getter returns a fresh copy. Changing that copy's X or Y does
        /// not move this well; only assigning Location does.
        /// </summary>
        public Point Location
        {
            set
            {
                this.X = value.X;
                this.Y = value.Y;
            }
            get
            {
                Point l_Location = new Point(this.X, this.Y);
                return l_Location;
            }
        }

        public int SamplingPosition_Z { get; set; }

        public bool IsEqual(DALVEVIK_WellSetting wellSetting)
        {
            if (X != wellSetting.X )
            {
                return false;
            }
            if (Y != wellSetting.Y)
            {
                return false;
            }
            if (SamplingPosition_Z != wellSetting.SamplingPosition_Z)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Overwrites X, Y and sampling height from the source and always returns true; a null
        /// source throws.
        /// </summary>
        public bool Copy(DALVEVIK_WellSetting wellSetting)
        {

            X = wellSetting.X ;
            Y = wellSetting.Y;
            SamplingPosition_Z = wellSetting.SamplingPosition_Z;
            return true;
        }
    }
}
