/*
 * Holds one project's submittal settings: a one-character numbering code, review-day counts with
 * an enable flag, default approver and reviewer slots, and reminder values.
 */
using Field.DTOs.Interfaces;
using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    public class SubmittalProjectSettingsDto
    {
        public int Id { get; set; }
        public int ProjectId { get; set; }
        public int? GlobalProjectId { get; set; }
        public int EnterpriseId { get; set; }
        public int? GlobalEnterpriseId { get; set; }
        /// <summary>
        /// One character once validated; allowed codes are not defined here.
        /// </summary>
        [MaxLength(1)]
        public string AutoNumberingType { get; set; }
        /// <summary>
        /// The three nullable day counts are independent of this flag; nothing here clears them
        /// when it is false.
        /// </summary>
        public bool ReviewDaysEnabled { get; set; }
        public int? ApprovedByDateReviewDayCount { get; set; }
        public int? ReviewedByDateReviewDayCount { get; set; }
        public int? SubmittedByDateReviewDayCount { get; set; }

        /// <summary>
        /// Obsolete contact id for the default approver; its message names
        /// DefaultApproverAssignment as the replacement.
        /// </summary>
        [Obsolete("DefaultApproverContactId is deprecated, use DefaultApproverAssignment instead")]
        public Guid? DefaultApproverContactId { get; set; }

        /// <summary>
        /// Id, type and nested assignment are set independently; the short type reads as zero when
        /// no id is set.
        /// </summary>
        public Guid? DefaultApproverAssignmentId { get; set; }

        public short DefaultApproverAssignmentType { get; set; }

        public AssignmentDto DefaultApproverAssignment {get;set;}

        /// <summary>
        /// Same pattern as the approver: an obsolete contact id followed by an assignment id, type
        /// and nested object.
        /// </summary>
        [Obsolete("DefaultReviewerContactId is deprecated, use DefaultReviewerAssignment instead")]
        public Guid? DefaultReviewerContactId { get; set; }

        public Guid? DefaultReviewerAssignmentId { get; set; }

        public short DefaultReviewerAssignmentType { get; set; }

        public AssignmentDto DefaultReviewerAssignment {get;set;}

        /// <summary>
        /// Reminder values are plain ints with no range checks, matching the fields in
        /// RfiProjectSettingsDto and ProjectSettingsDto.
        /// </summary>
        public int ComingDueReminderDaysCount { get; set; }
        public int ComingDueReminderRecurrence { get; set; }
        public int OverdueReminderRecurrence { get; set; }
    }
}
