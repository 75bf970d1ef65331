/*
 * Holds one project's general settings: bulletin text in plain and HTML form, reminder counts, a
 * notify flag, audit stamps and a work-week made of per-day flags.
 */
using Field.DTOs.Interfaces;
using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    public class ProjectSettingsDto
    {
        public long Id { get; set; }
        public int ProjectId { get; set; }
        public int? GlobalProjectId { get; set; }
        public int EnterpriseId { get; set; }
        public int? GlobalEnterpriseId { get; set; }
        /// <summary>
        /// Int32.MaxValue as the limit means no practical length cap; the plain and HTML bulletin
        /// are separate properties and nothing here derives one from the other.
        /// </summary>
        [MaxLength(Int32.MaxValue)]
        public string BulletinText { get; set; }
        [MaxLength(Int32.MaxValue)]
        public string BulletinHTML { get; set; }
        /// <summary>
        /// Reminder values are plain ints with no range checks here, so zero or negative numbers
        /// pass through unchanged.
        /// </summary>
        public int ComingDueReminderDaysCount { get; set; }
        public int ComingDueReminderRecurrence { get; set; }
        public int OverdueReminderRecurrence { get; set; }
        public bool NotifyRecipientsEnabled { get; set; }
        public Guid CreatedByContactId { get; set; }
        public DateTimeOffset CreatedDateTime { get; set; }
        public Guid UpdatedByContactId { get; set; }
        public DateTimeOffset UpdatedDateTime { get; set; }
        /// <summary>
        /// The seven day flags below are independent of this switch and of each other; nothing here
        /// requires any day to be set when it is true.
        /// </summary>
        public bool WorkDaysEnabled { get; set; }
        public bool WorkDaysHasSunday { get; set; }
        public bool WorkDaysHasMonday { get; set; }
        public bool WorkDaysHasTuesday { get; set; }
        public bool WorkDaysHasWednesday { get; set; }
        public bool WorkDaysHasThursday { get; set; }
        public bool WorkDaysHasFriday { get; set; }
        public bool WorkDaysHasSaturday { get; set; }
    }
}
