/*
 * Holds one form element's stored data: its identity, its place within a group, the prompt and
 * content texts, the user's answer and comments, and the response rules. Each property reads a
 * private backing field and writes through the base class's SetValue, passing a name from
 * FormElementPropertyNames. String properties pass StringComparison.Ordinal, while value-type
 * properties use the overload without a comparison. The ResponseType setter reports
 * HasValueOptions first and then ResponseType, because HasValueOptions is derived from it.
 * Equality and hashing use only Id and FormInstanceId, so two elements with different answers or
 * prompts still compare equal.
 */
using System;
using System.Diagnostics;
using Field.DTOs;
using Newtonsoft.Json;
using SQLite;

namespace Field.Models {
	/// <seealso cref="OfflineModelBase"/>
	/// <seealso cref="IEquatable{FormElement}"/>
	/// <summary>Represents an element on a form.</summary>
	public class FormElement : OfflineModelBase, IEquatable<FormElement> {

		#region Private Fields
		/// <summary>
		/// Hidden in the debugger so only the properties show.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		#pragma warning disable CS0169
		private string id;
		/// <summary>
		/// Together with id, this is the whole equality and hash key, so changing either after the
		/// element is stored in a HashSet or used as a dictionary key moves it to a different hash
		/// bucket.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Guid formInstanceId;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Guid formInstanceVersionId;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string groupId;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string groupName;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int groupPosition;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int elementInGroupPosition;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string value;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string headerText;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string shortPrompt;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string longPromptText;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string longPromptHtml;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string comments;
		/// <summary>
		/// Read on every access to HasValueOptions, so this one field drives two reported names.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int responseType;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int maxLength;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string validationRegex;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool showComments;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool allowAttachments;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool requireAttachments;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool responseRequired;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool adminOnly;
		/// <summary>
		/// Nullable, so an element can have no lookup list at all.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Guid? lookupListId;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string defaultProperty;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string textContent;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string htmlContent;
		#pragma warning restore CS0169
		#endregion

		#region Constants
		/// <inheritdoc/>
		public const string TableName = "FormElement";
		#endregion

		#region Public Properties

		/// <inheritdoc/>
		public string Id {
			// Half of the equality key: Equals compares Id with ==, an ordinal string comparison,
			// and GetHashCode treats a null Id as 0.
			get => id;
			// Ordinal comparison, so strings that differ only in case count as a change.
			set => SetValue(ref id, value, StringComparison.Ordinal, FormElementPropertyNames.Id);
		}

		/// <inheritdoc/>
		public Guid FormInstanceId {
			// The other half of the key; with a null Id the hash is 0 * 17 +
			// FormInstanceId.GetHashCode(), so elements without an Id are told apart only by form
			// instance.
			get => formInstanceId;
			set => SetValue(ref formInstanceId, value, FormElementPropertyNames.FormInstanceId);
		}

