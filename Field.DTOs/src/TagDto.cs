/*
 * A tag with a name of at most 50 characters and an authorization value.
 */
using Field.DTOs.Interfaces;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs
{
	public class TagDto : BaseDto, IAuthorizedItem
	{
		[MaxLength(50)]
		public string Name { get; set; }

		public int ActionAuthorization { get; set; }
	}
}
