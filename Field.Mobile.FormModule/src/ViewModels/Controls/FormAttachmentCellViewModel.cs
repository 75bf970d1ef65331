/*
 * Turns one Attachment into the values its row binds to and sends a tap to the matching modal. The
 * constructor stores the navigation and platform services and the PDF values, then fills the
 * display values; the file type is mapped to an AttachmentType there, and IsPreviewable reads that
 * type. OnAttachmentSelected uses IsPreviewable to choose between the preview modal and the
 * unsupported-file modal. CanSelect is shared between taps and stays false while a modal is being
 * pushed.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Input;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Models;
using Field.Strings;
using DralaRix.Forms.Enums;
using DralaRix.Forms.Models.Interfaces;
using DralaRix.Forms.ViewModels.Interfaces;
using Prism.Commands;
using PropertyChanged;

namespace Field.Mobile.FormModule.ViewModels.Controls
{
    /// <summary>
    /// One attachment row of a form question. Display values are copied from the attachment once,
    /// in the constructor. The attachment of a PDF question carries the element id and its filled
    /// fields, which the preview gets when the attachment is opened.
    /// </summary>
    [AddINotifyPropertyChangedInterface]
    public class FormAttachmentCellViewModel : IAttachmentCellViewModel
    {
        private readonly IRuntimePlatformService _runtimePlatformService;
        private readonly ITeamNavigationService _teamNavigationService;
        private readonly ProjectItemIdentifier _itemIdentifier;
        private readonly string _formElementId;

        public bool Selected { get; set; }

        public bool CanSelect { get; set; } = true;

        public IAttachment Attachment { get; }

        public string UploadedByName { get; }

        /// <summary>
        /// Only images and PDFs open the preview modal; every other type opens the unsupported-file
        /// modal.
        /// </summary>
        public bool IsPreviewable => AttachmentType == AttachmentType.Image || AttachmentType == AttachmentType.Pdf;

        public DateTimeOffset UploadedDateTime { get; }

        public string AttachmentName { get; }

        public string FilePath { get; set; }

        public string ThumbnailImageSource { get; set; }

        public double ThumbnailSize { get; set; }

        public AttachmentType AttachmentType { get; }

        public bool CanRemove { get; }

        /// <summary>
        /// The fields of a fillable PDF as last filled in the preview.
        /// </summary>
        public string PDFFillableFields { get; set; }

        /// <summary>
        /// The upload time is hidden while the attachment still waits to be sent, or when
        /// CreatedDateTime holds the default value, whose Ticks are 0.
        /// </summary>
        public bool IsUploadDateTimeVisible => !Attachment.IsPendingSend && UploadedDateTime.Ticks > 0;

        private ICommand _attachmentSelectedCommand;
        /// <summary>
        /// Created on first read and reused after that, so every binding gets the same command.
        /// </summary>
        public ICommand AttachmentSelectedCommand => _attachmentSelectedCommand ?? (_attachmentSelectedCommand = new DelegateCommand(OnAttachmentSelected));

        public FormAttachmentCellViewModel(Attachment attachment, ProjectItemIdentifier itemIdentifier, IRuntimePlatformService runtimePlatformService,
            ITeamNavigationService teamNavigationService, bool canRemove = true, string formElementId = null, string pdfFillableFields = null)
        {
            Attachment = attachment;
            _itemIdentifier = itemIdentifier;
            _runtimePlatformService = runtimePlatformService;
            _teamNavigationService = teamNavigationService;
            _formElementId = formElementId;
            PDFFillableFields = pdfFillableFields;

            // With no uploader name the label is null rather than a bare "Uploaded by" prefix.
            UploadedByName = !string.IsNullOrEmpty(attachment.AttachedByName) ? IssueLocalization.Uploaded_by + " " + attachment.AttachedByName : null;
            UploadedDateTime = attachment.CreatedDateTime;
            FilePath = attachment.FilePath;
            // With no thumbnail URL the image source is "about:blank", so it is never null.
            ThumbnailImageSource = attachment.ThumbnailUrl ?? "about:blank";
            ThumbnailSize = 50;
            // The extension is dropped for display; for example "plan.pdf" is shown as "plan".
            AttachmentName = Path.GetFileNameWithoutExtension(attachment.FileName);
            // This call reads _runtimePlatformService for image types, so it has to come after
            // that field is assigned.
            AttachmentType = GetAttachmentType(attachment.FileType);
            CanRemove = canRemove;
        }

        /// <summary>
        /// Matching ignores case; image types come from the platform's list, unknown types give
        /// Other.
        /// </summary>
        private AttachmentType GetAttachmentType(string fileType)
        {
            // Upper-casing lets "pdf", "Pdf" and "PDF" match the same case; a null type stays null
            // and falls into the null case.
            var upperFileType = fileType?.ToUpper();
            switch (upperFileType)
            {
                case null:
                case "":
                    return AttachmentType.Other;
                case "PDF":
                    return AttachmentType.Pdf;
                case "DOC":
                case "DOCX":
                    return AttachmentType.Word;
                case "XLS":
                case "XLSX":
                    return AttachmentType.Excel;
                default:
                    // Any type not named above, e.g. "jpg" upper-cased to "JPG", is looked up in
                    // the platform's list of image extensions.
                    return _runtimePlatformService.SupportedImageExtensions.Contains(upperFileType) ? AttachmentType.Image : AttachmentType.Other;
            }
        }

        private async void OnAttachmentSelected()
        {
            // While a modal is being pushed, CanSelect is false, so a second tap that arrives
            // during the await does nothing.
            if (!CanSelect) return;

            CanSelect = false;

            if (IsPreviewable)
            {
                // The constructor only accepts an Attachment, so casting Attachment back to that
                // type holds.
                await _teamNavigationService.PushAttachmentPreviewModal(_itemIdentifier.ProjectIdentifier, (Attachment)Attachment, _formElementId, PDFFillableFields);
            }
            else
            {
                await _teamNavigationService.PushUnsupportedAttachmentModal(_itemIdentifier.ProjectIdentifier, (Attachment)Attachment);
            }

            // Selection is turned back on only after the push has returned.
            CanSelect = true;
        }
    }
}
