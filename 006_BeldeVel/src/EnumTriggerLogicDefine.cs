/*
 * Trigger combining logic with fixed values: None 0, And 1, Or 2.
 */
namespace BeldeVel
{
    public enum EnumTriggerLogicDefine
    {
        None = 0,
        And = 1,
        Or = 2
    }
}
