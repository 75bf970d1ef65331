/*
 * Sends one element's answer. Value is typed object, so this type does not fix the value's shape;
 * ResponseType, attachments and comments travel alongside it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.Forms.Requests
{
    public class FormElementInstanceRequestDto
    {
        [MaxLength(36)] public string Id { get; set; }
        public object Value { get; set; }
        public ResponseTypeEnumDto ResponseType { get; set; }
        public IEnumerable<FormElementInstanceAttachmentDto> Attachments { get; set; }
        public IEnumerable<FormCommentDto> Comments { get; set; }
    }
}
