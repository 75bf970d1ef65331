/*
 * Requests a patch to an instance. MarkClosed is a nullable bool, so it can be left unset, unlike
 * the plain bool in InstanceModifyRequestDto.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.Forms.Requests
{
    public class InstancePatchRequestDto
    {
        [MaxLength(60)] public string Description { get; set; }
        [MaxLength(int.MaxValue)] public string ETag { get; set; }
        public bool? MarkClosed { get; set; }
        public List<FormElementInstanceRequestDto> FormElementInstances { get; set; }
    }
}
