/*
 * Describes one work item for a user: an entity id and type, the enterprise, an optional project
 * and company, the business unit, an organization id string of up to 36 characters, workflow
 * status, due date and closed flag, created and updated times, project code and description, and
 * an array of name-value properties.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
	public class WorkItemDto
	{
		public long Id { get; set; }

		public Guid UserId { get; set; }

		public string EntityId { get; set; }

		public int EntityTypeId { get; set; }

		public int EnterpriseId { get; set; }

		public int? ProjectId { get; set; }

		public int? CompanyId { get; set; }

		public long BusinessUnitId { get; set; }

		[MaxLength(36)]
		public string OrganizationId { get; set; }

		public string WorkflowStatus { get; set; }

		public DateTimeOffset? DueDate { get; set; }

		public bool Closed { get; set; }

		public DateTimeOffset CreatedDate { get; set; }

		public DateTimeOffset? UpdatedDate { get; set; }

		[MaxLength(255)]
		public string ProjectCode { get; set; }

		[MaxLength(255)]
		public string ProjectDescription { get; set; }

		public WorkItemPropertiesDto[] Properties { get; set; }
	}
}
