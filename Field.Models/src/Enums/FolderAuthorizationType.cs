using System;

namespace Field.Models.Enums
{
    /// <summary>
    /// Bits combine, so CanMove | CanCreateDocuments is 20; new permissions take the next power of
    /// two, 32.
    /// </summary>
    [Flags]
    public enum FolderAuthorizationType : uint
    {
        // None is reserved for the 'not a flagged approach'
        None = 0,
        CanUpdate = 1,
        CanDelete = 2,
        CanMove = 4,
        CanCreateChildren = 8,
        CanCreateDocuments = 16,
    }
}
