using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Field.DTOs;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Mobile.FormModule.Services.Interfaces;
using Field.Mobile.FormModule.ViewModels.Controls;
using Field.Models;
using Field.Strings;
using PropertyChanged;
using DralaRix.Forms.ViewModels.Interfaces;
using Prism.Commands;
using Prism.Services;
using Xamarin.Forms;

namespace Field.Mobile.FormsModule.ViewModels.Controls
{
    /// <inheritdoc />
    [AddINotifyPropertyChangedInterface]
    public class FormElementAttachmentListViewModel : IAttachmentListViewModel
    {
        /// <summary>
        /// Extensions are listed lowercase and without a leading dot, matching the lowercased
        /// result of FileTypeFromFileName.
        /// </summary>
        private readonly List<string> SupportedFileTypes = new List<string>
        {
            "pdf",
            "jpg",
            "jpeg",
            "gif",
            "tif",
            "tiff",
            "png",
            "bmp",
            "doc",
            "docx",
            "xls",
            "xlsx",
            "ppt",
            "pps",
            "pptx",
            "ppsx",
            "sldx",
            "msg",
            "dwg",
            "wld",
            "csv",
            "rpt",
            "rtf",
            "mp4",
            "mov"
        };

        private readonly IAttachmentService _attachmentService;
        private readonly IFormElementAttachmentService _formElementAttachmentService;
        private readonly IStateRestoreService _stateRestoreService;
        private readonly ISyncManager _syncManager;
        private readonly IPageDialogService _pageDialogService;
        private readonly IRuntimePlatformService _runtimePlatformService;
        private readonly ITeamNavigationService _teamNavigationService;

        private ProjectIdentifier _projectIdentifier;
        private AttachmentEntityType _targetEntityType;

        /// <summary>
        /// Gets or sets a value as to whether or not adding attachments is allowed.
        /// </summary>
        public bool CanAdd { get; set; } = true;

        /// <summary>
        /// Gets or sets a value indicating whether or not the view should display the add dropdown button.
        /// </summary>
        public bool IsAddActionVisible { get; set; } = true;

        /// <inheritdoc />
        public ObservableCollection<IAttachmentCellViewModel> Attachments { get; set; }

        /// <summary>
        /// The icon to display on the Add Button
        /// </summary>
        public string AddIcon { get; set; } = SVGResourcePaths.Attachment;

        /// <summary>
        /// The text to display on the Add Button
        /// </summary>
        public string AddText { get; set; } = FieldLocalization.AddAttachment;

        /// <summary>
        /// Gets or sets a value indicating whether or not the attachment icon is visible on the right
        /// </summary>
        public bool IsAttachmentIconVisible { get; set; } = false;

        /// <summary>
        /// Gets or sets a value indicating whether or not the attachment list needs something attached before continuing
        /// </summary>
        public bool IsActionRequired { get; set; } = false;

        /// <summary>
        /// Gets the Command to Add a Image File by choosing from the camera
        /// </summary>
        public ICommand AddFromCameraCommand { get; }

        /// <summary>
        /// Gets the Command to Add a Image File by choosing from the gallery
        /// </summary>
        public ICommand AddFromGalleryCommand { get; }

        /// <summary>
        /// Gets the Command to Add a File from the device
        /// </summary>
        public ICommand AddFileCommand { get; }

        /// <summary>
        /// Gets the Command to Remove a attachment from the list
        /// </summary>
        public ICommand RemoveCommand { get; }

        /// <summary>
        /// The id for the form element
        /// </summary>
        public string FormElementId { get; set; }

        /// <summary>
        /// The id of the form the element relates to
        /// </summary>
        public Guid FormInstanceId { get; set; }

        /// <summary>
        /// The current project identifier
        /// </summary>
        public ProjectIdentifier CurrentProject { get; set; }

        /// <inheritdoc />
        public FormElementAttachmentListViewModel(IAttachmentService attachmentService,
            IFormElementAttachmentService formElementAttachmentService,
            IStateRestoreService stateRestoreService, ISyncManager syncManager, IPageDialogService pageDialogService, IRuntimePlatformService runtimePlatformService, ITeamNavigationService teamNavigationService, string formElementId, Guid formInstanceId, ProjectIdentifier currentProject)
        {
            _attachmentService = attachmentService;
            _formElementAttachmentService = formElementAttachmentService;
            _stateRestoreService = stateRestoreService;
            _syncManager = syncManager;
            _pageDialogService = pageDialogService;
            _runtimePlatformService = runtimePlatformService;
            _teamNavigationService = teamNavigationService;
            FormElementId = formElementId;
            FormInstanceId = formInstanceId;
            CurrentProject = currentProject;

            Attachments = new ObservableCollection<IAttachmentCellViewModel>();

            // The three add commands differ only in the option text handed to CreateAttachments as
            // typeToAdd. Changing a string changes what the service is asked for.
            AddFileCommand = new DelegateCommand(async () => await Add("Select a File"));
            AddFromGalleryCommand = new DelegateCommand(async () => await Add("Choose Photo from Gallery"));
            AddFromCameraCommand = new DelegateCommand(async () => await Add("Take a Photo"));
            // The command parameter must be a FormAttachmentCellViewModel, the cell type Add puts
            // into Attachments.
            RemoveCommand = new DelegateCommand<FormAttachmentCellViewModel>(async (vm) => await Remove(vm).ConfigureAwait(false));
        }

