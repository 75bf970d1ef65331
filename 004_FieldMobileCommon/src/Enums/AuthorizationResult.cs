namespace Field.Mobile.Common.Enums
{
    /// <summary>
    /// Result of auth validation on project selection
    /// </summary>
    public enum AuthorizationResult
    {
        /// <summary>
        /// User is authorized for project
        /// </summary>
        Authorized,

        /// <summary>
        /// User is not authorized for project
        /// </summary>
        Unauthorized,

        /// <summary>
        /// Current project id is invalid for current user
        /// </summary>
        InvalidProjectIdentifier
    }
}
