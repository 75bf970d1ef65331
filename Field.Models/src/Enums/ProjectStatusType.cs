namespace Field.Models.Enums
{
    public enum ProjectStatusType
    {
        /// <summary>
        /// None is 0 and marks a project that was not found, cached as an error.
        /// </summary>
        None = 0,//Project not found (cached as an error state)
        Pending = 1,//Project Pending
        Open = 2,//Project Open
        SoftClose = 3,//Project Soft Closed
        HardClose = 4,//Project Hard Closed
    }
}
