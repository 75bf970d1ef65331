/*
 * Holds one form question's state for data binding: its text, response type, rules for required
 * answers and attachments, and optional attachment and comment lists. HasRequiredFields joins the
 * answer check from HasValue with the attachment check. The virtual members let a derived type
 * supply its own value handling. In this base type, any non-null Value counts as answered and
 * every value is valid.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using PropertyChanged;
using Field.DTOs.Forms;
using Xamarin.Forms;
using DralaRix.Forms.ViewModels.Interfaces;

namespace DralaRix.Forms.ViewModels.Questions
{
    public class FormQuestion : IFormQuestion, INotifyPropertyChanged
    {
        public string Id { get; set; }

        public bool IsRequired { get; set; }
        public bool AttachmentsEnabled { get; set; }
        public bool AttachmentsRequired { get; set; }
        public string Question { get; set; }
        public string QuestionHelpText { get; set; }

        public virtual object Value { get; set; }

        /// <summary>
        /// With no setter and no initializer, this stays null here unless a derived type overrides
        /// it.
        /// </summary>
        public virtual object ValueDto { get; }

        public virtual ResponseTypeEnumDto Type { get; set; }
        /// <summary>
        /// True only for the CheckboxList response type.
        /// </summary>
        public bool IsMultiSelectQuestion => Type == ResponseTypeEnumDto.CheckboxList;
        public int MaxLength { get; set; }
        public string ValidationRegex { get; set; }

        public IAttachmentListViewModel AttachmentListViewModel { get; set; } = null;
        public ICommentListViewModel CommentListViewModel { get; set; } = null;

        public bool ShowComments { get; set; }
        public bool AllowAttachments { get; set; }
        public bool RequireAttachments { get; set; }
        public bool ResponseRequired { get; set; }
        public bool CanEdit { get; set; }
        public bool AdminOnly { get; set; }
        public Guid? LookupListId { get; set; }
        public string DefaultProperty { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// With no argument, the calling property's name is sent.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public bool HasRequiredFields()
        {
            var isValid = true;
            // When no answer is required, the result stays true even if Value is null.
            if (IsRequired) isValid = HasValue();
            // A null view model or a null or empty Attachments fails. Because of &&, an earlier
            // false from the answer check stays false.
            if (AttachmentsRequired) isValid = isValid && AttachmentListViewModel?.Attachments != null && AttachmentListViewModel.Attachments.Any();

            return isValid;
        }

        public virtual bool IsValidValue()
        {
            return true;
        }

        public virtual bool HasValue()
        {
            // Any non-null object counts, so an empty string is treated as answered.
            return Value != null;
        }

        public virtual bool ValueIsEqual(object other)
        {
            // Both operands are typed object, so object.Equals is used to compare by value: two
            // separately boxed equal numbers compare true.
            return Equals(Value, other);
        }
    }
}
