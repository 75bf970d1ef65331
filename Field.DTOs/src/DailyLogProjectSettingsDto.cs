/*
 * Per-project daily log settings: whether logs are used, whether they need approval and who
 * approves, an optional link to weather observation settings, audit stamps, and a list of
 * section-use records.
 */
using System;
using System.Collections.Generic;

namespace Field.DTOs
{
    public class DailyLogProjectSettingsDto
    {
        public long Id { get; set; }
        public int ProjectId { get; set; }
        public bool UseDailyLogs { get; set; }
        public bool RequiresApproval { get; set; }
        /// <summary>
        /// This should no longer be sent or set. Use ApproverAssignment
        /// </summary>
        [Obsolete("ApproverGlobalUserId is deprecated, use ApproverAssignment instead")]
        public Guid? ApproverGlobalUserId { get; set; }
        /// <summary>
        /// The approver is given through this id and type pair or through the nested
        /// ApproverAssignment; the Guid above is marked obsolete, so code that touches it gets a
        /// compiler warning.
        /// </summary>
        public Guid? ApproverAssignmentId { get; set; }
        public short ApproverAssignmentType { get; set; }
        public AssignmentDto ApproverAssignment { get; set; }
        public long? WeatherObservationId { get; set; }
        public int EnterpriseId { get; set; }
    
        public Guid CreatedById { get; set; }
        public DateTimeOffset CreatedDateTime { get; set; }
        public Guid UpdatedById { get; set; }
        public DateTimeOffset UpdatedDateTime { get; set; }

        public List<DailyLogSectionUseDto> DailyLogSectionUses { get; set; }
    }
}
