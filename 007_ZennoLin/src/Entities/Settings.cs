/*
 * Three key-value setting entities, each with a long Id and a string Value: system settings
 * grouped by Section, account-policy settings grouped by SectionName, and per-user settings that
 * also carry the owning UserId.
 */
namespace CTG_Entities
{
    public class SystemSetting
    {
        public long Id { get; set; }

        public string Section { get; set; }

        public string Name { get; set; }

        public string Value { get; set; }
    }

    public class AccountPoliciesSetting
    {
        public long Id { get; set; }

        public string SectionName { get; set; }

        public string Name { get; set; }

        public string Value { get; set; }
    }

    public class UserSetting
    {
        public long Id { get; set; }

        public long UserId { get; set; }

        public string SectionName { get; set; }

        public string Name { get; set; }

        public string Value { get; set; }
    }
}
