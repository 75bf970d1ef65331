/*
 * The main daily log record for one assigned date on a project. It holds the enterprise, business
 * unit, project and optional company ids, a configuration reference and type, a numeric state with
 * its previous value, and several unbounded text sections. People are linked as AssignmentDto
 * objects for responsible, approver and assigned-to, plus a participant list. A flat id and type
 * pair for the responsible assignment sits next to an obsolete Guid field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    public class DailyLogDto
    {
        public long Id { get; set; }
        public Guid? ClientId { get; set; }
        public long ActionAuthorization { get; set; }
        public Guid? ExternalId { get; set; }
		
        public int EnterpriseId { get; set; }
        public long BusinessUnitId { get; set; }
        public int ProjectId { get; set; }
        public int? CompanyId { get; set; }
        public long? DailyLogConfigurationId { get; set; }
        /// <summary>
        /// A plain int, unlike the nullable configuration id above it, so it is always present.
        /// </summary>
        public int DailyLogConfigurationTypeId { get; set; }
        
        public int State { get; set; }
        public int? PreviousState { get; set; }
        /// <summary>
        /// Not Used Yet
        /// </summary>
        [MaxLength(120)]
        public string Title { get; set; }
        [MaxLength(int.MaxValue)]
        public string Description { get; set; }
        [MaxLength(int.MaxValue)]
        public string DescriptionHTML { get; set; } //V3


        public DateTimeOffset UpdatedDateTime { get; set; }
        
        /// <summary>
        /// DataType.Date marks AssignedDate as a calendar date in validation and display metadata,
        /// while the nearby stamps are DateTimeOffset values that carry a zone offset.
        /// </summary>
        [DataType(DataType.Date)]
        public DateTime AssignedDate { get; set; }
        public DateTimeOffset? OpenedDate { get; set; }
        public DateTimeOffset? CompletedDate { get; set; }
        public DateTimeOffset? CreatedDateTime { get; set; }
        /// <summary>
        /// This should no longer be sent or set. Use ResponsibleAssignment
        /// </summary>
        [Obsolete("ResponsibleGlobalUserId is deprecated, use ResponsibleAssignment instead")]
        public Guid ResponsibleGlobalUserId { get; set; }
        /// <summary>
        /// Nullable, unlike the obsolete non-nullable Guid above it, so a log can carry no
        /// responsible assignment id; the type code sits beside it.
        /// </summary>
        public Guid? ResponsibleAssignmentId { get; set; }
        public short ResponsibleAssignmentType { get; set; }
        public AssignmentDto ResponsibleAssignment { get; set; }
        public AssignmentDto ApproverAssignment { get; set; }
        public AssignmentDto AssignedToAssignment { get; set; }
        [MaxLength(int.MaxValue)]
        public string Notes { get; set; }
        [MaxLength(int.MaxValue)]
        public string SafetyObservations { get; set; }
        [MaxLength(int.MaxValue)]
        public string QualityObservations { get; set; }
        [MaxLength(int.MaxValue)]
        public string Summary { get; set; }

        /// <summary>
        /// Typed as IEnumerable, so callers cannot add participants through this property's type.
        /// </summary>
        public IEnumerable<ParticipantDto> DailyLogParticipants { get; set; }

    }
}
