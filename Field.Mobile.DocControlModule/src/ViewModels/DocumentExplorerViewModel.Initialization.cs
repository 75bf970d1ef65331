/*
 * Sets up the document explorer view model when its page opens, and routes UI and service events
 * to the view model's shared operations. Initialize reads the project identifier and stops early
 * if the navigation guard triggers. Otherwise it pulls the project when none is stored locally,
 * starts a background fetch and checks access. An unauthorized result ends loading with no
 * content; an authorized one runs a full explorer sync off the UI thread and then loads the
 * project name. UpdateNavParameters records the current folder or document so later navigation can
 * return to it.
 */
using Field.DTOs;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.DocControlModule.Services.Interfaces;
using Field.Models;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Field.Mobile.Common.Events;
using Field.DTOs.Enums;
using System.IO;
using static Xamarin.Forms.Device;
using Field.Mobile.Common.Services;
using Plugin.Media.Abstractions;
using DocControlObjectType = Field.Models.DocControlObjectType;
using Common.Events;

namespace Field.Mobile.DocControlModule.ViewModels
{
    public partial class DocumentExplorerViewModel : ItemListBaseViewModel<FolderContentItem, DocCellViewModel, IDocControlNavigationService>, IPageLifeCycleAware
    {
        #region relating to HandleFileIteration
        /// <summary>
        /// Appends a number in parenthesis to the end of the filenameWithoutExtension string recursively until we find
        /// one that is unique.
        /// </summary>
        /// <returns>A unique name with a trailing counter that is not duplicate to any of the existing filenames.</returns>
        static string GetUniqueDisambiguatedName(List<string> existingFilenames, string filenameWithoutExtension, 
            string extension, int n = 1)
        {
            // The counter goes between the base name and the extension, so "report" with ".pdf" at
            // n = 1 gives "report (1).pdf".
            var uniqueNameCandidate = $"{filenameWithoutExtension} ({n}){extension}";
            // The lambda defers the call with n + 1 so that a taken candidate leads to trying
            // "report (2).pdf", and so on; each taken name adds one level of recursion.
            return UniqueFilenameOrContinuation(existingFilenames, uniqueNameCandidate, () =>
                GetUniqueDisambiguatedName(existingFilenames, filenameWithoutExtension, extension, n + 1));
        }
        #endregion relating to HandleFileIteration

        async Task ClearPropertiesView()
        {
            // Shows an empty viewer in place of the properties view for the current project and
            // navigation item.
            await TeamNavigationService.PushEmptyPageViewer(ProjectIdentifier, CurrentNavigationItem);
        }

        /// <summary>
        /// Because this is async void, the caller regains control at the first await that does not
        /// finish at once and cannot await the rest of initialization.
        /// </summary>
        public async override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            // Every later step keys on ProjectIdentifier, so it must be set before the guard
            // check.
            ProjectIdentifier = parameters.GetProjectIdentifierFromParams();

            // When the guard reports it triggered, initialization ends here with no fetch,
            // authorization check or sync.
            if (await ListPageNavigationGuard.TriggeredDuringStart(ProjectIdentifier, TeamNavigationService, this, WorkItemEntityType.Document))
            {
                return;
            }

            // offline storage behind this holds onto whatever it has.  updated in the background...
            if (await ProjectService.GetProject(ProjectIdentifier.ProjectId, Cts.Token) == null)
            {
                // The fetching flag is raised only on this path, where no locally stored project
                // was found and a blocking pull is needed.
                IsFetchingData = true;
                await ProjectSyncProcessor.PullItem(ProjectIdentifier, false, Cts.Token);
            }

            // Runs whether or not the pull above happened.
            ProjectService.StartBackgroundFetch(ProjectIdentifier, false);
            
            SetEnterpriseModuleNames(ProjectIdentifier.EnterpriseId);

            var (authorized, code) = await AuthorizationService.HasProjectAccess(ProjectIdentifier, Cts.Token);
            // Access is refused when the result is a non-authorized Forbidden, or when the code is
            // UnknownModule whatever the authorized flag says. Loading is then marked finished
            // with zero content, reload is hidden, and the method returns before any sync.
            if ((!authorized && code == AuthorizationResult.Forbidden)
                || code == AuthorizationResult.UnknownModule)
            {
                await LoadingState.DiskFinishedZeroContent();
                await LoadingState.NetworkFinished();
                IsUnauthorized = true;
                ShowReload = false;
                return;
            }

            // Code in Initialize is the last chance to preempt view rendering without any odd jumps in the UI.
            await Task.Run(() => SyncDocumentsExplorer(true, true, false));
            // The awaits resume on the captured context, so this line runs on the UI thread.
            ProjectName = await ProjectService.GetProjectName(ProjectIdentifier.ProjectId);
        }

        async void proj_ItemSelected(DocCellViewModel dv)
        {
            await RetryErroredDocument(dv);
        }

        async void thumb_RefreshRequested()
        {
            await PullToRefresh();
        }

        async void thumb_OptionsRequested()
        {
            await ShowContextOptions();
        }

