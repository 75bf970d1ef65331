/*
 * Action permissions for an RFI, stored as bit flags. Each member is a distinct power of two, so
 * several can be combined with bitwise OR; CanSend | CanEdit is 1 + 64 = 65, and None (0) sets no
 * bits.
 */
using System;

namespace Field.Mobile.RfiModule.Enums
{
    [Flags]
    public enum RfiActionAuthorization
    {
        None = 0,
        CanSend = 1,
        CanForward = 2,
        CanAnswer = 4,
        CanRespond = 8,
        CanMarkAnswer = 16,
        CanClose = 32,
        CanEdit = 64,
        CanUploadAttachment = 128,
        CanDeleteAttachment = 256,
        CanAddParticipant = 512,
        CanDeleteParticipant = 1024,
        CanComment = 2048,
        CanDelete = 4096,
        CanRelease = 8192,
        CanCreateRevision = 16384,
        CanCreateRelated = 32768,
        CanReOpen = 65536,
        CanChangeState = 131072,
        CanModifyAdditionalResponders = 262144,
        IsAdditionalResponder = 524288
    }
}
