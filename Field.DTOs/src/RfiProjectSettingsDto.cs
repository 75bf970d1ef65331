/*
 * Holds one project's RFI settings: a one-character numbering code, response-day limits overall
 * and per priority, reminder values, a document type id, role filters for the To, From and Forward
 * slots, and audit stamps.
 */
using Field.DTOs.Interfaces;
using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    public class RfiProjectSettingsDto
    {
        public Guid? ClientId { get; set; }
        public int Id { get; set; }
        public int ProjectId { get; set; }
        public int EnterpriseId { get; set; }
        [MaxLength(1)]
        public string AutoNumberingType { get; set; }
        /// <summary>
        /// The three per-priority limits, the overall DaysToRespond and the enable flag are
        /// independent properties; nothing here chooses which one applies.
        /// </summary>
        public int? DaysToRespondLowPriority { get; set; }
        public int? DaysToRespondMediumPriority { get; set; }
        public int? DaysToRespondHighPriority { get; set; }
        public int? DaysToRespond { get; set; }
        public bool DaysToRespondEnabled { get; set; }
        /// <summary>
        /// Reminder values are plain ints, so zero or negative numbers are not rejected here.
        /// </summary>
        public int ComingDueReminderDaysCount { get; set; }
        public int ComingDueReminderRecurrence { get; set; }
        public int OverdueReminderRecurrence { get; set; }
        public int? CollaboratorDocumentTypeId { get; set; }

        /// <summary>
        /// The role filters are unbounded strings whose format is not defined in this type.
        /// </summary>
        [MaxLength(int.MaxValue)]
        public string ToContactRoleFilter { get; set; }
        /// <summary>
        /// A separate flag that sits between the To and From filters; nothing here links it to
        /// either of them.
        /// </summary>
        public bool CanChangeToWithDefault { get; set; }

        [MaxLength(int.MaxValue)]
        public string FromContactRoleFilter { get; set; }

        [MaxLength(int.MaxValue)]
        public string ForwardToContactRoleFilter { get; set; }
        public Guid CreatedByContactId { get; set; }
        public DateTimeOffset CreatedDateTime { get; set; }
        public Guid UpdatedByContactId { get; set; }
        public DateTimeOffset UpdatedDateTime { get; set; }
    }
}
