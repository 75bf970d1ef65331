/*
 * Defines what every form question view model shares: its response type, question text and
 * settings, an untyped Value with a ValueDto counterpart, validation checks, and its attachment
 * and comment list view models. Extending INotifyPropertyChanged lets bound views observe these
 * properties.
 */
using Field.DTOs.Forms;
using System;
using System.ComponentModel;

namespace DralaRix.Forms.ViewModels.Interfaces
{
    public interface IFormQuestion : INotifyPropertyChanged
    {
        ResponseTypeEnumDto Type { get; }
        bool IsRequired { get; set; }
        bool AttachmentsEnabled { get; set; }
        bool AttachmentsRequired { get; set; }
        bool CanEdit { get; set; }
        string Question { get; set; }
        string QuestionHelpText { get; set; }
        /// <summary>
        /// Typed as object, so each implementer decides which value types it accepts; ValueIsEqual
        /// likewise compares against any object.
        /// </summary>
        object Value { get; set; }
        string Id { get; set; }
        int MaxLength { get; set; }
        string ValidationRegex { get; set; }
        bool ShowComments { get; set; }
        bool AllowAttachments { get; set; }
        bool RequireAttachments { get; set; }
        bool ResponseRequired { get; set; }
        bool AdminOnly { get; set; }
        Guid? LookupListId { get; set; }
        string DefaultProperty { get; set; }

        object ValueDto { get; }
        bool HasRequiredFields();
        bool HasValue();
        bool IsValidValue();
        bool ValueIsEqual(object other);
        IAttachmentListViewModel AttachmentListViewModel { get; set; }
        ICommentListViewModel CommentListViewModel { get; set; }
    }
}
