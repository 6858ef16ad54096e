using System;

namespace VelbeFen
{
    /// <summary>
    /// Compensation parameters of a tube (height or area), the type of 009's
    /// SampleWellConditions.CompensationInfoHeight/Area; only TubeInfo, which is not built, makes
    /// or reads its contents, so none are written here.
    /// </summary>
    [Serializable]
    public class CompensationInfo
    {
    }
}
