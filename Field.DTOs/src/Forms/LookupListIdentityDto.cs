/*
 * Identifies a lookup list by id and name, with active and deletable flags but no items.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.Forms
{
	public class LookupListIdentityDto
	{
		public Guid Id { get; set; }

		[MaxLength(int.MaxValue)]
		public string Name { get; set; }
		public bool Active { get; set; }
		public bool CanDelete { get; set; }
	}
}