		/// <summary>
		/// Not part of Equals or GetHashCode, so two elements that differ only in this version id
		/// compare equal.
		/// </summary>
		public Guid FormInstanceVersionId {
			get => formInstanceVersionId;
			set => SetValue(ref formInstanceVersionId, value, FormElementPropertyNames.FormInstanceVersionId);
		}
		/// <summary>
		/// GroupId and GroupName are stored and reported separately, and nothing here keeps them
		/// consistent with each other.
		/// </summary>
		public string GroupId {
			get => groupId;
			set => SetValue(ref groupId, value, StringComparison.Ordinal, FormElementPropertyNames.GroupId);
		}
		public string GroupName {
			get => groupName;
			set => SetValue(ref groupName, value, StringComparison.Ordinal, FormElementPropertyNames.GroupName);
		}
		/// <summary>
		/// Together with ElementInGroupPosition, this stores the element's place as two plain ints;
		/// no range or uniqueness check is made here, so zero and negative values are kept as
		/// given.
		/// </summary>
		public int GroupPosition {
			get => groupPosition;
			set => SetValue(ref groupPosition, value, FormElementPropertyNames.GroupPosition);
		}
		public int ElementInGroupPosition {
			get => elementInGroupPosition;
			set => SetValue(ref elementInGroupPosition, value, FormElementPropertyNames.ElementInGroupPosition);
		}
		/// <summary>
		/// Stores the answer as a string whatever the response type, so a caller converts it as
		/// needed.
		/// </summary>
		public string Value {
			get => value;
			// Inside the setter the parameter value hides the field, so the field must be written
			// as this.value; the getter reads the field directly.
			set => SetValue(ref this.value, value, StringComparison.Ordinal, FormElementPropertyNames.Value);
		}
		public string HeaderText {
			get => headerText;
			set => SetValue(ref headerText, value, StringComparison.Ordinal, FormElementPropertyNames.HeaderText);
		}
		/// <summary>
		/// ShortPrompt, LongPromptText and LongPromptHtml are three independent fields; setting one
		/// does not update the others.
		/// </summary>
		public string ShortPrompt {
			get => shortPrompt;
			set => SetValue(ref shortPrompt, value, StringComparison.Ordinal, FormElementPropertyNames.ShortPrompt);
		}
		public string LongPromptText {
			get => longPromptText;
			set => SetValue(ref longPromptText, value, StringComparison.Ordinal, FormElementPropertyNames.LongPromptText);
		}
		public string LongPromptHtml {
			get => longPromptHtml;
			set => SetValue(ref longPromptHtml, value, StringComparison.Ordinal, FormElementPropertyNames.LongPromptHtml);
		}
		public string Comments {
			get => comments;
			set => SetValue(ref comments, value, StringComparison.Ordinal, FormElementPropertyNames.Comments);
		}
		public int ResponseType {
			// HasValueOptions calls this getter, so it sees the current field on every read.
			get => responseType;
			set {
				// SetValue is given FormElementPropertyNames.HasValueOptions rather than FormElementPropertyNames.ResponseType because
				// HasValueOptions is computed from this field and has no setter of its own.
				// FormElementPropertyNames.ResponseType is yielded only when SetValue returns true.
				if (SetValue(ref responseType, value, FormElementPropertyNames.HasValueOptions))
					Yield(FormElementPropertyNames.ResponseType);
			}
		}
		/// <summary>
		/// Stored as given with no check that it is positive; nothing in this class applies it to
		/// Value.
		/// </summary>
		public int MaxLength {
			get => maxLength;
			set => SetValue(ref maxLength, value, FormElementPropertyNames.MaxLength);
		}
		/// <summary>
		/// Kept only as text; nothing here compiles it or checks Value against it.
		/// </summary>
		public string ValidationRegex {
			get => validationRegex;
			set => SetValue(ref validationRegex, value, StringComparison.Ordinal, FormElementPropertyNames.ValidationRegex);
		}
		public bool ShowComments {
			get => showComments;
			set => SetValue(ref showComments, value, FormElementPropertyNames.ShowComments);
		}
		/// <summary>
		/// AllowAttachments and RequireAttachments are set independently, and no check here stops
		/// RequireAttachments being true while AllowAttachments is false.
		/// </summary>
		public bool AllowAttachments {
			get => allowAttachments;
			set => SetValue(ref allowAttachments, value, FormElementPropertyNames.AllowAttachments);
		}
		public bool RequireAttachments {
			get => requireAttachments;
			set => SetValue(ref requireAttachments, value, FormElementPropertyNames.RequireAttachments);
		}
		/// <summary>
		/// Stored as a flag only; this class does not check that Value is filled in when the flag
		/// is true.
		/// </summary>
		public bool ResponseRequired {
			get => responseRequired;
			set => SetValue(ref responseRequired, value, FormElementPropertyNames.ResponseRequired);
		}
		/// <summary>
		/// Only stored and reported here; nothing in this class acts on it.
		/// </summary>
		public bool AdminOnly {
			get => adminOnly;
			set => SetValue(ref adminOnly, value, FormElementPropertyNames.AdminOnly);
		}
		/// <summary>
		/// Goes through the same SetValue overload as the Guid and int properties, with no
		/// StringComparison.
		/// </summary>
		public Guid? LookupListId {
			get => lookupListId;
			set => SetValue(ref lookupListId, value, FormElementPropertyNames.LookupListId);
		}
		/// <summary>
		/// Plain string with ordinal comparison, like the other text properties.
		/// </summary>
		public string DefaultProperty {
			get => defaultProperty;
			set => SetValue(ref defaultProperty, value, StringComparison.Ordinal, FormElementPropertyNames.DefaultProperty);
		}

		/// <summary>
		/// TextContent and HtmlContent, like the long prompts, hold two forms of content that are
		/// set separately.
		/// </summary>
		public string TextContent {
			get => textContent;
			set => SetValue(ref textContent, value, StringComparison.Ordinal, FormElementPropertyNames.TextContent);
		}
		/// <summary>
		/// Last stored property; the HasValueOptions property that follows has no column and is
		/// computed on each read.
		/// </summary>
		public string HtmlContent {
			get => htmlContent;
			set => SetValue(ref htmlContent, value, StringComparison.Ordinal, FormElementPropertyNames.HtmlContent);
		}
		#endregion

		#region Navigation Properties
		/// <summary>
		/// Ignored by SQLite-net, so no column is made for it; it is computed from ResponseType on
		/// every read. Only response types 2, 5 and 18 count as having value options.
		/// </summary>
		[Ignore] public bool HasValueOptions => ResponseType == (int)Field.DTOs.Forms.ResponseTypeEnumDto.CheckboxList || ResponseType == (int)Field.DTOs.Forms.ResponseTypeEnumDto.Dropdown || ResponseType == (int)Field.DTOs.Forms.ResponseTypeEnumDto.RadioButton;
		#endregion

		#region Constructor
		#endregion

		#region Public Methods
		#region Overriden Methods
		/// <inheritdoc/>
		public override bool Equals(object obj) {
			// Null and objects of other types give false without reaching the typed overload.
			return obj is FormElement formField && Equals(formField);
		}

		/// <inheritdoc/>
		public override int GetHashCode() => (Id?.GetHashCode() ?? 0) * 17 + FormInstanceId.GetHashCode();
		#endregion

		#region IEquatable<FormElement> Public Members
		/// <inheritdoc/>
		public bool Equals(FormElement other) => Id == other.Id && FormInstanceId == other.FormInstanceId;
		#endregion
		#endregion
	}
}
