/*
 * Application modes valued 0, 1, 2 and 4, which AppUtility reads back from the registry.
 */
namespace CTG_Entities
{
    public enum EnumApplicationMode
    {
        Default = 0,
        CFR = 1,
        UserManagement = 2,
        DEBUG_MODE = 4,
    }
}
