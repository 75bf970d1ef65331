namespace Field.Mobile.Common.Extensions
{
    public static class LeadingWhiteSpaceExtensions
    {
        /// <summary>
        /// Drops the spaces an ERP pads its numbers and codes with on the left; the rest of the
        /// text stays as it is.
        /// </summary>
        public static string RemoveLeadingWhiteSpace(this string value)
        {
            return value.TrimStart();
        }
    }
}
