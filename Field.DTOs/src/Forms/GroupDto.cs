/*
 * Defines a named group of template elements, with optional delete flags; TemplateDto.Groups holds
 * a list of these.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.Forms
{
	public class GroupDto
	{
		[MaxLength(36)]
		public string Id { get; set; }
		public bool? CanDelete { get; set; }
		public bool? MarkForDeletion { get; set; }

		[MaxLength(int.MaxValue)]
		public string Name { get; set; }
		public IEnumerable<FormElementDto> FormElements { get; set; }
	}
}
