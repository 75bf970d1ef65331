/*
 * Wraps one attachment for display in a list cell. The constructor copies the attachment's name,
 * uploader, date, path and thumbnail into view properties and classifies its file type once. When
 * the cell is tapped, images and PDFs open a preview modal and every other type opens an
 * unsupported-attachment modal, both through the navigation service. A CanSelect flag stops a
 * second tap from starting another navigation while one is still awaited.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Models;
using Field.Strings;
using Prism.Commands;

namespace Field.Mobile.Common.ViewModels
{
    public class AttachmentCellViewModel : INotifyPropertyChanged
    {
        private readonly IRuntimePlatformService _runtimePlatformService;
        private readonly ITeamNavigationService _teamNavigationService;
        private readonly ProjectItemIdentifier _itemIdentifier;

        public bool Selected { get; set; } = false;

        public bool CanSelect { get; set; } = true;

        public bool IsPendingSend { get; set; }

        public Attachment Attachment { get; private set; }

        public string UploadedByName { get; private set; }

        /// <summary>
        /// Decides which modal OnAttachmentSelected pushes.
        /// </summary>
        public bool IsPreviewable
        {
            get
            {
                return AttachmentType == AttachmentType.Image ||
                       AttachmentType == AttachmentType.Pdf;
            }
        }

        public DateTimeOffset UploadedDateTime { get; private set; }

        public string AttachmentName { get; private set; }

        public string FilePath { get; set; }

        public string ThumbnailImageSource { get; set; }

        public double ThumbnailSize { get; set; }

        public AttachmentType AttachmentType { get; }

        public bool CanRemove { get; private set; }

        public event PropertyChangedEventHandler PropertyChanged;

        private DelegateCommand _attachmentSelectedCommand;
        /// <summary>
        /// The command is created on first read and the same instance is returned afterwards.
        /// </summary>
        public System.Windows.Input.ICommand AttachmentSelectedCommand => _attachmentSelectedCommand ?? (_attachmentSelectedCommand = new DelegateCommand(OnAttachmentSelected));

        public AttachmentCellViewModel(Attachment a, ProjectItemIdentifier itemIdentifier, IRuntimePlatformService runtimePlatformService, ITeamNavigationService teamNavigationService, bool canRemove = false)
        {
            Attachment = a;
            // Copied once, while IsUploadDateTimeVisible reads the attachment's own flag each
            // time.
            IsPendingSend = Attachment.IsPendingSend;

            _itemIdentifier = itemIdentifier;

            _runtimePlatformService = runtimePlatformService;
            _teamNavigationService = teamNavigationService;

            // Null when there is no uploader name; otherwise it is the localized prefix, a space,
            // then the name.
            UploadedByName = !string.IsNullOrEmpty(a.AttachedByName) ? IssueLocalization.Uploaded_by + " " + a.AttachedByName : null;
            UploadedDateTime = a.CreatedDateTime;
            FilePath = a.FilePath;
            // A blank-page URI stands in when the attachment has no thumbnail URL.
            ThumbnailImageSource = a.ThumbnailUrl ?? "about:blank";
            ThumbnailSize = 50;
            // For example, "plan.pdf" becomes "plan".
            AttachmentName = Path.GetFileNameWithoutExtension(a.FileName);
            // Must come after the platform service is assigned, because image detection reads its
            // supported extensions.
            AttachmentType = SetAttachmentType(a.FileType);
            CanRemove = canRemove;
        }

        /// <summary>
        /// Hidden while the attachment is pending send, or when the date is the default value with
        /// zero ticks.
        /// </summary>
        public bool IsUploadDateTimeVisible => !Attachment.IsPendingSend
                                               && UploadedDateTime.Ticks > 0;

        /// <summary>
        /// Matches case-insensitively by upper-casing, and expects the type without a leading dot,
        /// so "docx" gives Word but ".pdf" falls to Other. Null or empty input also gives Other.
        /// </summary>
        private AttachmentType SetAttachmentType(string fileType)
        {
            var attachmentType = AttachmentType.Other;

            if (string.IsNullOrEmpty(fileType)) return attachmentType;

            var upperFileType = fileType.ToUpper();

            if (upperFileType.Equals("PDF"))
            {
                attachmentType = AttachmentType.Pdf;
            }
            else if (upperFileType.Equals("DOC") || upperFileType.Equals("DOCX"))
            {
                attachmentType = AttachmentType.Word;
            }
            else if (upperFileType.Equals("XLS") || upperFileType.Equals("XLSX"))
            {
                attachmentType = AttachmentType.Excel;
            }
            else if (IsImageFile(upperFileType))
            {
                attachmentType = AttachmentType.Image;
            }

            return attachmentType;
        }

        private bool IsImageFile(string fileType)
        {
            // Upper-cases again so the lookup matches the platform list however the caller cased
            // the input.
            var upperFileType = fileType.ToUpper();

            return _runtimePlatformService.SupportedImageExtensions.Contains(upperFileType);
        }

        private async void OnAttachmentSelected()
        {
            // Ignores taps while a modal push is still being awaited.
            if(!CanSelect) return;

            CanSelect = false;

            if (IsPreviewable)
            {
                await _teamNavigationService.PushAttachmentPreviewModal(_itemIdentifier.ProjectIdentifier,
                                                                        Attachment,
                                                                        null,
                                                                        null);
            }
            else
            {
                await _teamNavigationService.PushUnsupportedAttachmentModal(_itemIdentifier.ProjectIdentifier, Attachment);
            }

            // Runs only after the awaited push completes; if the push throws, CanSelect stays
            // false.
            CanSelect = true;
        }
    }
}
