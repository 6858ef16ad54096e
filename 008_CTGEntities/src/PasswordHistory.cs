/*
 * Record of a user's earlier password as a salt and salted hash, with its UTC creation time.
 */
using System;

namespace CTG_Entities
{
    public class PasswordHistory
    {

        public Int64 Id { get; set; }
        public byte[] Salt { get; set; }
        public byte[] SaltedHash { get; set; }
        public Int64 UserId { get; set; }
        public DateTime UtcCreationTime { get; set; }
    }
}
