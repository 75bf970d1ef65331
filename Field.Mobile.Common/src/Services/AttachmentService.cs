/*
 * Manages attachment files on the device and their records in the attachment repository. Picked
 * media becomes new Attachment records with fresh ClientIds, and their bytes are stored through
 * AttachmentCacheService. Temp copies and HTML renderings live in an "AttachmentImages" folder
 * under the platform temp path, named by GetTempAttachmentFileName. Sending stamps attachments
 * with their item's ClientId and upserts them. Deleting marks the stored record and starts a
 * background push. In demo mode a fixed demo image stands in for every attachment file.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Settings;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Plugin.Media.Abstractions;
using Field.Models;
using Prism.Services;
using Unity;
using Xamarin.Essentials;
using XF.Material.Forms.UI.Dialogs;
using DralaRix.Storage;
using DralaRix.Telemetry;
using Prism.Events;
using Attachment = Field.Models.Attachment;
using Field.Mobile.Common.Services.DocumentCache;
using Field.Mobile.Common.ViewModels;
using Field.DTOs;
using Field.Strings;

namespace Field.Mobile.Common.Services
{
    /// <summary>
    /// Outcome of a file download. A new instance has HasError false and a null ErrorMessage.
    /// </summary>
    public class DownloadResult
    {
        public bool HasError { get; set; }
        public string ErrorMessage { get; set; }
    }

    public class AttachmentService : BaseService, IAttachmentService
    {
	    /// <summary>
	    /// Guard that stops a second media picker from opening while CreateAttachments is still
	    /// waiting on the first one.
	    /// </summary>
	    private bool _canCreateAttachment = true;

	    [Dependency]
        public IRestService RestService { get; set; }

        [Dependency]
        public IConnectionService ConnectionService { get; set; }

        [Dependency]
        public IAttachmentRepository AttachmentRepository { get; set; }

        [Dependency]
        public IAppSettingService AppSettingService { get; set; }

        [Dependency]
        public IDemoModeService DemoModeService { get; set; }

        [Dependency]
        public IPageDialogService PageDialogService { get; set; }

        [Dependency]
        public IRuntimePlatformService RuntimePlatformService { get; set; }

        [Dependency]
        public ILogger Logger { get; set; }

        [Dependency]
        public ITempFolderService TempFolderService { get; set; }

        [Dependency]
        public IContactRepository ContactRepository { get; set; }

        [Dependency]
        public IFileSystem FileSystemService { get; set; }

        [Dependency]
        public IEventAggregator EventAggregator { get; set; }

        [Dependency]
        public ISyncManager SyncManager { get; set; }

        [Dependency]
        public IFileChoiceService FileChoiceService { get; set; }

        [Dependency]
        public IAttachmentCacheService AttachmentCacheService { get; set; }

        /// <summary>
        /// Builds the temp-folder file name from the file name without its extension, with spaces
        /// replaced by underscores, followed by AttachmentId and the FileType. Example: "Site
        /// Photo.jpg" with AttachmentId "abc" and FileType "jpg" gives "Site_Photoabc.jpg". In demo
        /// mode every attachment maps to the single demo image name.
        /// </summary>
        private string GetTempAttachmentFileName(Attachment attachment)
        {
            if (AppSettingService.AppInDemoMode)
            {
                return DemoModeService.DemoImageFileName;
            }

            var attachmentName = Path.GetFileNameWithoutExtension(attachment.FileName).Replace(" ", "_");
            var fileName = $"{ attachmentName }{ attachment.AttachmentId }.{ attachment.FileType }";
            return fileName;
        }

        /// <summary>
        /// Opens the "AttachmentImages" folder under the platform temp path, creating it on first
        /// use. OpenIfExists makes repeated calls return the same folder.
        /// </summary>
        private async Task<IFolder> GetAttachmentCacheFolder()
        {
            var platformTempPath = TempFolderService.TempFolderPath;
            var tempFolder = await FileSystemService.GetFolderFromPathAsync(platformTempPath);
            return await tempFolder.CreateFolderAsync("AttachmentImages", CreationCollisionOption.OpenIfExists);
        }

        /// <summary>
        /// Writes the HTML next to the attachment's temp name with ".html" added, for example
        /// "Site_Photoabc.jpg.html". An existing file with that name is reused without being
        /// rewritten. The returned path joins the Windows temp path constant with that file name.
        /// </summary>
        public async Task<string> WriteAttachmentHtmlToTempFile(Attachment attachment, string html)
        {
            var attachmentName = GetTempAttachmentFileName(attachment);
            var htmlFileName = $"{attachmentName}.html";
            var tempHtmlPath = $"{Constants.TemporaryFolderConstants.WindowsTempPath}/{htmlFileName}";

            var tempFolder = await GetAttachmentCacheFolder();

            var htmlFileExists = await tempFolder.CheckExistsAsync(htmlFileName);

            if (htmlFileExists == ExistenceCheckResult.NotFound)
            {
                var htmlFile = await tempFolder.CreateFileAsync(htmlFileName, CreationCollisionOption.ReplaceExisting);
                using (var stream = await htmlFile.OpenAsync(FileAccess.ReadWrite))
                {
                    // The HTML is stored as UTF-8 bytes, and the stream is closed when the using
                    // block ends.
                    byte[] encoding = Encoding.UTF8.GetBytes(html);
                    stream.Write(encoding, 0, encoding.Length);
                }
            }

            return tempHtmlPath;
        }

        /// <summary>
        /// In demo mode this always reports true. Otherwise only an existing file with the temp
        /// name counts, so a folder with that name does not.
        /// </summary>
        public async Task<bool> IsAttachmentCached(Attachment attachment)
        {
            if (AppSettingService.AppInDemoMode)
            {
                return true;
            }

            var temp = await GetAttachmentCacheFolder();
            var attachmentFileName = GetTempAttachmentFileName(attachment);
            var exists = await temp.CheckExistsAsync(attachmentFileName);

            return exists == ExistenceCheckResult.FileExists;
        }

        public async Task<IFile> GetAttachmentTempFile(Attachment attachment)
        {
            // The cache folder is opened before the demo check because the demo image is saved
            // into it.
            var temp = await GetAttachmentCacheFolder();
            if (AppSettingService.AppInDemoMode)
            {
                return await DemoModeService.SaveDemoImageAttachment(temp);
            }

            var attachmentFileName = GetTempAttachmentFileName(attachment);
            return await temp.GetFileAsync(attachmentFileName);
        }

        /// <summary>
        /// Downloads the attachment's file through RestService into the cache folder, replacing any
        /// earlier file with the same name. This name keeps spaces and uses the DTO's Id, for
        /// example "Site Photo42.jpg".
        /// </summary>
        private async Task<DownloadResult> TryWriteToFileFromUrl(ExpandedAttachmentDto attachment)
        {
            var temp = await GetAttachmentCacheFolder();

            var attachmentName = Path.GetFileNameWithoutExtension(attachment.FileName);
            var fileName = $"{attachmentName}{attachment.Id}.{attachment.FileType}";

            var file = await temp.CreateFileAsync(fileName, CreationCollisionOption.ReplaceExisting);
            using (var fileStream = await file.OpenAsync(FileAccess.ReadWrite))
            using (var imageStream = await RestService.GetFile(attachment, ConnectionService))
            {
                imageStream.CopyTo(fileStream);
            }

            return new DownloadResult();
        }

        /// <summary>
        /// Assigns every attachment to the item by setting its ItemClientId, which changes the
        /// Attachment objects held by the view models. It then upserts them in one batch and logs
        /// telemetry. Example: files of 1000 and 2500 bytes log AttachmentCount "2" and
        /// TotalAttachmentSizeInBytes "3500".
        /// </summary>
        public async Task SendAttachmentAsync(List<AttachmentCellViewModel> attachments, Guid itemClientId, CancellationToken token = default(CancellationToken))
        {
            var listAttachments = new List<Attachment>();
            foreach (var attachment in attachments)
            {
                attachment.Attachment.ItemClientId = itemClientId;
                listAttachments.Add(attachment.Attachment);
            }
            await AttachmentRepository.UpsertAttachments(listAttachments, token).ConfigureAwait(false);

            var totatAttachmentSize = listAttachments.Sum(a => a.FileSize);
            var sendLog = new Dictionary<string, string>
            {
                {"ItemClientId", itemClientId.ToString()},
                {"AttachmentCount", listAttachments.Count.ToString()},
                {"TotalAttachmentSizeInBytes", totatAttachmentSize.ToString()}
            };

            Telemetry.TrackEvent("Common", nameof(AttachmentService), "SendAttachmentAsync", sendLog);
        }

        /// <summary>
        /// A call made while another call is still waiting on the picker returns an empty list
        /// straight away. The flag is cleared as soon as the picker returns, before the chosen
        /// files are processed. Files that come back as null, after an out-of-memory alert, are
        /// left out of the result. Sent-attachment copies in the temp folder are removed once all
        /// files are handled.
        /// </summary>
        public async Task<IList<Attachment>> CreateAttachments(int enterpriseId, int projectId, long businessUnitId, AttachmentEntityType entityType, Dictionary<AttachmentEntityType, string> identifiers, string action = null)
        {
            if (!_canCreateAttachment)
                return new List<Attachment>();
            _canCreateAttachment = false;
            var mediaFiles = await FileChoiceService.ChooseMediaFiles(action);
            _canCreateAttachment = true;
            var attachments = new List<Attachment>();
            foreach (var mediaFile in mediaFiles)
            {
                var attachment = await GetAttachmentForMediaFile(enterpriseId, projectId, businessUnitId, entityType, identifiers, mediaFile).ConfigureAwait(false);
                if (attachment != null)
                    attachments.Add(attachment);
            }

            await TempFolderService.RemoveSentAttachmentCopies();
            return attachments;
        }

        /// <summary>
        /// Creates an unsent attachment for one picked file, with a new ClientId and the current
        /// user as creator. Example: the path ".../IMG_01.JPG" gives FileType "JPG" and FileName
        /// "IMG_01.JPG". Exceptions other than OutOfMemoryException are passed on to the caller.
        /// </summary>
        private async Task<Attachment> GetAttachmentForMediaFile(int enterpriseId, int projectId, long businessUnitId, AttachmentEntityType entityType, Dictionary<AttachmentEntityType, string> identifiers, MediaFile mediaFile, CancellationToken token = default(CancellationToken))
        {
            // If an OutOfMemoryException occurs, null is returned after the alert.
            Attachment attachment = null;
            try
            {
                var path = mediaFile.Path;
                attachment = new Attachment
                {
                    ClientId = Guid.NewGuid(),
                    EnterpriseId = enterpriseId,
                    ProjectId = projectId,
                    BusinessUnitId = businessUnitId,
                    FileType = Path.GetExtension(path).Trim('.'),
                    FileName = Path.GetFileName(path),
                    FilePath = path,
                    CreatedDateTime = DateTime.Now,
                    CreatedById = AppSettingService.CurrentUserGlobalUserId,
                    IsPendingSend = true,
                    EntityType = entityType
                };

                // Links the attachment to its owning entities through the identifiers given for
                // each AttachmentEntityType.
                attachment.SetEntityIdentifiers(identifiers);

                // FileSize is taken from the length of the rotated stream, not from the original
                // file, and that same stream is what gets written to the attachment cache under
                // the new ClientId.
                using (var mediaStream = mediaFile.GetStreamWithImageRotatedForExternalStorage())
			    {
				    var attachmentSize = mediaStream.Length;
				    attachment.FileSize = attachmentSize;
				    await AttachmentCacheService.Add(attachment, mediaStream);
			    }

                // AttachedByName stays null if the current user has no stored contact.
                var userName = await ContactRepository.ReadUser(AppSettingService.CurrentUserGlobalUserId, token);
                attachment.AttachedByName = userName?.Name;
            }
            catch (OutOfMemoryException m)
            {
                Logger.Log("Image too large to upload: " + m.Source);
                attachment = null;
                await PageDialogService.DisplayAlertAsync(FieldLocalization.Error_UploadAttachment,
                    FieldLocalization.Error_Upload_Message,
                    FieldLocalization.Ok_AllCaps);
            }

            return attachment;
        }

        /// <summary>
        /// The two-argument overload always asks the user before deleting.
        /// DeleteAttachmentWithoutConfirmation skips the dialog.
        /// </summary>
        public Task<bool> DeleteAttachment(Attachment attachment, ProjectIdentifier projectIdentifier)
        {
            return DeleteAttachment(attachment, projectIdentifier, false);
        }

        public async Task DeleteAttachmentWithoutConfirmation(Attachment attachment, ProjectIdentifier projectIdentifier)
        {
            await DeleteAttachment(attachment, projectIdentifier, true);
        }

        /// <summary>
        /// Returns whether deletion was chosen: false for a null attachment or a cancelled dialog.
        /// It can return true even when no stored record is found and nothing changes. When
        /// skipConfirmation is true, || skips the dialog entirely.
        /// </summary>
        public async Task<bool> DeleteAttachment(Attachment attachment, ProjectIdentifier projectIdentifier, bool skipConfirmation)
        {
            var shouldDelete = false;
            if (attachment != null)
            {
                var token = default(CancellationToken);

                shouldDelete = skipConfirmation || await PageDialogService.DisplayAlertAsync(string.Empty,
                    FieldLocalization.DeleteAttachmentDialogText,
                    FieldLocalization.Delete,
                    FieldLocalization.Cancel).ConfigureAwait(false);

                if (shouldDelete)
                {
                    Attachment readAttachment;
                    // A record with both AttachmentId and Id set is looked up by Id. Otherwise it
                    // is found by its locally generated ClientId.
                    if (!string.IsNullOrWhiteSpace(attachment.AttachmentId) && !string.IsNullOrWhiteSpace(attachment.Id))
                    {
                        readAttachment = await AttachmentRepository.Read(attachment.Id, token).ConfigureAwait(false);
                    }
                    else
                    {
                        readAttachment = await AttachmentRepository.ReadByClientId(attachment.ClientId, token).ConfigureAwait(false);
                    }

                    if (readAttachment != null)
                    {
                        // The stored record is only marked for deletion, not removed. Its
                        // enterprise, business unit and project ids are replaced with the given
                        // project's ids before the upsert, and the background push then sends the
                        // change.
                        readAttachment.MarkForDeletion();
                        readAttachment.EnterpriseId = projectIdentifier.EnterpriseId;
                        readAttachment.BusinessUnitId = projectIdentifier.BusinessUnitId;
                        readAttachment.ProjectId = projectIdentifier.ProjectId;
                        await AttachmentRepository.Upsert(readAttachment, token).ConfigureAwait(false);

                        SyncManager.StartBackgroundPush(true);
                    }
                }
            }

            return shouldDelete;
        }

        /// <summary>
        /// Makes sure the cache folder exists, then works out the path of a picked photo. On UWP
        /// only the file name is passed to MovePickedPhotoToTemp, on iOS the full path is passed,
        /// and on other platforms the original path is returned unchanged.
        /// </summary>
        public async Task<string> GetAttachmentPath(MediaFile pickedPhoto)
        {
            await GetAttachmentCacheFolder();
            var path = pickedPhoto.Path;
            if (RuntimePlatformService.GetCurrentPlatform() == Runtime.UWP)
            {
                path = await TempFolderService.MovePickedPhotoToTemp(Path.GetFileName(path)).ConfigureAwait(false);
            }
            else if (RuntimePlatformService.GetCurrentPlatform() == Runtime.iOS)
            {
                path = await TempFolderService.MovePickedPhotoToTemp(path).ConfigureAwait(false);
            }

            return path;
        }

        /// <summary>
        /// Reads the attachments of one entity. If the caller's token or the service Token cancels
        /// the read, an empty list is returned instead.
        /// </summary>
        public async Task<List<Attachment>> GetEntityAttachments(ProjectItemIdentifier entityIdentifier,
            AttachmentEntityType entityType, CancellationToken token)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    return await AttachmentRepository.ReadAttachments(entityIdentifier, entityType, linkedCts.Token);
                }
                catch (OperationCanceledException)
                {
                    return new List<Attachment>();
                }
            }
        }
    }
}
