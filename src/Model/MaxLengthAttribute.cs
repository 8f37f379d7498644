using System;

namespace Gartatia.Rebounder.Model
{
    /// <summary>
    /// Width in characters of a property in a fixed-width instrument record. Recursive marks a
    /// nested structure whose own MaxLength properties are parsed from that slice.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class MaxLengthAttribute : Attribute
    {
        public MaxLengthAttribute(int length, bool recursive = false)
        {
            Length = length;
            Recursive = recursive;
        }

        public int Length { get; private set; }

        public bool Recursive { get; private set; }
    }
}
