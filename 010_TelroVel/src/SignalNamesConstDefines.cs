/*
 * Fixed names that SignalInfo.OnDeserialized matches, ignoring case, to restore the TIME, COUNT
 * and WIDTH IDs.
 */
namespace TelroVel
{
    public class SignalNamesConstDefines
    {
        public const string WIDTH_NAME = "Width";
        public const string WIDTH_NAME_SUFFIX = "-Width";
        public const string TIME_NAME = "Time";
        public const string COUNT_NAME = "Count";
    }
}
