/*
 * One comment on a form element instance: the author's id and name, the text, creation time,
 * version, and whether it is deleted or can be deleted.
 */
using System;

namespace Field.DTOs.Forms
{
	public class FormCommentDto
	{
		public Guid UserId { get; set; }
		public string FirstName { get; set; }
		public string LastName { get; set; }
		public string Value { get; set; }
		public DateTimeOffset CreatedDate { get; set; }
		public int Version { get; set; }
		public bool CanDelete { get; set; }
		public bool IsDeleted { get; set; }
		public string Id { get; set; }
	}
}
