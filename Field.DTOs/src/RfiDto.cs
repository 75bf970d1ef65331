/*
 * Holds one RFI revision with its priority, impact details, question, suggestion and notes in
 * plain and HTML form, several people slots, workflow dates, state values and project scope. Each
 * people slot appears twice: an obsolete user id, and an assignment made of a nullable id, a short
 * type and a nested AssignmentDto. No property is computed from another, so flags, numeric forms
 * and nested objects stay consistent only if callers set them together.
 */
using Field.DTOs.Interfaces;
using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
    public class RfiDto
    {
        public Guid? ClientId { get; set; }
        public long Id { get; set; }
        /// <summary>
        /// A long here, while ProjectMetricsDto and ProjectSearchDto use int for a property of the
        /// same name, so copying this value into those needs an explicit cast.
        /// </summary>
        public long ActionAuthorization { get; set; }
        public long Revision { get; set; }
        public short Priority { get; set; }

        [MaxLength(60)]
        public string ImpactDescription { get; set; }
        /// <summary>
        /// Schedule and cost impact each come as a flag, a free-text form of at most 60 characters
        /// and a nullable numeric form; these are set independently.
        /// </summary>
        public bool IsScheduleImpact { get; set; }

        [MaxLength(60)]
        public string ScheduleImpact { get; set; }
        public long? ScheduleImpactNumeric { get; set; }
        public bool IsCostImpact { get; set; }

        [MaxLength(60)]
        public string CostImpact { get; set; }
        /// <summary>
        /// A double, so cost amounts follow binary floating-point rounding rather than decimal.
        /// </summary>
        public double? CostImpactNumeric { get; set; }
        public bool IsDrawingImpact { get; set; }

        /// <summary>
        /// Notes and NotesHTML, like Question and Suggestion below, are paired plain and HTML
        /// properties with no length cap.
        /// </summary>
        [MaxLength(int.MaxValue)]
        public string Notes { get; set; }
        [MaxLength(int.MaxValue)]
        public string NotesHTML { get; set; }

        [MaxLength(60)]
        public string Number { get; set; }

        [MaxLength(60)]
        public string Subject { get; set; }

        [MaxLength(int.MaxValue)]
        public string Question { get; set; }

        [MaxLength(int.MaxValue)]
        public string QuestionHTML { get; set; }

        [MaxLength(int.MaxValue)]
        public string Suggestion { get; set; }

        [MaxLength(int.MaxValue)]
        public string SuggestionHTML { get; set; }

        /// <summary>
        /// Non-nullable, unlike the obsolete user ids below, so an unset author cannot be told
        /// apart from a set one by nullness.
        /// </summary>
        public Guid AuthorGlobalUserId { get; set; }

        /// <summary>
        /// The four obsolete user ids below each name their assignment replacement in the message;
        /// uses still compile with a warning.
        /// </summary>
        [Obsolete("FromGlobalUserId is deprecated, FromAssignment is used instead")]
        public Guid? FromGlobalUserId { get; set; }

        public Guid? FromAssignmentId { get; set; }

        /// <summary>
        /// Each assignment type is a non-nullable short, so it reads as zero when its nullable id
        /// is absent.
        /// </summary>
        public short FromAssignmentType { get; set; }
        public AssignmentDto FromAssignment { get; set; }

        [Obsolete("ToGlobalUserId is deprecated, ToAssignment is used instead")]
        public Guid? ToGlobalUserId { get; set; }

        public Guid? ToAssignmentId { get; set; }

        public short ToAssignmentType { get; set; }
        public AssignmentDto ToAssignment { get; set; }

        [Obsolete("AssignedFromGlobalUserId is deprecated, AssignedFromAssignment is used instead")]
        public Guid? AssignedFromGlobalUserId { get; set; }

        public Guid? AssignedFromAssignmentId { get; set; }

        public short AssignedFromAssignmentType { get; set; }
        public AssignmentDto AssignedFromAssignment { get; set; }

        [Obsolete("AssignedToGlobalUserId is deprecated, AssignedToAssignment is used instead")]
        public Guid? AssignedToGlobalUserId { get; set; }

        public Guid? AssignedToAssignmentId { get; set; }

        public short AssignedToAssignmentType { get; set; }
        public AssignmentDto AssignedToAssignment { get; set; }

        public Guid CreatedByContactId { get; set; }

        public Guid UpdatedByContactId { get; set; }

        /// <summary>
        /// Workflow dates are nullable and stay null until set, while CreatedDateTime and
        /// UpdatedDateTime below are required values.
        /// </summary>
        public DateTimeOffset? DueByDate { get; set; }

        public DateTimeOffset? SentDate { get; set; }

        public DateTimeOffset? ForwardedDate { get; set; }

        public DateTimeOffset? RespondedDate { get; set; }

        public DateTimeOffset? AnswerMarkedDate { get; set; }

        public DateTimeOffset CreatedDateTime { get; set; }

        public DateTimeOffset UpdatedDateTime { get; set; }

        /// <summary>
        /// State values are raw ints with no enum here; PreviousState is nullable so a missing
        /// prior state differs from zero.
        /// </summary>
        public int? PreviousState { get; set; }

        public int State { get; set; }

        /// <summary>
        /// Stored next to Revision; nothing here ensures only one revision of an RFI has it set.
        /// </summary>
        public bool IsCurrentRevision { get; set; }

        public long? DocumentTypeId { get; set; }

        public int ProjectId { get; set; }

        /// <summary>
        /// CompanyId is optional while ProjectId, BusinessUnitId and EnterpriseId are required
        /// values.
        /// </summary>
        public int? CompanyId { get; set; }

        public long BusinessUnitId { get; set; }

        public int EnterpriseId { get; set; }

        /// <summary>
        /// Both are nullable longs, unlike the int ids used for status codes in SubmittalDto.
        /// </summary>
        public long? StatusCodeId { get; set; }
        public long? SpecSectionId { get; set; }

        [MaxLength(60)]
        public string DrawingReference { get; set; }
    }
}
