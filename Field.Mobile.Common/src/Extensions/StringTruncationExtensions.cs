namespace Field.Mobile.Common.Extensions
{
    public static class StringTruncationExtensions
    {
        /// <summary>
        /// Cuts a text longer than maxLength to its first maxLength characters and appends the
        /// suffix, e.g. a label shortened with "..."; a shorter or null text is returned as it is.
        /// </summary>
        public static string TruncateAndSuffix(this string value, int maxLength, string suffix)
        {
            if (value == null || value.Length <= maxLength)
            {
                return value;
            }

            return value.Substring(0, maxLength) + suffix;
        }
    }
}
