/*
 * Rule choices for FL settings; None is member 0, so it is the default value.
 */
namespace BeldeVel
{
    public enum EnumFLRule
    {
        None,
        FL_Dynamic,
        FL_Fixed,
        FL_Custom,

    }
}
