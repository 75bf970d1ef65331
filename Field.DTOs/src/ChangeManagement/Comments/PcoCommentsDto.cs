/*
 * A page of PCO comments plus a total count and an optional Guid continuation token.
 */
using System;
using System.Collections.Generic;

namespace Field.DTOs.ChangeManagement.Comments
{
    public class PcoCommentsDto
    {
        public List<PcoCommentDto> Comments { get; set; }
        public Guid? ContinuationToken { get; set; }
        public int TotalCount { get; set; }
    }
}
