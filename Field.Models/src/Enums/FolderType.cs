namespace Field.Models.Enums
{
    public enum FolderType
    {
        /// <summary>
        /// Private is 0, so a default-initialised folder is private.
        /// </summary>
        Private = 0,
        Public = 1,
        InactivePrivate = 2,
        InactivePublic = 3,
        /// <summary>
        /// NONE is a folder whose type is not known yet. Folder, PendingFolder and the disabled
        /// forms tell how a folder row is drawn; the workflow and issue log folders hold the
        /// workflow's items.
        /// </summary>
        NONE = 4,
        Folder = 5,
        PendingFolder = 6,
        DisabledFolder = 7,
        DisabledFolderFromFolder = 8,
        WORKFLOW = 9,
        WORKFLOW_ITEMS = 10,
        ISSUE_LOG = 11,
        ISSUE_LOG_ITEMS = 12,
    }
}
