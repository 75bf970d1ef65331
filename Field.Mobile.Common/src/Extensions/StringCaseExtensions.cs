namespace Field.Mobile.Common.Extensions
{
    public static class StringCaseExtensions
    {
        /// <summary>
        /// The text with its first character in upper case, e.g. "roof" gives "Roof"; a null or
        /// empty text is returned as it is.
        /// </summary>
        public static string FirstCharToUpper(this string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            return char.ToUpperInvariant(value[0]) + value.Substring(1);
        }

        /// <summary>
        /// A type name as the plural segment of an API route, e.g. "Album" gives "albums".
        /// </summary>
        public static string CamelCasePlural(this string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            return char.ToLowerInvariant(value[0]) + value.Substring(1) + "s";
        }
    }
}
