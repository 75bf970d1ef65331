/*
 * Extends PhotoDto with a list of the photo's tag relations.
 */
using System.Collections.Generic;

namespace Field.DTOs.PhotoManagement
{
	public class ExpandedPhotoDto : PhotoDto
	{
		public List<PhotoTagRelationDto> Tags { get; set; }
	}
}
