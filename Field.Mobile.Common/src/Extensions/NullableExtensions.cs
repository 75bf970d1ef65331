namespace Field.Mobile.Common.Extensions
{
    public static class NullableExtensions
    {
        /// <summary>
        /// True for no value and for 0, as an id not yet given by the server.
        /// </summary>
        public static bool IsNullOrZero(this long? value)
        {
            return value.GetValueOrDefault() == 0;
        }
    }
}
