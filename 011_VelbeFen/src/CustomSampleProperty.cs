using System;

namespace VelbeFen
{
    /// <summary>
    /// One custom metadata entry of a sample: a name and its value.
    /// </summary>
    [Serializable]
    public class CustomSampleProperty
    {
        public string Name { get; set; }
        public string Value { get; set; }

        public CustomSampleProperty()
        {
        }

        public override bool Equals(object obj)
        {
            CustomSampleProperty other = obj as CustomSampleProperty;
            return other != null && this.Name == other.Name && this.Value == other.Value;
        }

        public override int GetHashCode()
        {
            return (Name ?? string.Empty).GetHashCode() ^ (Value ?? string.Empty).GetHashCode();
        }
    }
}
