namespace BeldeVel
{
    /// <summary>
    /// 专门用于处理 LaserID 与 PDID 不匹配问题
    /// </summary>
    public class DALVEVIK_LaserPD_Utility
    {
        /// <summary>
        /// Laser and PD IDs pair by numeric enum value, not by name; equal integers mean the same
        /// sequence position.
        /// </summary>
        public static bool IsSameSequenceNo(EnumLaser_ID laserID, EnumPD_ID pdID)
        {
            return (int)laserID == (int)pdID;
        }
    }
}
