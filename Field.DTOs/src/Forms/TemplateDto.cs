/*
 * Describes a form template version: its category, element and instance counts, audit user and
 * times, ETag, name and flags, its groups of elements, free-form metadata, and both effective
 * permissions and a TemplatePermissionsDto.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace Field.DTOs.Forms
{
	public class TemplateDto
	{
		[MaxLength(int.MaxValue)]
		public string CategoryName { get; set; }
		public int FormElementCount { get; set; }
		public int TemplateInstanceCount { get; set; }
		public Guid ModifiedByUserId { get; set; }
		public DateTimeOffset CreatedDateTime { get; set; }
		public DateTimeOffset ModifiedDateTime { get; set; }

		[MaxLength(int.MaxValue)]
		public string ETag { get; set; }
		public Guid Id { get; set; }
		public Guid TemplateVersionId { get; set; }

		/// <summary>
		/// Newtonsoft reads and writes this property under the JSON name MostRecentTemplateVersion,
		/// the same name TemplateInstanceDetailDto uses for its own flag.
		/// </summary>
		[JsonProperty("MostRecentTemplateVersion")]
		public bool IsLatestVersion { get; set; }

		[MaxLength(int.MaxValue)]
		public string Name { get; set; }
		public bool Active { get; set; }
		public bool EnableWorkflow { get; set; }
		public Guid CategoryId { get; set; }
		public bool NewInstanceVersionsMustAdhere { get; set; }
		public List<GroupDto> Groups { get; set; }
		public object Metadata { get; set; }
		public TemplateEffectivePermissionsDto EffectivePermissions { get; set; }
		public TemplatePermissionsDto Permissions { get; set; }
	}
}
