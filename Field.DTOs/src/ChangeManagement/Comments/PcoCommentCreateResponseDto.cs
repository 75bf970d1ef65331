/*
 * Returns a stored comment with its Id, when it was posted and by whom. It keeps the plain and
 * HTML text side by side, and the poster's name and organization as text.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.ChangeManagement.Comments
{
    public class PcoCommentCreateResponseDto
    {
        public Guid Id { get; set; }
        public DateTime ActionDate { get; set; }
        public Guid ActionUserId { get; set; }
        [MaxLength(int.MaxValue)]
        public string Comment { get; set; }
        [MaxLength(int.MaxValue)]
        public string CommentHtml { get; set; }
        [MaxLength(int.MaxValue)]
        public string UserFullName { get; set; }
        [MaxLength(int.MaxValue)]
        public string UserOrganization { get; set; }
    }
}
