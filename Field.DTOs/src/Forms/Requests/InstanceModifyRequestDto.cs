/*
 * Requests a change to a template instance chosen by Guid Id. It sends an ETag, a description of
 * up to 60 characters, a close flag, distribution user ids, an assignment and the element groups.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.Forms.Requests
{
    public class InstanceModifyRequestDto
    {
        public Guid Id { get; set; }
        [MaxLength(int.MaxValue)] public string ETag { get; set; }
        [MaxLength(60)] public string Description { get; set; }
        public bool MarkClosed { get; set; }
        public List<Guid> DistributionGroupUserIds { get; set; }
        public FormAssignmentDto Assignment { get; set; }
        public List<FormElementGroupRequestDto> Groups { get; set; }
    }
}
