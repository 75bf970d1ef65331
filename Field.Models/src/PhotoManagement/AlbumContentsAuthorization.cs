using System;

namespace Field.Models.PhotoManagement
{
    /// <summary>
    /// Same bits as AlbumAuthorization, plus CanShare at 32; the next free bit is 64.
    /// </summary>
    [Flags]
    public enum AlbumContentsAuthorization : uint
    {
        // None is reserved for the 'not a flagged approach'
        None = 0,
        CanUpdate = 0x0001,
        CanDelete = 0x0002,
        CanMove = 4,
        CanCreateChild = 8,
        CanCreatePhoto = 16,
        CanShare = 32,
        CreateAnnotation = 64,
    }
}
