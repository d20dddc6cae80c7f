/*
 * Parses a dotted version into numbers and orders versions number by number, where a missing
 * trailing number counts as 0.
 */
using System;
using System.Linq;

namespace dorledex.Updating
{
    /// <summary>A version such as "1.10", compared number by number, so 1.10 > 1.9.</summary>
    public class Version : IComparable<Version>
    {
        readonly string text;
        readonly int[] numbers;

        Version(string text)
        {
            this.text = text;
            // Each part must be an integer, so "1.2b" or an empty part throws FormatException.
            numbers = text.Split('.').Select(int.Parse).ToArray();
        }

        public static explicit operator Version(string text)
        {
            return text == null ? null : new Version(text);
        }

        public int CompareTo(Version other)
        {
            // "1.10" against "1.9" differs at index 1, where 10 > 9, so the result is positive.
            // "2" against "2.0" pads with 0 and gives 0, though ToString still returns the two
            // texts as given.
            for (int i = 0; i < Math.Max(numbers.Length, other.numbers.Length); i++)
            {
                int a = i < numbers.Length ? numbers[i] : 0, b = i < other.numbers.Length ? other.numbers[i] : 0;
                if (a != b) return a.CompareTo(b);
            }
            return 0;
        }

        public static bool operator >(Version a, Version b) { return a.CompareTo(b) > 0; }
        public static bool operator <(Version a, Version b) { return a.CompareTo(b) < 0; }

        public override string ToString() { return text; }
    }
}
