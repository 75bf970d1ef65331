/*
 * One logged action on a change order: what happened, a summary and when. It also carries the
 * acting user's Guid, with that user's name and organization as text.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.ChangeManagement.History
{
    public class PcoHistoryEntryDto
    {
        [MaxLength(int.MaxValue)]
        public string Action { get; set; }
        public Guid ChangeOrderId { get; set; }
        public long Id { get; set; }
        public Guid UserId { get; set; }
        [MaxLength(int.MaxValue)]
        public string UserFullName { get; set; }
        [MaxLength(int.MaxValue)]
        public string UserOrganization { get; set; }
        [MaxLength(int.MaxValue)]
        public string Summary { get; set; }
        public DateTime Time { get; set; }
    }
}
