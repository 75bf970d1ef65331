/*
 * One comment on a change order, with plain and HTML text, the author's id, name and organization,
 * a timestamp and an IsEdited flag. EnterpriseId and ProjectId tie it to its project;
 * PcoCommentsDto returns a page of these.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.ChangeManagement.Comments
{
    public class PcoCommentDto
    {
        public Guid ChangeOrderId { get; set; }

        [MaxLength(int.MaxValue)]
        public string Comment { get; set; }

        [MaxLength(int.MaxValue)]
        public string CommentHtml { get; set; }

        public int EnterpriseId { get; set; }

        public Guid Id { get; set; }

        public bool IsEdited { get; set; }

        public long ProjectId { get; set; }

        public DateTime Timestamp { get; set; }

        [MaxLength(int.MaxValue)]
        public string UserFullName { get; set; }

        public Guid UserId { get; set; }

        [MaxLength(int.MaxValue)]
        public string UserOrganization { get; set; }
    }
}
