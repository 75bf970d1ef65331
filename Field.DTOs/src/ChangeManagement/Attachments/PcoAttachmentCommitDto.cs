/*
 * Names, by its Guid, the PCO attachment a commit request refers to.
 */
using System;

namespace Field.DTOs.ChangeManagement.Attachments
{
    public class PcoAttachmentCommitDto
    {
        public Guid Id { get; set; }
    }
}
