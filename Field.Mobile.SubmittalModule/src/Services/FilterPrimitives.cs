namespace Field.Mobile.SubmittalModule.Services
{
    /// <summary>
    /// Values the paginated submittal log sends with a request.
    /// </summary>
    public static class FilterPrimitives
    {
        /// <summary>
        /// The date a request with no filter is ordered and limited by.
        /// </summary>
        public enum Type
        {
            CreatedAt
        }
    }
}
