/*
 * Request to rename a PCO attachment: the attachment's Id and its new Name.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.ChangeManagement.Attachments
{
	public class PcoAttachmentRenameDto
	{
		public Guid Id { get; set; }

		[MaxLength(int.MaxValue)]
		public string Name { get; set; }
	}
}
