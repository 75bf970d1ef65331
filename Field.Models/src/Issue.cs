/*
 * Holds one issue row of the local SQLite store and converts it to and from IssueDto. MapFromDto
 * builds a row from a dto and keeps the dto's client id when it has one. MapToDto builds the
 * outgoing dto from a row, and the enum columns are cast to and from the dto's numeric fields on
 * the way. Copy overwrites an existing instance in place with another issue, including its
 * non-column display names and its send flags. RelatedRecordDisplay is worked out from three
 * properties on each read and is never stored.
 */
using System;
using Field.DTOs;
using Field.Models.Enums;
using Field.Models.Interfaces;
using Field.Models.PullQueryParams;
using SQLite;

namespace Field.Models
{
	/// <summary>
	/// An issue of a project, stored in the Issue table. The display names below are no columns:
	/// the repository's joined reads fill them, and Copy carries them over.
	/// </summary>
	[Table(TableName)]
	public class Issue : OfflineModelBase, IProjectItemModel
	{
		/// <summary>
		/// The Table attribute reads this constant, so changing it changes the SQLite table that
		/// issues are mapped to.
		/// </summary>
		public const string TableName = "Issue";

		/// <summary>
		/// Id is a plain column, not the key: ClientId in ModelBase is the SQLite primary key, and
		/// an issue built with new Issue() has Id 0.
		/// </summary>
		public long Id { get; set; }
		public long ActionAuthorization { get; set; }
		public string Number { get; set; }
		public int Revision { get; set; }
		public string Title { get; set; }
		public string Description { get; set; }
		public string DescriptionHtml { get; set; }
		public short Priority { get; set; }
		public Guid? AuthorGlobalUserId { get; set; }
		public Guid? ResponsibleAssignmentId { get; set; }
		/// <summary>
		/// Each AssignmentType column is cast from the dto's number in MapFromDto and back to short
		/// in MapToDto, with no range check. The enum's values must therefore match the numbers the
		/// dto carries, and an unknown number is kept as an undefined enum value rather than
		/// rejected.
		/// </summary>
		public AssignmentType ResponsibleAssignmentType { get; set; }
		public Guid? ToAssignmentId { get; set; }
		public AssignmentType ToAssignmentType { get; set; }
		public Guid? AssignedFromAssignmentId { get; set; }
		public AssignmentType AssignedFromAssignmentType { get; set; }
		public Guid? AssignedToAssignmentId { get; set; }
		public AssignmentType AssignedToAssignmentType { get; set; }
		public DateTimeOffset? DueByDate { get; set; }
		public DateTimeOffset? SentDate { get; set; }
		public DateTimeOffset? ForwardedDate { get; set; }
		public DateTimeOffset? AssignedDate { get; set; }
		public DateTimeOffset? RespondedDate { get; set; }
		public DateTimeOffset? CompletedDate { get; set; }
		public DateTimeOffset? ClosedDate { get; set; }
		public string ImpactDescription { get; set; }
		public bool IsScheduleImpact { get; set; }
		public short? ScheduleImpactNumeric { get; set; }
		public string ScheduleImpact { get; set; }
		public bool IsCostImpact { get; set; }
		public decimal? CostImpactNumeric { get; set; }
		public string CostImpact { get; set; }
		public bool IsDrawingImpact { get; set; }
		public string Reference { get; set; }
		public string Notes { get; set; }
		/// <summary>
		/// PreviousState stays a nullable int and passes through both mappings unchanged, while
		/// State below is cast to IssueState and back to int.
		/// </summary>
		public int? PreviousState { get; set; }
		public IssueState State { get; set; }
		public bool IsCurrentRevision { get; set; }
		public bool IsPublic { get; set; }
		public string DrawingReference { get; set; }
		public long? SpecSectionId { get; set; }
		public int? PackageId { get; set; }
		public int? StatusCodeId { get; set; }
		public int? DocumentTypeId { get; set; }
		public int EnterpriseId { get; set; }
		public int? GlobalEnterpriseId { get; set; }
		public long BusinessUnitId { get; set; }
		public int? CompanyId { get; set; }
		public int ProjectId { get; set; }
		public int? GlobalProjectId { get; set; }
		public Guid CreatedByContactId { get; set; }
		/// <summary>
		/// The created and updated fields are not nullable, so an issue built with new Issue()
		/// holds Guid.Empty and DateTimeOffset.MinValue here until a mapping, a read or Copy sets
		/// them.
		/// </summary>
		public DateTimeOffset CreatedDateTime { get; set; }
		public Guid UpdatedByContactId { get; set; }
		public DateTimeOffset UpdatedDateTime { get; set; }

