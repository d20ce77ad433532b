using System;
using System.Linq;
using Alvotor.Utilities.Extensions;

namespace EltaTo.FENVOZO.VideoMetadata
{
    /// <summary>
    /// A static helper class for the DimensionsPresent enum
    /// </summary>
    public static class DimensionsPresentHelper
    {
        /// <summary>
        /// Parses the string '<paramref name="dimensions"/>' as a DimensionsPresent
        /// </summary>
        /// <param name="dimensions">The string to be parsed</param>
        /// <returns>
        ///     <para>Returns <see cref="DimensionsPresent.TwoAndThree"/> if passed "2D/3D,"</para>
        ///     <para>Returns <see cref="DimensionsPresent.Two"/> if passed "TWO," "2," or "2D," "</para>
        ///     <para>Returns <see cref="DimensionsPresent.Three"/> if passed "THREE," "3," or "3D," "</para>
        /// </returns>
        public static DimensionsPresent Parse(string dimensions)
        {
            // Throws NullReferenceException on null input. Trimming removes surrounding
            // whitespace, so " 3D " parses the same as "3D".
            dimensions = dimensions.ToUpper().Trim();

            // This combined test must run before the single-digit tests below, because "2D/3D"
            // also contains "2" and would otherwise be returned as Two.
            if (dimensions.Contains("2", StringComparison.OrdinalIgnoreCase) &&
                dimensions.Contains("3", StringComparison.OrdinalIgnoreCase))
            {
                return DimensionsPresent.TwoAndThree;
            }

            // Any text holding a 2 and no 3 lands here, so "2", "2D" and "2d" all give Two.
            if (dimensions.Contains("2", StringComparison.OrdinalIgnoreCase))
            {
                return DimensionsPresent.Two;
            }

            if (dimensions.Contains("3", StringComparison.OrdinalIgnoreCase))
            {
                return DimensionsPresent.Three;
            }

            // Only text with neither digit reaches this point, such as "TWO" or "THREE", which is
            // matched against the enum names ignoring case. Anything unrecognised, including an
            // empty string, falls back to Two.
            return dimensions.TryParse(DimensionsPresent.Two, true);
        }

        /// <summary>
        /// Returns the string representation of <paramref name="dimensions"/>
        /// </summary>
        /// <param name="dimensions">The <see cref="DimensionsPresent"/> value to be parsed</param>
        /// <returns>The string representation.</returns>
        public static string ToString(DimensionsPresent dimensions)
        {
            // Each text returned here is accepted again by Parse(string), so the two methods
            // round-trip for the three named values.
            switch (dimensions)
            {
                case DimensionsPresent.Two:
                    return "2D";
                
                case DimensionsPresent.Three:
                    return "3D";

                case DimensionsPresent.TwoAndThree:
                    return "2D/3D";
                
                // Values outside the three named members, such as an integer cast into the enum,
                // are shown as "Unknown" and are not rejected.
                default:
                    return "Unknown";
            }
        }

        /// <summary>
        /// Parses the int '<paramref name="dimensions"/>' into a DimensionsPresent
        /// </summary>
        /// <param name="dimensions">The int to be parsed</param>
        /// <returns>
        ///     <para>Returns <see cref="DimensionsPresent.TwoAndThree"/> if passed 3</para>
        ///     <para>Returns <see cref="DimensionsPresent.Two"/> if passed 2</para>
        ///     <para>Returns <see cref="DimensionsPresent.Three"/> if passed 1</para>
        /// </returns>
        public static DimensionsPresent Parse(int dimensions)
        {
            // An integer that is not a defined member falls back to Two instead of throwing, which
            // mirrors the fallback in Parse(string).
            if (Enum.IsDefined(typeof (DimensionsPresent), dimensions))
            {
                return (DimensionsPresent)dimensions;
            }

            return DimensionsPresent.Two;
        }

        /// <summary>
        /// Converts the <see cref="DimensionsPresent"/> value '<paramref name="dimensions"/>' into
        /// a number value that can be stored in a database.
        /// </summary>
        /// <param name="dimensions">The <see cref="DimensionsPresent"/> value to be parsed</param>
        /// <returns>
        ///     <para>Returns 3 if passed <see cref="DimensionsPresent.TwoAndThree"/></para>
        ///     <para>Returns 2 if passed <see cref="DimensionsPresent.Two"/></para>
        ///     <para>Returns 1 if passed <see cref="DimensionsPresent.Three"/></para>
        /// </returns>
        public static int ToInteger(DimensionsPresent dimensions)
        {
            // This is a plain cast, so the stored number is the enum's underlying value. Changing
            // the enum's numbering changes what is written to the database.
            return (int) dimensions;
        }
    }
}
