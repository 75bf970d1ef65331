/*
 * Names one group within a filled-in form and holds its element instances;
 * TemplateInstanceDetailDto.Groups is a sequence of these.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.Forms
{
	public class FormElementGroupDto
	{
		[MaxLength(36)]
		public string Id { get; set; }

		[MaxLength(int.MaxValue)]
		public string Name { get; set; }

		public IEnumerable<FormElementInstanceDto> FormElementInstances { get; set; }
	}
}
