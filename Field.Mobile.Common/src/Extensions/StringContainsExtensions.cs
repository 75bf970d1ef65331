using System;

namespace Field.Mobile.Common.Extensions
{
    public static class StringContainsExtensions
    {
        /// <summary>
        /// Whether the text contains the search text, ignoring case, e.g. "Roof Inspection"
        /// contains "inspect". A null text or search text contains nothing.
        /// </summary>
        public static bool Contains_CaseInsensitive(this string value, string search)
        {
            return value != null && search != null && value.IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0;
        }
    }
}
