/*
 * Holds one issue's full record for transport: identity and revision, text content, priority, four
 * assignment roles, lifecycle dates, impact fields, state, and the ids that place it within an
 * enterprise, company and project. The MaxLength attributes take effect only where DataAnnotations
 * validation is run over the object, and int.MaxValue leaves a field unbounded.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    public class IssueDto
    {
        public long Id { get; set; }
        public Guid? ClientId { get; set; }
        /// <summary>
        /// ActionAuthorization is a long here, while ProjectDto uses an int for its property of the
        /// same name.
        /// </summary>
        public long ActionAuthorization { get; set; }
        [MaxLength(25)]
        public string Number { get; set; }
        /// <summary>
        /// Revision is a plain int; IsCurrentRevision further down is set separately, and nothing
        /// in this class ties the two together.
        /// </summary>
        public int Revision { get; set; }
        [MaxLength(120)]
        public string Title { get; set; }
        [MaxLength(int.MaxValue)]
        public string Description { get; set; }
        /// <summary>
        /// DescriptionHTML is a separate property from Description, and this class does not keep
        /// the two in step.
        /// </summary>
        [MaxLength(int.MaxValue)]
        public string DescriptionHTML { get; set; }
        public short Priority { get; set; }
        public Guid? AuthorGlobalUserId { get; set; }
        /// <summary>
        /// Each of the four roles (Responsible, To, AssignedFrom, AssignedTo) has an obsolete
        /// GlobalUserId, an AssignmentId, a short AssignmentType and a nested AssignmentDto;
        /// reading the deprecated member compiles with a warning that points to the Assignment
        /// member.
        /// </summary>
        [Obsolete("ResponsibleGlobalUserId is deprecated, use ResponsibleAssignment instead")]
        public Guid? ResponsibleGlobalUserId { get; set; }
        public Guid? ResponsibleAssignmentId { get; set; }
        /// <summary>
        /// <see cref="AssignmentTypeEnum"/>
        /// </summary>
        public short ResponsibleAssignmentType { get; set; }
        public AssignmentDto ResponsibleAssignment { get; set; }
        [Obsolete("ToGlobalUserId is deprecated, use ToAssignment instead")]
        public Guid? ToGlobalUserId { get; set; }
        public Guid? ToAssignmentId { get; set; }
        /// <summary>
        /// <see cref="AssignmentTypeEnum"/>
        /// </summary>
        public short ToAssignmentType { get; set; }
        public AssignmentDto ToAssignment { get; set; }
        [Obsolete("AssignedFromGlobalUserId is deprecated, use AssignedFromAssignment instead")]
        public Guid? AssignedFromGlobalUserId { get; set; }
        public Guid? AssignedFromAssignmentId { get; set; }
        /// <summary>
        /// <see cref="AssignmentTypeEnum"/>
        /// </summary>
        public short AssignedFromAssignmentType { get; set; }
        public AssignmentDto AssignedFromAssignment { get; set; }
        [Obsolete("AssignedToGlobalUserId is deprecated, use AssignedToAssignment instead")]
        public Guid? AssignedToGlobalUserId { get; set; }
        public Guid? AssignedToAssignmentId { get; set; }
        /// <summary>
        /// <see cref="AssignmentTypeEnum"/>
        /// </summary>
        public short AssignedToAssignmentType { get; set; }
        public AssignmentDto AssignedToAssignment { get; set; }
        public DateTimeOffset? DueByDate { get; set; }
        public DateTimeOffset? SentDate { get; set; }
        public DateTimeOffset? ForwardedDate { get; set; }
        public DateTimeOffset? AssignedDate { get; set; }
        public DateTimeOffset? RespondedDate { get; set; }
        public DateTimeOffset? CompletedDate { get; set; }
        public DateTimeOffset? ClosedDate { get; set; }
        [MaxLength(60)]
        public string ImpactDescription { get; set; }
        public bool IsScheduleImpact { get; set; }
        /// <summary>
        /// Schedule and cost impacts each have a bool flag, a nullable numeric value (short for
        /// schedule, decimal for cost) and a text form capped at 60 characters; drawing impact has
        /// only its flag.
        /// </summary>
        public short? ScheduleImpactNumeric { get; set; }
        [MaxLength(60)]
        public string ScheduleImpact { get; set; }
        public bool IsCostImpact { get; set; }
        public decimal? CostImpactNumeric { get; set; }
        [MaxLength(60)]
        public string CostImpact { get; set; }
        public bool IsDrawingImpact { get; set; }
        [MaxLength(int.MaxValue)]
        public string Reference { get; set; }
        [MaxLength(int.MaxValue)]
        public string Notes { get; set; }
        /// <summary>
        /// PreviousState is nullable, so an absent value stays distinct from state 0, which State
        /// itself holds when unset.
        /// </summary>
        public int? PreviousState { get; set; }
        public int State { get; set; }
        public bool IsCurrentRevision { get; set; }
        public bool IsPublic { get; set; }
        [MaxLength(60)]
        public string DrawingReference { get; set; }
        public long? SpecSectionId { get; set; }
        public int? PackageId { get; set; }
        public int? StatusCodeId { get; set; }
        public int? DocumentTypeId { get; set; }
        /// <summary>
        /// EnterpriseId, BusinessUnitId and ProjectId are non-nullable, while the Global ids,
        /// CompanyId and the classification ids above are nullable, so only the latter can be
        /// absent.
        /// </summary>
        public int EnterpriseId { get; set; }
        public int? GlobalEnterpriseId { get; set; }
        public long BusinessUnitId { get; set; }
        public int? CompanyId { get; set; }
        public int ProjectId { get; set; }
        public int? GlobalProjectId { get; set; }
        public Guid CreatedByContactId { get; set; }
        public DateTimeOffset CreatedDateTime { get; set; }
        public Guid UpdatedByContactId { get; set; }
        public DateTimeOffset UpdatedDateTime { get; set; }
    }
}
