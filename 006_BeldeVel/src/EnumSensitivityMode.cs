/*
 * Sensitivity modes: Standard is 0, which is the default value, and High is 1.
 */
namespace BeldeVel
{
    public enum EnumSensitivityMode
    {
        Standard = 0,
        High = 1
    }
}
