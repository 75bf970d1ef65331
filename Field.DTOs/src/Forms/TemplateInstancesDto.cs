/*
 * Returns one page of template instances together with a continuation token and an optional long
 * total count.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.Forms
{
    public class TemplateInstancesDto
    {
        [MaxLength(int.MaxValue)] public string ContinuationToken { get; set; }
        public long? TotalNumberTemplateInstances { get; set; }
        public IEnumerable<TemplateInstanceDto> TemplateInstances { get; set; }
    }
}
