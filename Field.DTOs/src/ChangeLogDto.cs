/*
 * Records one field change within an activity log: the field name plus its old and new values,
 * tied to an ActivityLogDto through ActivityLogId.
 */
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    public class ChangeLogDto
    { 
        public int Id { get; set; }
        public int EnterpriseId { get; set; }
        public long ActivityLogId { get; set; }
        [MaxLength(255)]
        public string FieldName { get; set; }
        /// <summary>
        /// Old and new values are both unbounded text, so a value of any type has to be turned into
        /// a string before it is stored here.
        /// </summary>
        [MaxLength(int.MaxValue)]
        public string OldValue { get; set; }
        [MaxLength(int.MaxValue)]
        public string NewValue { get; set; }
    }
}
