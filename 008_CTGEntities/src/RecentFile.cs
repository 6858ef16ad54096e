/*
 * Recently opened file entry for a user, typed as experiment, template or compensation, with
 * Invalid at -1 outside the numbering from 0.
 */
using System;

namespace CTG_Entities
{
    public enum EFileType
    {
        Invalid = -1,
        Experiment = 0,
        Template,
        Compensation,
    }

    public class RecentFile
    {
        public Int64 Id { get; set; }

        public EFileType FileType { get; set; }

        public string FilePath { get; set; }

        public DateTime UtcAccessTime { get; set; }

        public long UserId { get; set; }

        public virtual User User { get; set; }
    }
}
