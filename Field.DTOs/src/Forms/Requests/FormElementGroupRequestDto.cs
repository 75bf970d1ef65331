/*
 * Sends a form element group with a string id of up to 36 characters, a name and its element
 * instances.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.Forms.Requests
{
    public class FormElementGroupRequestDto
    {
        [MaxLength(36)] public string Id { get; set; }
        [MaxLength(int.MaxValue)] public string Name { get; set; }
        public IEnumerable<FormElementInstanceRequestDto> FormElementInstances { get; set; }
    }
}
