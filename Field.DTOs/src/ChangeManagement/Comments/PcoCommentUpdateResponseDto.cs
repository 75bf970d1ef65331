/*
 * Result of a comment update: the plain and HTML text with the Id, plus who acted and when.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.ChangeManagement.Comments
{
    public class PcoCommentUpdateResponseDto
    {
        public DateTime ActionDate { get; set; }
        public Guid ActionUserId { get; set; }
        
        [MaxLength(int.MaxValue)]
        public string Comment { get; set; }

        [MaxLength(int.MaxValue)]
        public string CommentHtml { get; set; }
        public Guid Id { get; set; }
    }
}
