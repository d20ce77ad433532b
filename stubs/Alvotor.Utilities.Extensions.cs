// A small replacement for the outside library Alvotor.Utilities.Extensions, written from this
// code's calls: enum parsing with a fallback and two string helpers.
using System;

namespace Alvotor.Utilities.Extensions
{
    /// <summary>
    /// Extensions for parsing enums.
    /// </summary>
    public static class EnumExtensions
    {
        /// <summary>
        /// Parses <paramref name="value"/> as a defined member of <typeparamref name="T"/>; a null
        /// text, or one that names no defined member, gives <paramref name="defaultValue"/>.
        /// </summary>
        public static T TryParse<T>(this string value, T defaultValue, bool ignoreCase) where T : struct, Enum
        {
            T result;
            if (Enum.TryParse<T>(value, ignoreCase, out result) && Enum.IsDefined(typeof(T), result))
                return result;
            return defaultValue;
        }
    }

    /// <summary>
    /// Extensions for strings.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// True when <paramref name="value"/> is null, empty or white space only.
        /// </summary>
        public static bool IsNullOrReallyEmpty(this string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }

        /// <summary>
        /// The part of <paramref name="value"/> from <paramref name="startIndex"/>, cut short at the
        /// string's end; <paramref name="defaultValue"/> when the string is null or
        /// <paramref name="startIndex"/> is at or past its end.
        /// </summary>
        public static string SafeSubstring(this string value, int startIndex, int length, string defaultValue)
        {
            if (value == null || startIndex >= value.Length) return defaultValue;
            return value.Substring(startIndex, Math.Min(length, value.Length - startIndex));
        }
    }
}
