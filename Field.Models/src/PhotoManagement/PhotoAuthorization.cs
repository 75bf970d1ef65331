using System;

namespace Field.Models.PhotoManagement
{
    [Flags]
    public enum PhotoAuthorization : uint
    {
        // None is reserved for the 'not a flagged approach'
        None = 0,
        /// <summary>
        /// Bits combine, so CanGetViewerBlob | CanDownloadBlob is 24; the next free bit is 32.
        /// </summary>
        CanUpdate = 0x0001,
        CanDelete = 0x0002,

        // Whether a photo can be moved out of one album and into another
        CanMove = 4,

        // Whether or not the photo can get an authenticated blob viewer url for the photo
        CanGetViewerBlob = 8,

        CanDownloadBlob = 16
    }
}
