/*
 * One lookup list entry; Name has no practical length cap, while Description is limited to 60
 * characters.
 */
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.Forms
{
	public class LookupListItemDto
	{
		[MaxLength(int.MaxValue)]
		public string Name { get; set; }

		[MaxLength(60)]
		public string Description { get; set; }
		public bool Active { get; set; }
	}
}
