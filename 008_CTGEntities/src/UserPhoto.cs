/*
 * Photo bytes for one user; UserId is -1 until it is assigned.
 */
using System;

namespace CTG_Entities
{
    public class UserPhoto
    {
        public UserPhoto()
        {
            UserId = -1;
        }

        public Int64 UserId { get; set; }

        public byte[] Photo { get; set; }

        public virtual User User { get; set; }
    }
}
