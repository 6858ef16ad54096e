/*
 * Mixing modes; AutoMix is an alias of Normal, both 0, so they compare equal.
 */
namespace BeldeVel
{
    public enum EnumMixType
    {
        Normal = 0,
        DeepWell = 1,
        AutoMix = Normal
    }
}
