/*
 * Option categories with explicit codes 0 to 8; Null is -1, so the default value 0 means
 * Experiment.
 */
namespace TelviVel.RecordInfo
{
    public enum EnumOptionType
    {
        Null = -1,
        Experiment = 0,
        Tube = 1,
        Plot = 2,
        Gate = 3,
        PageSetup = 4,
        PlateLoader = 5,
        QC=6,
        Acquisition = 7,
        FCSExporting = 8,
    }
}
