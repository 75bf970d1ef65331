/*
 * Bit flags for the issue actions a user may take; each member is a distinct power of two, so
 * permissions combine with bitwise OR.
 */
using System;

namespace Field.Mobile.IssueModule.Enums
{
    [Flags]
    public enum IssueActionAuthorization
    {
        /// <summary>
        /// For example, CanOpen | CanEdit is 1 + 64 = 65, while None sets no bits.
        /// </summary>
        None = 0,
        CanOpen = 1,
        CanForward = 2,
        CanAssign = 4,
        CanRespond = 8,
        CanMarkComplete = 16,
        CanClose = 32,
        CanEdit = 64,
        CanUploadAttachment = 128,
        CanDeleteAttachment = 256,
        CanAddParticipant = 512,
        CanDeleteParticipant = 1024,
        CanComment = 2048,
        CanDelete = 4096,
        CanCreateRevision = 8192,
        CanCreateRelatedRecord = 16384,
        CanMarkCompleteAndClose = 32768,
        CanReOpen = 65536,
        CanChangeState = 131072,
    }
}
