/*
 * Describes one file attached to a form element: a client id, optional raw bytes and storage id,
 * file name, content type, size, SAS string, creator and whether it can be deleted.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.Forms
{
	public class FormElementInstanceAttachmentDto
	{
		public Guid ClientId { get; set; }
		public byte[] FileBytes { get; set; }
		public Guid? StorageId { get; set; }

		[MaxLength(int.MaxValue)]
		public string FileName { get; set; }

		[MaxLength(int.MaxValue)]
		public string ContentType { get; set; }

		public long Size { get; set; }

		[MaxLength(int.MaxValue)]
		public string SAS { get; set; }
		public Guid CreatedByUserId { get; set; }
		public bool CanDelete { get; set; }
	}
}
