/*
 * Pairs a group id of at most 36 characters with a mutable list of element instances.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.Forms
{
	public class GroupInstanceDto
	{
		[MaxLength(36)]
		public string Id { get; set; }
		public List<FormElementInstanceDto> FormElementInstances { get; set; }
	}
}