        /// <summary>
        /// Adds an attachment and sends the file to the server
        /// </summary>
        /// <param name="typeToAdd">The Type of file to be added</param>
        /// <returns></returns>
        public async Task Add(string typeToAdd)
        {
            // A null result from the service is treated as an empty list, so the block below is
            // skipped and nothing changes.
            var attachments = await _attachmentService.CreateAttachments(CurrentProject.EnterpriseId,
                CurrentProject.ProjectId, CurrentProject.BusinessUnitId, AttachmentEntityType.Forms,
                null, typeToAdd) ?? new List<Attachment>();

            if (attachments.Any())
            {
                var firstAttachment = attachments.First();
                var firstAttachmentFileType = FormElementAttachmentHelper.FileTypeFromFileName(firstAttachment.FileName);
                // Only the first attachment's file type is checked. If it is not in the list, the
                // whole batch is dropped and nothing is added, sent or synced. The type is
                // lowercased first, so "PDF" matches "pdf".
                if (!SupportedFileTypes.Contains(firstAttachmentFileType.ToLower()))
                {
                    // The alert is scheduled on the main thread and not awaited, so Add returns
                    // before the user dismisses it.
                    Device.BeginInvokeOnMainThread(
                        async () => await _pageDialogService.DisplayAlertAsync(FieldLocalization.Error,
                            string.Format(FormLocalization.InvalidFileType, firstAttachmentFileType),
                            FieldLocalization.OK));
                    return;
                }

                foreach (var attachment in attachments)
                {
                    // Each attachment takes its project, enterprise and business unit ids from
                    // CurrentProject before it is wrapped in a cell.
                    var projectItemIdentifier = new ProjectItemIdentifier {ProjectIdentifier = CurrentProject};
                    attachment.ProjectId = CurrentProject.ProjectId;
                    attachment.EnterpriseId = CurrentProject.EnterpriseId;
                    attachment.BusinessUnitId = CurrentProject.BusinessUnitId;
                    attachment.AttachedByName = null;

                    Attachments.Add(new FormAttachmentCellViewModel(attachment, projectItemIdentifier, _runtimePlatformService, _teamNavigationService));
                }

                // This sends every cell in the collection whose attachment is still pending send,
                // not just the ones added in this call. Earlier attachments that are still pending
                // go out again with this batch.
                var attachmentsInCollection = Attachments.Where(x => x.Attachment.IsPendingSend).ToList();
                await _formElementAttachmentService.SendAttachmentsAsync(attachmentsInCollection, FormElementId, FormInstanceId);

                // The background push starts only after the send has completed, so the sent
                // attachments are included in the push.
                _syncManager.StartBackgroundPush();
            }
        }

        /// <summary>
        /// Removes a FormAttachmentCellViewModel from the Attachments collection.
        /// If the attachment wasn't sent from the current FormElement it will be removed from the collection and flagged as deleted in the local database
        /// </summary>
        /// <param name="cellToRemove">The FormAttachmentCellViewModel object</param>
        /// <returns></returns>
        public async Task Remove(FormAttachmentCellViewModel cellToRemove)
        {
            var elementAttachment =
                await _formElementAttachmentService.GetAttachmentByClientId(cellToRemove.Attachment.ClientId, CancellationToken.None).ConfigureAwait(false);

            // The attachment is looked up by client id first, and found means it is deleted
            // outright. Only when that misses is it looked up by storage id under this
            // FormElementId and marked for delete instead.
            if (elementAttachment != null)
            {
                // This attachment was created in the current FormElement. We can delete it.
                await _formElementAttachmentService.DeleteAttachment(elementAttachment).ConfigureAwait(false);
            }
            else
            {
                // The attachment was not created in the current FormElement, we will remove it from the attachments collection and mark it for deletion.
                elementAttachment = await _formElementAttachmentService
                    .GetAttachmentByStorageId(FormElementId, cellToRemove.Attachment.ClientId).ConfigureAwait(false);
                if (elementAttachment != null)
                    await _formElementAttachmentService.MarkForDelete(elementAttachment).ConfigureAwait(false);
            }

            // The awaits above use ConfigureAwait(false) and may resume off the UI thread. The
            // bound ObservableCollection is therefore changed on the main thread. The cell leaves
            // the list even when neither lookup found a stored attachment.
            Device.BeginInvokeOnMainThread(() => Attachments.Remove(cellToRemove));
        }
    }
}
