/*
 * Outcome codes for a login attempt, and a record tying one user to the UTC time and result of
 * that attempt.
 */
using System;

namespace CTG_Entities
{
    public enum ELoginLogResult
    {
        Successful = 0,
        UserNameOrPasswordInvalid,
        UserLocked
    }

    public class LoginLog
    {
        public Int64 Id { get; set; }

        public Int64 UserId { get; set; }

        public DateTime UtcLogTime { get; set; }

        public ELoginLogResult Result { get; set; }

        public virtual User User { get; set; }
    }
}
