/*
 * Holds a fixed set of supported version numbers and checks doubles or strings against them by
 * exact match.
 */
using System;
using System.Globalization;
using System.Linq;

namespace Field.Mobile.Common.Sync
{
    internal static class Versioning
    {
        /// <summary>
        /// Matching uses double equality: "3.10" parses to 3.1 and is valid, "2.0" parses to 2 and
        /// is valid, and "3.15" is rejected.
        /// </summary>
        private static readonly double[] SupportedVersions =
            { 1, 2, 2.1, 3, 3.1, 3.2, 3.3, 4, 4.1};

        public static bool IsValidVersion(double version) => SupportedVersions.Contains(version);
        public static bool IsValidVersion(string version)
        {
            if (string.IsNullOrWhiteSpace(version)) return false;
            // Parsing uses the invariant culture, so "3.1" is read the same way whatever the
            // device's decimal separator is.
            if (double.TryParse(version, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out var doubleVersion)) {
                return SupportedVersions.Contains(doubleVersion);
            }
            return false;
        }

        /// <summary>
        /// Yields 4.1, the largest entry, whatever order the array is in.
        /// </summary>
        public static double GetLatestVersion() => SupportedVersions.Max();

        /// <summary>
        /// A property rather than a method override. Each number is formatted with the current
        /// culture, so 2.1 can appear as "2,1".
        /// </summary>
        public static string ToString => string.Join(", ", SupportedVersions);
    }
}
