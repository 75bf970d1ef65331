/*
 * Describes a photo under a parent: its blob id and optional blob details, a name, a status of up
 * to 25 characters, trash and annotation flags, an optional capture time and optional coordinates.
 */
using Field.DTOs.Interfaces;
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.PhotoManagement
{
	public class PhotoDto : BaseDto, IAuthorizedItem
	{
		public int ActionAuthorization { get; set; }

		public long ParentId { get; set; }

		//Blob Id of the Photo
		public long BlobId { get; set; }
		/// <summary>
		/// Nothing in this class keeps Blob.Id matched to BlobId.
		/// </summary>
		public PhotoBlobDto Blob { get; set; }

		[MaxLength(255)]
		public string Name { get; set; }

		[MaxLength(25)]
		public string Status { get; set; }

		public bool IsTrash { get; set; }

		public bool HasAnnotations { get; set; }

		public DateTimeOffset? TakenDateTime { get; set; }

		public decimal? Longitude { get; set; }

		public decimal? Latitude { get; set; }
	}
}
