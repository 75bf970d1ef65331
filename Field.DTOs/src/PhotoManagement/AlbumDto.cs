/*
 * Describes an album under a parent: whether it has children, an authorization value, an object
 * type id, and a name and album type that are each limited to 255 characters.
 */
using Field.DTOs.Interfaces;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.PhotoManagement
{
	public class AlbumDto : BaseDto, IAuthorizedItem
	{
		public int ActionAuthorization { get; set; }
		public long ParentId { get; set; }
		public bool HasChildren { get; set; }
		[MaxLength(255)]
		public string Name { get; set; }
		public int ObjectTypeId { get; set; }
		[MaxLength(255)]
		public string AlbumType { get; set;}
	}
}