		/// <summary>
		/// Not a column, but the filtered list query selects it from the DocumentType table.
		/// </summary>
		[Ignore]
		public string DocumentTypeDescription { get; set; }

		/// <summary>
		/// [Ignore] keeps this name and the ones below out of the Issue table, so inserting or
		/// updating an issue never writes them. MapFromDto and MapToDto leave them out as well.
		/// </summary>
		[Ignore]
		[IgnorePropertyFromSqlQueryReflection]
		public string SpecSectionDescription { get; set; }

		[Ignore]
		[IgnorePropertyFromSqlQueryReflection]
		public string StatusCodeDescription { get; set; }

		[Ignore]
		[IgnorePropertyFromSqlQueryReflection]
		public string ProjectName { get; set; }

		[Ignore]
		[IgnorePropertyFromSqlQueryReflection]
		public string AssignedFromContactName { get; set; }

		[Ignore]
		[IgnorePropertyFromSqlQueryReflection]
		public string AssignedToContactName { get; set; }

		[Ignore]
		[IgnorePropertyFromSqlQueryReflection]
		public string AssignedToContactOrganizationName { get; set; }

		[Ignore]
		[IgnorePropertyFromSqlQueryReflection]
		public string AuthorContactName { get; set; }

		[Ignore]
		[IgnorePropertyFromSqlQueryReflection]
		public string AuthorContactOrganizationName { get; set; }

		[Ignore]
		[IgnorePropertyFromSqlQueryReflection]
		public string ResponsibleContactName { get; set; }

		[Ignore]
		[IgnorePropertyFromSqlQueryReflection]
		public string ResponsibleContactOrganizationName { get; set; }

		[Ignore]
		[IgnorePropertyFromSqlQueryReflection]
		public string ToContactName { get; set; }

		[Ignore]
		[IgnorePropertyFromSqlQueryReflection]
		public string ToContactOrganizationName { get; set; }

		/// <summary>
		/// Type, title and number joined by underscores; a blank part is left out with its
		/// underscore.
		/// </summary>
		[Ignore]
		[IgnorePropertyFromSqlQueryReflection]
		public string RelatedRecordDisplay
		{
			get
			{
				// Example: DocumentTypeDescription "RFI", Title "Leak" and Number "12" give
				// "RFI_Leak_12". With Number blank the result is "RFI_Leak_", because each
				// underscore belongs to the part before it. Whitespace-only parts count as blank,
				// and three blank parts give an empty string, never null.
				var docType = !string.IsNullOrWhiteSpace(DocumentTypeDescription) ? DocumentTypeDescription + "_" : string.Empty;
				var title = !string.IsNullOrWhiteSpace(Title) ? Title + "_" : string.Empty;
				var number = !string.IsNullOrWhiteSpace(Number) ? Number : string.Empty;
				return docType + title + number;
			}
		}

