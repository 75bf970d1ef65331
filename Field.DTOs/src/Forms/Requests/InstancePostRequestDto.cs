using System;
using System.Collections.Generic;

namespace Field.DTOs.Forms.Requests
{
    /// <summary>
    /// A new instance made from a template; Id is the client's GUID for it, and the groups carry
    /// the answers given so far.
    /// </summary>
    public class InstancePostRequestDto
    {
        public Guid Id { get; set; }
        public Guid TemplateId { get; set; }
        public int ProjectId { get; set; }
        public List<GroupInstanceDto> GroupInstances { get; set; }
    }
}
