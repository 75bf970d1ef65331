using System;

namespace Field.Models.PhotoManagement
{
    /// <summary>
    /// Bits combine, so CanUpdate | CanDelete is 3; new permissions take 32.
    /// </summary>
    [Flags]
    public enum AlbumAuthorization : uint
    {
        // None is reserved for the 'not a flagged approach'
        None = 0,
        CanUpdate = 0x0001,
        CanDelete = 0x0002,
        CanMove = 4,
        CanCreateChild = 8,
        CanCreatePhoto = 16,
    }
}
