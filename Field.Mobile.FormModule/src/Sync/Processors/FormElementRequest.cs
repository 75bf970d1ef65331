/*
 * Extends the form element instance request DTO with a group id and group name.
 */
using Field.DTOs.Forms.Requests;
using Field.DTOs.Enums;

namespace Field.Mobile.FormModule.Sync.Processors
{
    public class FormElementRequest : FormElementInstanceRequestDto
    {
        public string GroupId { get; set; }
        public string GroupName { get; set; }
    }
}
