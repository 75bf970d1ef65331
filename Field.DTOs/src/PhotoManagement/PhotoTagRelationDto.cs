/*
 * Links a photo id to a tag id, with the relation's own id and a name.
 */
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.PhotoManagement
{
	public class PhotoTagRelationDto
	{
		public long Id { get; set; }

		public long PhotoId { get; set; }

		public long TagId { get; set; }

		[MaxLength(255)]
		public string Name { get; set; }
	}
}
