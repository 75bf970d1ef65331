/*
 * Carries optional settings for one form element: a length limit, a validation pattern, comment
 * and attachment flags, an admin-only flag, a lookup list link and a default value.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Field.DTOs.Forms
{
	public class AdvancedSettingsDto
	{
		public int? MaxLength { get; set; }
		[MaxLength(int.MaxValue)]
		public string ValidationRegex { get; set; }
		public bool ShowComments { get; set; }
		public bool AllowAttachments { get; set; }
		public bool ResponseRequired { get; set; }
		public bool RequireAttachments { get; set; }
		public bool AdminOnly { get; set; }
		public Guid? LookupListId { get; set; }
		/// <summary>
		/// Typed as object, so any kind of value can be stored here and readers must check its
		/// runtime type before using it.
		/// </summary>
		public object DefaultProperty { get; set; }
	}
}
