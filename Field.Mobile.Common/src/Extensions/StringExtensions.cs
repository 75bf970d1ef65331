namespace Field.Mobile.Common.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// Wraps the text in single quotes, as an SQL text literal; the text itself is not
        /// escaped, so it is meant for values such as ids that hold no quote.
        /// </summary>
        public static string SurroundWithQuotes(this string value)
        {
            return $"'{value}'";
        }
    }
}
