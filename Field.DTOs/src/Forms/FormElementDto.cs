/*
 * Defines one element of a form template: its response type, header and prompts in plain and HTML
 * form, an optional attachment, advanced settings, a lookup list identity and static text or HTML
 * content. GroupDto lists these for each group.
 */
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.Forms
{
	public class FormElementDto
	{
		/// <summary>
		/// Id is a string that validation limits to 36 characters; the other string fields use
		/// int.MaxValue, which sets no practical cap.
		/// </summary>
		[MaxLength(36)]
		public string Id { get; set; }
		public ResponseTypeEnumDto ResponseType { get; set; }
		[MaxLength(int.MaxValue)]
		public string HeaderText { get; set; }
		[MaxLength(int.MaxValue)]
		public string ShortPrompt { get; set; }
		[MaxLength(int.MaxValue)]
		public string LongPromptText { get; set; }
		[MaxLength(int.MaxValue)]
		public string LongPromptHtml { get; set; }
		public FormElementInstanceAttachmentDto Attachment { get; set; }
		public bool IsActive { get; set; }
		public bool? CanDelete { get; set; }
		public bool? MarkForDeletion { get; set; }
		public AdvancedSettingsDto AdvancedSettings { get; set; }
		public LookupListIdentityDto LookupListIdentity { get; set; }
		[MaxLength(int.MaxValue)]
		public string TextContent { get; set; }
		[MaxLength(int.MaxValue)]
		public string HtmlContent { get; set; }
	}
}