		/// <summary>
		/// The client id goes through GetOrCreateClientId; the assignment objects of the dto are not
		/// kept, only their ids and types.
		/// </summary>
		public static Issue MapFromDto(IssueDto dto)
		{
			// The new Issue first gets a fresh ClientId from ModelBase's initializer, which the
			// ClientId assignment below replaces. The send flags keep their false defaults and the
			// display names stay null, so a mapped issue is not marked for sending.
			return new Issue
			{
				ClientId = GetOrCreateClientId(dto.ClientId),
				Id = dto.Id,
				ActionAuthorization = dto.ActionAuthorization,
				Number = dto.Number,
				Revision = dto.Revision,
				Title = dto.Title,
				Description = dto.Description,
				DescriptionHtml = dto.DescriptionHTML,
				Priority = dto.Priority,
				AuthorGlobalUserId = dto.AuthorGlobalUserId,
				ResponsibleAssignmentId = dto.ResponsibleAssignmentId,
				ResponsibleAssignmentType = (AssignmentType)dto.ResponsibleAssignmentType,
				ToAssignmentId = dto.ToAssignmentId,
				ToAssignmentType = (AssignmentType)dto.ToAssignmentType,
				AssignedFromAssignmentId = dto.AssignedFromAssignmentId,
				AssignedFromAssignmentType = (AssignmentType)dto.AssignedFromAssignmentType,
				AssignedToAssignmentId = dto.AssignedToAssignmentId,
				AssignedToAssignmentType = (AssignmentType)dto.AssignedToAssignmentType,
				DueByDate = dto.DueByDate,
				SentDate = dto.SentDate,
				ForwardedDate = dto.ForwardedDate,
				AssignedDate = dto.AssignedDate,
				RespondedDate = dto.RespondedDate,
				CompletedDate = dto.CompletedDate,
				ClosedDate = dto.ClosedDate,
				ImpactDescription = dto.ImpactDescription,
				IsScheduleImpact = dto.IsScheduleImpact,
				ScheduleImpactNumeric = dto.ScheduleImpactNumeric,
				ScheduleImpact = dto.ScheduleImpact,
				IsCostImpact = dto.IsCostImpact,
				CostImpactNumeric = dto.CostImpactNumeric,
				CostImpact = dto.CostImpact,
				IsDrawingImpact = dto.IsDrawingImpact,
				Reference = dto.Reference,
				Notes = dto.Notes,
				PreviousState = dto.PreviousState,
				State = (IssueState)dto.State,
				IsCurrentRevision = dto.IsCurrentRevision,
				IsPublic = dto.IsPublic,
				DrawingReference = dto.DrawingReference,
				SpecSectionId = dto.SpecSectionId,
				PackageId = dto.PackageId,
				StatusCodeId = dto.StatusCodeId,
				DocumentTypeId = dto.DocumentTypeId,
				EnterpriseId = dto.EnterpriseId,
				GlobalEnterpriseId = dto.GlobalEnterpriseId,
				BusinessUnitId = dto.BusinessUnitId,
				CompanyId = dto.CompanyId,
				ProjectId = dto.ProjectId,
				GlobalProjectId = dto.GlobalProjectId,
				CreatedByContactId = dto.CreatedByContactId,
				CreatedDateTime = dto.CreatedDateTime,
				UpdatedByContactId = dto.UpdatedByContactId,
				UpdatedDateTime = dto.UpdatedDateTime
			};
		}

		public static IssueDto MapToDto(Issue issue)
		{
			// ClientId goes out unchanged. Because MapFromDto keeps any non-empty client id of a
			// dto, a dto that echoes this id maps back to the same primary key. The send flags and
			// display names are not part of the dto.
			return new IssueDto
			{
				ClientId = issue.ClientId,
				Id = issue.Id,
				ActionAuthorization = issue.ActionAuthorization,
				Number = issue.Number,
				Revision = issue.Revision,
				Title = issue.Title,
				Description = issue.Description,
				DescriptionHTML = issue.DescriptionHtml,
				Priority = issue.Priority,
				AuthorGlobalUserId = issue.AuthorGlobalUserId,
				ResponsibleAssignmentId = issue.ResponsibleAssignmentId,
				ResponsibleAssignmentType = (short)issue.ResponsibleAssignmentType,
				ToAssignmentId = issue.ToAssignmentId,
				ToAssignmentType = (short)issue.ToAssignmentType,
				AssignedFromAssignmentId = issue.AssignedFromAssignmentId,
				AssignedFromAssignmentType = (short)issue.AssignedFromAssignmentType,
				AssignedToAssignmentId = issue.AssignedToAssignmentId,
				AssignedToAssignmentType = (short)issue.AssignedToAssignmentType,
				DueByDate = issue.DueByDate,
				SentDate = issue.SentDate,
				ForwardedDate = issue.ForwardedDate,
				AssignedDate = issue.AssignedDate,
				RespondedDate = issue.RespondedDate,
				CompletedDate = issue.CompletedDate,
				ClosedDate = issue.ClosedDate,
				ImpactDescription = issue.ImpactDescription,
				IsScheduleImpact = issue.IsScheduleImpact,
				ScheduleImpactNumeric = issue.ScheduleImpactNumeric,
				ScheduleImpact = issue.ScheduleImpact,
				IsCostImpact = issue.IsCostImpact,
				CostImpactNumeric = issue.CostImpactNumeric,
				CostImpact = issue.CostImpact,
				IsDrawingImpact = issue.IsDrawingImpact,
				Reference = issue.Reference,
				Notes = issue.Notes,
				PreviousState = issue.PreviousState,
				State = (int)issue.State,
				IsCurrentRevision = issue.IsCurrentRevision,
				IsPublic = issue.IsPublic,
				DrawingReference = issue.DrawingReference,
				SpecSectionId = issue.SpecSectionId,
				PackageId = issue.PackageId,
				StatusCodeId = issue.StatusCodeId,
				DocumentTypeId = issue.DocumentTypeId,
				EnterpriseId = issue.EnterpriseId,
				GlobalEnterpriseId = issue.GlobalEnterpriseId,
				BusinessUnitId = issue.BusinessUnitId,
				CompanyId = issue.CompanyId,
				ProjectId = issue.ProjectId,
				GlobalProjectId = issue.GlobalProjectId,
				CreatedByContactId = issue.CreatedByContactId,
				CreatedDateTime = issue.CreatedDateTime,
				UpdatedByContactId = issue.UpdatedByContactId,
				UpdatedDateTime = issue.UpdatedDateTime
			};
		}

