/*
 * Trigger combination modes, with None explicitly 0, the enum default.
 */
namespace TelviVel.RecordInfo
{
    public enum EnumTriggerLogic
    {
        None=0, 
        And =1, 
        Or=2,
    }
}
