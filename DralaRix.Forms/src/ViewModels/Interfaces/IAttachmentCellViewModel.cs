/*
 * Describes the view model behind one attachment cell, which wraps an IAttachment and exposes
 * display values, selection state, thumbnail settings and a selection command.
 */
using DralaRix.Forms.Enums;
using DralaRix.Forms.Models.Interfaces;
using System;
using System.Windows.Input;

namespace DralaRix.Forms.ViewModels.Interfaces
{
    public interface IAttachmentCellViewModel
    {
        bool Selected { get; set; }
        bool CanSelect { get; set; }
        /// <summary>
        /// Read-only through this interface, so callers cannot swap the wrapped attachment through
        /// it.
        /// </summary>
        IAttachment Attachment { get; }
        string UploadedByName { get; }
        bool IsPreviewable { get; }
        DateTimeOffset UploadedDateTime { get; }
        string AttachmentName { get; }
        string FilePath { get; set; }
        string ThumbnailImageSource { get; set; }
        double ThumbnailSize { get; set; }
        AttachmentType AttachmentType { get; }
        bool CanRemove { get; }
        ICommand AttachmentSelectedCommand { get; }
        bool IsUploadDateTimeVisible { get; }
    }
}
