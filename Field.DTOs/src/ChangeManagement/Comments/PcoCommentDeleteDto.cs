/*
 * Names the comment to delete by its Guid Id alone.
 */
using System;

namespace Field.DTOs.ChangeManagement.Comments
{
    public class PcoCommentDeleteDto
    {
        public Guid Id { get; set; }
    }
}
