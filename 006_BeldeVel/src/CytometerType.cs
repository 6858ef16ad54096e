namespace BeldeVel
{
    /// <summary>
    /// The instrument models, which differ by laser count.
    /// </summary>
    public enum CytometerType
    {
        /// <summary>
        /// 8000
        /// </summary>
        DALVEVIK_Cytometer_8000,
        /// <summary>
        /// 4 laser
        /// </summary>
        DALVEVIK_Cytometer_4Laser,
        /// <summary>
        /// 6 laser
        /// </summary>
        DALVEVIK_Cytometer_6Laser,
    }

}
