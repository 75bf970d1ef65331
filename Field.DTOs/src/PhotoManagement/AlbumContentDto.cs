/*
 * One album content entry: nullable AlbumId and PhotoId, parent and root ancestor ids, an object
 * type id and an optional item type id, a name of at most 255 characters, file size, comment count
 * and a trash flag.
 */
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.PhotoManagement
{
	public class AlbumContentDto : BaseDto
	{
		public int ActionAuthorization { get; set; }

		public long ParentId { get; set; }

		public long RootAncestor { get; set; }

		public long? AlbumId { get; set; }

		public long? PhotoId { get; set; }

		public int ObjectTypeId { get; set; }

		public int? ItemTypeId { get; set; }

		[MaxLength(255)]
		public string Name { get; set; }

		public long FileSize { get; set; }

		public long CommentCount { get; set; }

		public bool IsTrash { get; set; }
	}
}