		/// <summary>
		/// Copies every field, the display names and the send flags, so the target takes on the
		/// source's identity.
		/// </summary>
		public void Copy(Issue other)
		{
			// Taking ClientId gives this instance the source's primary key, so storing it
			// afterwards writes to the source's row rather than to the row this instance came
			// from.
			ClientId = other.ClientId;
			Id = other.Id;
			ActionAuthorization = other.ActionAuthorization;
			Number = other.Number;
			Revision = other.Revision;
			Title = other.Title;
			Description = other.Description;
			DescriptionHtml = other.DescriptionHtml;
			Priority = other.Priority;
			AuthorGlobalUserId = other.AuthorGlobalUserId;
			ResponsibleAssignmentId = other.ResponsibleAssignmentId;
			ResponsibleAssignmentType = other.ResponsibleAssignmentType;
			ToAssignmentId = other.ToAssignmentId;
			ToAssignmentType = other.ToAssignmentType;
			AssignedFromAssignmentId = other.AssignedFromAssignmentId;
			AssignedFromAssignmentType = other.AssignedFromAssignmentType;
			AssignedToAssignmentId = other.AssignedToAssignmentId;
			AssignedToAssignmentType = other.AssignedToAssignmentType;
			DueByDate = other.DueByDate;
			SentDate = other.SentDate;
			ForwardedDate = other.ForwardedDate;
			AssignedDate = other.AssignedDate;
			RespondedDate = other.RespondedDate;
			CompletedDate = other.CompletedDate;
			ClosedDate = other.ClosedDate;
			ImpactDescription = other.ImpactDescription;
			IsScheduleImpact = other.IsScheduleImpact;
			ScheduleImpactNumeric = other.ScheduleImpactNumeric;
			ScheduleImpact = other.ScheduleImpact;
			IsCostImpact = other.IsCostImpact;
			CostImpactNumeric = other.CostImpactNumeric;
			CostImpact = other.CostImpact;
			IsDrawingImpact = other.IsDrawingImpact;
			Reference = other.Reference;
			Notes = other.Notes;
			PreviousState = other.PreviousState;
			State = other.State;
			IsCurrentRevision = other.IsCurrentRevision;
			IsPublic = other.IsPublic;
			DrawingReference = other.DrawingReference;
			SpecSectionId = other.SpecSectionId;
			PackageId = other.PackageId;
			StatusCodeId = other.StatusCodeId;
			DocumentTypeId = other.DocumentTypeId;
			EnterpriseId = other.EnterpriseId;
			GlobalEnterpriseId = other.GlobalEnterpriseId;
			BusinessUnitId = other.BusinessUnitId;
			CompanyId = other.CompanyId;
			ProjectId = other.ProjectId;
			GlobalProjectId = other.GlobalProjectId;
			CreatedByContactId = other.CreatedByContactId;
			CreatedDateTime = other.CreatedDateTime;
			UpdatedByContactId = other.UpdatedByContactId;
			UpdatedDateTime = other.UpdatedDateTime;
			// The display names are copied even though they are not columns, so the target shows
			// the same joined text without another read.
			DocumentTypeDescription = other.DocumentTypeDescription;
			SpecSectionDescription = other.SpecSectionDescription;
			StatusCodeDescription = other.StatusCodeDescription;
			ProjectName = other.ProjectName;
			AssignedFromContactName = other.AssignedFromContactName;
			AssignedToContactName = other.AssignedToContactName;
			AssignedToContactOrganizationName = other.AssignedToContactOrganizationName;
			AuthorContactName = other.AuthorContactName;
			AuthorContactOrganizationName = other.AuthorContactOrganizationName;
			ResponsibleContactName = other.ResponsibleContactName;
			ResponsibleContactOrganizationName = other.ResponsibleContactOrganizationName;
			ToContactName = other.ToContactName;
			ToContactOrganizationName = other.ToContactOrganizationName;
			// CopySyncState also takes SendErrorText, so a source that failed to send leaves the
			// target with the same error flag and the same text.
			CopySyncState(other);
		}
	}
}
