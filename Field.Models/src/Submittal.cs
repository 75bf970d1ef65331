/*
 * Describes one submittal row for sqlite-net. Its plain read-write properties map to columns of
 * the table that TableName names, while properties marked Ignore stay out of the table and carry
 * names that only joined reads supply. The class holds data; its one piece of logic,
 * RelatedRecordDisplay, builds a label from three of those values each time it is read.
 */
using System;
using Field.Models.Enums;
using Field.Models.Interfaces;
using Field.Models.PullQueryParams;
using SQLite;

namespace Field.Models
{
	/// <summary>
	/// A submittal of a project, stored in the Submittal table; each revision is its own row. The
	/// dto mappings are AutoMapper maps (SubmittalMapper). The display names below are no columns:
	/// the repository's joined reads fill them.
	/// </summary>
	[Table(TableName)]
	public class Submittal : SyncModelBase, IProjectItemModel
	{
		/// <summary>
		/// The Table attribute above uses this constant, so the stored table name and the constant
		/// cannot drift apart; SQL built by hand can reuse it for the same reason.
		/// </summary>
		public const string TableName = "Submittal";

		public long Id { get; set; }
		public long ActionAuthorization { get; set; }
		public int Revision { get; set; }
		public string Number { get; set; }
		public string Title { get; set; }
		public string Description { get; set; }
		public string DescriptionHtml { get; set; }
		public string Reference { get; set; }
		public string Notes { get; set; }
		public string NotesHtml { get; set; }
		public Guid? IssuerContactId { get; set; }
		public Guid? ItemOwnerAssignmentId { get; set; }
		/// <summary>
		/// Each nullable assignment id is paired with a non-nullable AssignmentType. A row with no
		/// assignment therefore still stores a type, the enum's default unless something sets it,
		/// so absence is shown by the id being null, not by the type.
		/// </summary>
		public AssignmentType ItemOwnerAssignmentType { get; set; }
		public Guid? DownstreamAssignmentId { get; set; }
		public AssignmentType DownstreamAssignmentType { get; set; }
		public Guid? UpstreamAssignmentId { get; set; }
		public AssignmentType UpstreamAssignmentType { get; set; }
		public Guid? AssignedFromAssignmentId { get; set; }
		public AssignmentType AssignedFromAssignmentType { get; set; }
		public Guid? AssignedToAssignmentId { get; set; }
		public AssignmentType AssignedToAssignmentType { get; set; }
		public DateTimeOffset? IssueDueDate { get; set; }
		public DateTimeOffset? SubmitterDueDate { get; set; }
		public DateTimeOffset? ReviewerDueDate { get; set; }
		public DateTimeOffset? ApproverDueDate { get; set; }
		public DateTimeOffset? DueOnSiteDate { get; set; }
		public DateTimeOffset? AssigneeDueDate { get; set; }
		public DateTimeOffset? IssuedDate { get; set; }
		public DateTimeOffset? SubmittedDate { get; set; }
		public DateTimeOffset? InReviewDate { get; set; }
		public DateTimeOffset? ApprovedDate { get; set; }
		public DateTimeOffset? RespondedDate { get; set; }
		public DateTimeOffset? RejectedDate { get; set; }
		public DateTimeOffset? ClosedDate { get; set; }
		public short? LeadDays { get; set; }
		/// <summary>
		/// Stored as a nullable int rather than SubmittalState, so comparing it with State needs a
		/// cast.
		/// </summary>
		public int? PreviousState { get; set; }
		public SubmittalState State { get; set; }
		public bool IsCurrentRevision { get; set; }
		public bool IsPublic { get; set; }
		public long? SpecSectionId { get; set; }
		public int? PackageId { get; set; }
		public Guid? PackageClientId { get; set; }
		public int? DocumentTypeId { get; set; }
		public int? StatusCodeId { get; set; }
		public int EnterpriseId { get; set; }
		public int? GlobalEnterpriseId { get; set; }
		public Guid? OrganizationId { get; set; }
		public long BusinessUnitId { get; set; }
		public int? CompanyId { get; set; }
		public int ProjectId { get; set; }
		public int? GlobalProjectId { get; set; }
		public Guid CreatedByContactId { get; set; }
		public DateTimeOffset CreatedDateTime { get; set; }
		public Guid UpdatedByContactId { get; set; }
		public DateTimeOffset UpdatedDateTime { get; set; }
		public int Priority { get; set; }

