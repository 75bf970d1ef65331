/*
 * One name-value pair tied to a work item through WorkItemId; the name is limited to 255
 * characters.
 */
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
	public class WorkItemPropertiesDto
	{
		public long Id { get; set; }

		public long WorkItemId { get; set; }

		[MaxLength(255)]
		public string Name { get; set; }

		[MaxLength(int.MaxValue)]
		public string Value { get; set; }
	}
}
