/*
 * Record key that adds a settable username to RecordKeyBase.
 */
namespace TelviVel.RecordInfo.UserMgt
{
    public class UserIdentificationRecordkey : RecordKeyBase
    {
        public string Username { set; get; }
    }
}
