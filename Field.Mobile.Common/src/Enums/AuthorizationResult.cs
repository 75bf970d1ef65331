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
        InvalidProjectIdentifier,

        /// <summary>
        /// The server refused the project to the user
        /// </summary>
        Forbidden,

        /// <summary>
        /// The module is not known for the project
        /// </summary>
        UnknownModule
    }
}
