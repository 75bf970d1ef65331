/*
 * Holds one element of a filled-in form: its answer in Value, header and prompt texts, advanced
 * settings, the full lookup list with its items rather than only its identity, an element
 * attachment, the response type, and the instance's own attachments and comments.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.Forms
{
	public class FormElementInstanceDto
	{
		[MaxLength(36)]
		public string Id { get; set; }
		/// <summary>
		/// Value is typed as object, so callers must check its runtime type before they use it.
		/// </summary>
		public object Value { get; set; }

		[MaxLength(int.MaxValue)]
		public string HeaderText { get; set; }

		[MaxLength(int.MaxValue)]
		public string ShortPrompt { get; set; }

		[MaxLength(int.MaxValue)]
		public string LongPromptText { get; set; }

		[MaxLength(int.MaxValue)]
		public string LongPromptHtml { get; set; }
		public AdvancedSettingsDto AdvancedSettings { get; set; }
		public LookupListDto LookupList { get; set; }
		public FormElementInstanceAttachmentDto FormElementAttachment { get; set; }
		public ResponseTypeEnumDto ResponseType { get; set; }
		public IEnumerable<FormElementInstanceAttachmentDto> Attachments { get; set; }
		public IEnumerable<FormCommentDto> Comments { get; set; }
	}
}
