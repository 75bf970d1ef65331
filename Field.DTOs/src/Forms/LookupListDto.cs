/*
 * A full lookup list with its id, ETag, name and items; FormElementInstanceDto.LookupList holds
 * this form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.Forms
{
	public class LookupListDto
	{
		public Guid Id { get; set; }

		[MaxLength(int.MaxValue)]
		public string ETag { get; set; }

		[MaxLength(int.MaxValue)]
		public string Name { get; set; }
		public IEnumerable<LookupListItemDto> Items { get; set; }
	}
}