        /// <summary>
        /// The refresh, retry, folder-created, folder-deleted and cancellation handlers all sync
        /// with the same flags that Initialize uses.
        /// </summary>
        void dcDocument_RefreshRequested() => SyncDocumentsExplorer(true, true, false);
        void thumb_RetryRequested() => SyncDocumentsExplorer(true, true, false);

        /// <summary>
        /// Forwards sync notifications, with their key, to OnGridItemsSynced.
        /// </summary>
        async void DocumentExplorerViewModel_GridItemsSynced_ContextSensitive(DocumentControlSyncKey obj)
        {
            await OnGridItemsSynced(obj);
        }

        void Handle_SyncProgressChanged_OnProjectChanged()
        {
            // Rebuilds the quick-nav tabs with Documents as the selected tab.
            QuickNavFooterViewModel.GenerateQuickTabs(ProjectNavigationItem.Documents);
        }

        async void cellViewModel_DocumentError(FolderMetaData folder)
        {
            await CheckSnackbarState(folder);
        }

        async void cellViewModel_FolderNameMismatch(FolderMetaData folder)
        {
            await FolderNameConflict(folder);
        }

        async void UploadManager_DocumentsSynced(IEnumerable<Guid> successItemIds)
        {
            await ShowSyncSuccessState(successItemIds);
        }

        async void UploadManager_DocumentsDeletedSynced(IEnumerable<Guid> successDeleteIds)
        {
            await ShowSyncSuccessState(successDeleteIds);
        }

        async void uploadManager_UploadSyncErrorSnackbar(IEnumerable<Guid> failedItemClientIds)
        {
            await ShowSyncErrorSnackbar(failedItemClientIds);
        }

        async void uploadManager_DeleteSyncErrorSnackbar(IEnumerable<Guid> failedItemClientIds)
        {
            await ShowSyncErrorSnackbar(failedItemClientIds);
        }

        void folderService_FolderCreatedSynced() => SyncDocumentsExplorer(true, true, false);
        void uploadManager_FolderDeletedSynced() => SyncDocumentsExplorer(true, true, false);

        void DocumentControlViewModel_SyncProgressChanged_RequestedOnly()
        {
            // Posts the push to the main thread without waiting for it, so this handler can be
            // raised from any thread.
            Device.BeginInvokeOnMainThread(async () =>
            {
                await TeamNavigationService.PushCurrentlySyncingList();
            });
        }

        async void DocumentControlViewModel_SyncProgressChanged_AppearanceFlags()
        {
            // Unlike the RequestedOnly handler, this one awaits the push on the calling context.
            await TeamNavigationService.PushCurrentlySyncingList();
        }

        void Cts_SyncCancelled()
        {
            SyncDocumentsExplorer(true, true, false);
        }

        DocCellViewModel CreateCellViewModel(FolderContentItem x) => CreateItemViewModel(x);

        /// <summary>
        /// Stores navigation parameters for the current page so that back and tab navigation can
        /// restore the last visited item.
        /// </summary>
        public void UpdateNavParameters(FolderContentItem navItem)
        {
            INavigationParameters parameters;

            if (navItem != null)
            {
                parameters = new NavigationParameters
                {
                    { DocumentNavParams.Document, navItem },
                }.AddProjectIdentifierParameters(ProjectIdentifier);

                // Object types other than folders and documents add no last-visited entries.
                switch ((DocControlObjectType)navItem.ObjectTypeId)
                {
                    case DocControlObjectType.FOLDERS:
                        // Up arrow or parent folder required behaviors.  Do not remove.
                        long? parentFolderId = navItem.FolderId != null ? navItem.FolderId : 0;
                        // A folder with a null FolderId records 0 as its last visited folder, so
                        // the entry is never null for folders.
                        parameters.Add(DocumentNavParams.LastVisitedFolder, parentFolderId);
                        break;
                    case DocControlObjectType.DOCUMENTS:
                        // Back button and tab button should retain last visited page.
                        parameters.Add(DocumentNavParams.LastVisitedFolder, navItem.ParentId);
                        parameters.Add(DocumentNavParams.LastVisitedDocument, navItem?.DocumentId);
                        break;
                }

            }
            else
            {
                // With no item, only the project identifier parameters are stored.
                parameters = new NavigationParameters().AddProjectIdentifierParameters(ProjectIdentifier);
            }

            // The built parameters are handed to the navigation service as the current page's
            // parameters.
            TeamNavigationService.UpdateCurrentPageNavParams(parameters);
        }

        #region Handle Events from the UserControl
        /// <summary>
        /// Each button handler, and its accessibility twin, passes the same action label to
        /// UploadFiles, which picks the upload source from that string.
        /// </summary>
        async void btnCamera_Clicked()
        {
            await UploadFiles("Take a Photo");
        }
        async void btnGallery_Clicked()
        {
            await UploadFiles("Choose Photo from Gallery");
        }
        async void btnFile_Clicked()
        {
            await UploadFiles("Select a File");
        }
        async void btnCamera_Clicked_Accessibility()
        {
            await UploadFiles("Take a Photo");
        }
        async void btnGallery_Clicked_Accessibility()
        {
            await UploadFiles("Choose Photo from Gallery");
        }
        async void btnFile_Clicked_Accessibility()
        {
            await UploadFiles("Select a File");
        }
        #endregion
    }
}
