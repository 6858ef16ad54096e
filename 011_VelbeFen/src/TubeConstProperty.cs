/*
 * Fixed limits for custom tube metadata: how many entries, and the longest name and value.
 */
namespace VelbeFen
{
    public class TubeConstProperty
    {
        public const int MaxCustomMetadataCount = 10;
        public const int MaxCustomMetadataNameLength = 36;
        public const int MaxCustomMetadataValueLength = 36;
    }
}
