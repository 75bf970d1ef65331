/*
 * Describes one filled-in form instance: its ids and context id, a name, a description limited to
 * 60 characters, an ETag, the template and template version it belongs to, its assignment, element
 * groups and effective permissions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.Forms
{
	public class TemplateInstanceDetailDto
	{
		public Guid Id { get; set; }
		public int ContextId { get; set; }

		[MaxLength(int.MaxValue)]
		public string Name { get; set; }

		[MaxLength(60)]
		public string Description { get; set; }

		[MaxLength(int.MaxValue)]
		public string ETag { get; set; }
		public Guid TemplateId { get; set; }
		public Guid TemplateVersionId { get; set; }
		public bool MostRecentTemplateVersion { get; set; }
		public FormAssignmentDto Assignment { get; set; }
		public IEnumerable<FormElementGroupDto> Groups { get; set; }
		public TemplateEffectivePermissionsDto EffectivePermissions { get; set; }
	}
}