		/// <summary>
		/// Not a column, but the filtered list query selects it from the DocumentType table.
		/// </summary>
		[Ignore]
		public string DocumentTypeDescription { get; set; }

		[Ignore]
		[IgnorePropertyFromSqlQueryReflection]
		public string SpecSectionDescription { get; set; }

		/// <summary>
		/// Unlike DocumentTypeDescription above, this and the following display names carry
		/// IgnorePropertyFromSqlQueryReflection as well as Ignore.
		/// </summary>
		[Ignore]
		[IgnorePropertyFromSqlQueryReflection]
		public string StatusCodeDescription { get; set; }

		[Ignore]
		[IgnorePropertyFromSqlQueryReflection]
		public string ProjectName { get; set; }

		[Ignore]
		[IgnorePropertyFromSqlQueryReflection]
		public string AssignedToName { get; set; }

		[Ignore]
		[IgnorePropertyFromSqlQueryReflection]
		public string AssignedToOrganizationName { get; set; }

		[Ignore]
		[IgnorePropertyFromSqlQueryReflection]
		public string AssignedFromContactName { get; set; }

		[Ignore]
		[IgnorePropertyFromSqlQueryReflection]
		public string ItemOwnerContactName { get; set; }

		[Ignore]
		[IgnorePropertyFromSqlQueryReflection]
		public string IssuerContactName { get; set; }

		[Ignore]
		[IgnorePropertyFromSqlQueryReflection]
		public string DownstreamContactName { get; set; }

		[Ignore]
		[IgnorePropertyFromSqlQueryReflection]
		public string UpstreamContactName { get; set; }

		[Ignore]
		[IgnorePropertyFromSqlQueryReflection]
		public string DownStreamOrganizationName { get; set; }

		[Ignore]
		[IgnorePropertyFromSqlQueryReflection]
		public string IssuerOrganizationName { get; set; }

		[Ignore]
		[IgnorePropertyFromSqlQueryReflection]
		public string UpStreamOrganizationName { get; set; }

		[Ignore]
		[IgnorePropertyFromSqlQueryReflection]
		public string ItemOwnerOrganizationName { get; set; }

		/// <summary>
		/// Type, title and number joined by underscores; a blank part is left out with its
		/// underscore.
		/// </summary>
		[Ignore]
		[IgnorePropertyFromSqlQueryReflection]
		public string RelatedRecordDisplay
		{
			// Computed on every read and never stored. With type "Shop Drawing", title "Beam" and
			// number "012" the result is "Shop Drawing_Beam_012". With the type blank it is
			// "Beam_012". A blank number drops no underscore, so type and title alone give "Shop
			// Drawing_Beam_".
			get
			{
				// Whitespace-only text counts as blank, but a non-blank part is used untrimmed, so
				// " A " keeps its spaces. When DocumentTypeDescription was never filled, the label
				// starts at the title.
				var docType = !string.IsNullOrWhiteSpace(DocumentTypeDescription) ? DocumentTypeDescription + "_" : string.Empty;
				var title = !string.IsNullOrWhiteSpace(Title) ? Title + "_" : string.Empty;
				var number = !string.IsNullOrWhiteSpace(Number) ? Number : string.Empty;
				// Blank parts contribute empty strings, so the result is never null; with all
				// three blank it is empty.
				return docType + title + number;
			}
		}
	}
}
