/*
 * Records one changed field as its name and its old and new values, all held as strings whatever
 * the field's own type.
 */
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.ChangeManagement.History
{
    public class PcoPropertyDeltaDto
    {
        [MaxLength(int.MaxValue)]
        public string FieldName { get; set; }
        [MaxLength(int.MaxValue)]
        public string OldValue { get; set; }
        [MaxLength(int.MaxValue)]
        public string NewValue { get; set; }
    }
}
