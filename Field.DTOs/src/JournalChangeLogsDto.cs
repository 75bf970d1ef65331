/*
 * Records one field change under an activity log id: the field name, capped at 255 characters,
 * with unbounded old and new values as text.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    [Obsolete]
    public class JournalChangeLogsDto
    {
        public long Id { get; set; }
        public long ActivityLogId { get; set; }
        [MaxLength(255)]
        public string FieldName { get; set; }
        [MaxLength(int.MaxValue)]
        public string OldValue { get; set; }
        [MaxLength(int.MaxValue)]
        public string NewValue { get; set; }
    }
}
