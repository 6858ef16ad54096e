/*
 * Record key that adds a settable role name to RecordKeyBase.
 */
namespace TelviVel.RecordInfo.UserMgt
{
    public class RoleIdentificationRecordkey : RecordKeyBase
    {
        public string RoleName { set; get; }
    }
}
