namespace Field.Models.Enums
{
    /// <summary>
    /// Sync states track responses from the datasync endpoints when we attempt to 
    /// record
    /// </summary>
    public enum SyncState
    {
        /// <summary>
        /// Code 204/404 meaning query was satisfied.  Do not use for general query responses
        /// </summary>
        OK = 0,
        /// <summary>
        /// Code 401 meaning not allowed to run common query
        /// </summary>
        NotAuthorized = 1,
        /// <summary>
        /// Code 404 meaning we could not find other data
        /// </summary>
        NotFound = 2,
        /// <summary>
        /// Some other http status code besides the above
        /// </summary>
        Error = 3,
    }
}
