namespace Field.Mobile.Common.Exceptions
{
    /// <summary>
    /// Tells which database errors the repositories recover from.
    /// </summary>
    public static class ExceptionHandling
    {
        /// <summary>
        /// True for SQLite's error on a column the stored table lacks (an older table layout),
        /// which rebuilding the table mends.
        /// </summary>
        public static bool ShouldHandleMissingColumn(string message)
        {
            return !string.IsNullOrEmpty(message) && (message.Contains("no such column") || message.Contains("has no column named"));
        }
    }
}
