/*
 * Threshold modes: ManualThreshold is 0, the default value, and AutoThreshold is 1.
 */
namespace BeldeVel
{
    public enum EnumThresholdTypeDefine
    {
        ManualThreshold = 0,
        AutoThreshold = 1
    }
}
