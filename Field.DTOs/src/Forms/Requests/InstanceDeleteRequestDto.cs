/*
 * Asks to delete the listed template instances, with a flag for permanent deletion.
 */
using System;
using System.Collections.Generic;

namespace Field.DTOs.Forms.Requests
{
    public class InstanceDeleteRequestDto
    {
        public bool IsPermanentDelete { get; set; }
        public List<Guid> TemplateInstanceIds { get; set; }
    }
}
