namespace Field.Mobile.Common.Enums
{
    /// <summary>
    /// Project roles from Global, Contractor, and Portal
    /// </summary>
    public enum ContactRoles
    {
        /// <summary>
        /// No role assigned
        /// </summary>
        None,

        /// <summary>
        /// Project Editor role
        /// </summary>
        ProjectEditor,

        /// <summary>
        /// Collaborator role
        /// </summary>
        Collaborator,

        /// <summary>
        /// Viewer role
        /// </summary>
        Viewer,

        /// <summary>
        /// Project Manager role
        /// </summary>
        ProjectManager,

        /// <summary>
        /// Project Engineer role
        /// </summary>
        ProjectEngineer,

        /// <summary>
        /// Subcontractor role
        /// </summary>
        Subcontractor,

        /// <summary>
        /// Architect role
        /// </summary>
        Architect,

        /// <summary>
        /// Owner role
        /// </summary>
        Owner,

        /// <summary>
        /// Superintendent role
        /// </summary>
        Superintendent
    };
}
