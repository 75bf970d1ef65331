/*
 * Request to change a comment's text: the comment's Id with new plain and HTML bodies.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.ChangeManagement.Comments
{
    public class PcoCommentUpdateDto
    {
        [MaxLength(int.MaxValue)]
        public string Comment { get; set; }

        [MaxLength(int.MaxValue)]
        public string CommentHtml { get; set; }
        public Guid Id { get; set; }
    }
}
