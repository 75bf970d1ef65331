namespace Field.Mobile.Common.Extensions
{
    public static class StringSearchExtensions
    {
        /// <summary>
        /// The text between the first start marker and the next end marker after it, e.g.
        /// "a/view/12;navigation".GetBetween("view/", ";navigation") gives "12". Without the start
        /// marker the result is empty; without the end marker it runs to the end of the text.
        /// </summary>
        public static string GetBetween(this string value, string start, string end)
        {
            var startIndex = value?.IndexOf(start) ?? -1;
            if (startIndex < 0)
            {
                return string.Empty;
            }

            startIndex += start.Length;
            var endIndex = value.IndexOf(end, startIndex);
            return endIndex < 0 ? value.Substring(startIndex) : value.Substring(startIndex, endIndex - startIndex);
        }
    }
}
