/*
 * Bundles a list of comments with a list of contacts in one payload.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    public class ExpandedCommentListDto
    {
        public List<CommentDto> Comments { get; set; }
        public List<ContactDto> Contacts { get; set; }
    }
}
