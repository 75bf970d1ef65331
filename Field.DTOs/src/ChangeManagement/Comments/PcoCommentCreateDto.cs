/*
 * Carries a new comment as both plain text and HTML. Id is nullable, so a request may leave it
 * out.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.ChangeManagement.Comments
{
    public class PcoCommentCreateDto
    {
        [MaxLength(int.MaxValue)]
        public string Comment { get; set; }
        [MaxLength(int.MaxValue)]
        public string CommentHtml { get; set; }
        public Guid? Id { get; set; }
    }
}
