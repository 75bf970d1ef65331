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
    }
}
