/*
 * Drives the document explorer for one project. Initialize reads the project from the navigation
 * parameters and pulls the project first if it is not stored locally. It then checks project
 * access and starts a background pull of either folder metadata or folder contents. Last, it loads
 * the root folder and the project name. The base list view model calls GetCurrentItems to read the
 * contents of the current folder, using the root folder's id or client id when the current folder
 * lacks one. Upload and folder-creation flags follow the current folder's effective permissions.
 * The services come from Unity property injection after the constructor runs, so the constructor
 * must not use them.
 */
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.DocControlModule.Services.Interfaces;
using Field.Models;
using Field.Models.Enums;
using Prism.Events;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Unity;
using WorkItemEntityType = Field.DTOs.Enums.WorkItemEntityType;

namespace Field.Mobile.DocControlModule.ViewModels
{
    public partial class DocumentExplorerViewModelNew : ItemListBaseViewModel<FolderContentItem, DocCellViewModel, IDocControlNavigationService>,
        IPageLifeCycleAware

    {
        #region Properties

        /// <summary>
        /// Injected by Unity; like the other injected services below, the setter raises
        /// PropertyChanged only when a different instance is assigned.
        /// </summary>
        [Dependency]
        public IDocumentControlService DocumentControlService
        {
            get { return docControlService; }
            set
            {
                if (Equals(docControlService, value))
                    return;

                docControlService = value;
                RaisePropertyChanged(nameof(DocumentControlService));
            }
        }

        [Dependency]
        public IFolderService FolderService
        {
            get { return folderService; }
            set
            {
                if (Equals(folderService, value))
                    return;

                folderService = value;
                RaisePropertyChanged(nameof(FolderService));
            }
        }

        [Dependency]
        public IAuthorizationService AuthorizationService
        {
            get { return authorizationService; }
            set
            {
                if (Equals(authorizationService, value))
                    return;

                authorizationService = value;
                RaisePropertyChanged(nameof(AuthorizationService));
            }
        }

        [Dependency]
        public IProjectService ProjectService
        {
            get { return projectService; }
            set
            {
                if (Equals(projectService, value))
                    return;

                projectService = value;
                RaisePropertyChanged(nameof(ProjectService));
            }
        }

        [Dependency]
        public IProjectSyncProcessor ProjectSyncProcessor
        {
            get { return projectSyncProcessor; }
            set
            {
                if (Equals(projectSyncProcessor, value))
                    return;

                projectSyncProcessor = value;
                RaisePropertyChanged(nameof(ProjectSyncProcessor));
            }
        }

        [Dependency]
        public IListPageNavigationGuard ListPageNavigationGuard
        {
            get { return listPageNavigationGuard; }
            set
            {
                if (Equals(listPageNavigationGuard, value))
                    return;

                listPageNavigationGuard = value;
                RaisePropertyChanged(nameof(ListPageNavigationGuard));
            }
        }

        private IDocumentControlService docControlService;
        private IFolderService folderService;
        private IAuthorizationService authorizationService;
        private IProjectService projectService;
        private IProjectSyncProcessor projectSyncProcessor;
        private IListPageNavigationGuard listPageNavigationGuard;

        /// <summary>
        /// Set to true when the access check in Initialize ends with Retry while unauthorized, or
        /// with Cancel; at that point ShowReload is forced to false.
        /// </summary>
        private bool isUnauthorized = false;
        public bool IsUnauthorized
        {
            get { return isUnauthorized; }
            set
            {
                if (isUnauthorized == value)
                    return;

                isUnauthorized = value;
                RaisePropertyChanged(nameof(IsUnauthorized));
            }
        }

        /// <summary>
        /// Changed only by SetEffectivePermissions, so it stays false until a current folder has
        /// been set.
        /// </summary>
        private bool canUpload = false;
        public bool CanUpload
        {
            get { return canUpload; }
            private set
            {
                if (canUpload == value)
                    return;

                canUpload = value;
                RaisePropertyChanged(nameof(CanUpload));
            }
        }

        private bool canCreateFolder = false;
        public bool CanCreateFolder
        {
            get { return canCreateFolder; }
            private set
            {
                if (canCreateFolder == value)
                    return;

                canCreateFolder = value;
                RaisePropertyChanged(nameof(CanCreateFolder));
            }
        }

        private ProjectIdentifier projectIdentifier;
        public ProjectIdentifier ProjectIdentifier
        {
            get { return projectIdentifier; }
            set
            {
                if (EqualityComparer<ProjectIdentifier>.Default.Equals(projectIdentifier, value))
                    return;

                projectIdentifier = value;
                RaisePropertyChanged(nameof(ProjectIdentifier));
            }
        }

        /// <summary>
        /// Whether this is null decides what SyncDocumentsExplorer pulls: folder metadata while it
        /// is null, folder contents once it is known. It is filled in Initialize, and also lazily
        /// by GetCurrentItems.
        /// </summary>
        private FolderMetaData rootFolder;
        public FolderMetaData RootFolder
        {
            get { return rootFolder; }
            private set
            {
                if (Equals(rootFolder, value))
                    return;

                rootFolder = value;
                RaisePropertyChanged(nameof(RootFolder));
            }
        }

        private FolderMetaData currentFolder;
        public FolderMetaData CurrentFolder
        {
            get { return currentFolder; }
            private set
            {
                if (Equals(currentFolder, value))
                    return;

                currentFolder = value;
                RaisePropertyChanged(nameof(CurrentFolder));
            }
        }

        private IEnumerable<FolderContentItem> folderContents;
        public IEnumerable<FolderContentItem> FolderContents
        {
            get { return folderContents; }
            private set
            {
                if (Equals(FolderContents, value))
                    return;

                folderContents = value;
                RaisePropertyChanged(nameof(FolderContents));
            }
        }

        private FolderContentItem selectedContentItem;
        public FolderContentItem SelectedContentItem
        {
            get { return selectedContentItem; }
            private set
            {
                if (Equals(selectedContentItem, value))
                    return;

                selectedContentItem = value;
                RaisePropertyChanged(nameof(SelectedContentItem));
            }
        }

        private bool showReload = false;
        public bool ShowReload
        {
            get { return showReload; }
            set
            {
                if (showReload == value)
                    return;

                showReload = value;
                RaisePropertyChanged(nameof(ShowReload));
            }
        }
        private string projectName = null;
        public string ProjectName
        {
            get { return projectName; }
            set
            {
                if (string.Equals(projectName, value, StringComparison.Ordinal))
                    return;

                projectName = value;
                RaisePropertyChanged(nameof(ProjectName));
            }
        }
        #endregion

        /// <summary>
        /// Tells the base class that FolderContentItem is the synced content type for this list.
        /// </summary>
        protected override Type SyncingContentType => typeof(FolderContentItem);

        public DocumentExplorerViewModelNew(
            INavigationService navigationService,
            IDocControlNavigationService teamNavigationService,
            IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel,
            Field.Mobile.Common.Services.Interfaces.ILogger logger)
            : base(navigationService, teamNavigationService, eventAggregator,
                  navigationMenuViewModel, logger, trackOpenedEntity: true)
        {
        }

        /// <summary>
        /// This is async void, so callers cannot await it, and only the try/catch below sees its
        /// failures. All setup runs only for a new navigation; on any other navigation only the
        /// base initialization happens.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            try
            {
                if (IsNewNavigation(parameters))
                {
                    ProjectIdentifier = parameters.GetProjectIdentifierFromParams();

                    var isDuringStart = await ListPageNavigationGuard.TriggeredDuringStart(ProjectIdentifier,
                        TeamNavigationService, this, WorkItemEntityType.ProjectFile);

                    // The guard reported that this navigation happened during app start, so the
                    // rest of the setup is skipped.
                    if(isDuringStart)
                        return;

                    var localFetchProject = await ProjectService.GetProject(ProjectIdentifier.ProjectId, Cts.Token);

                    // The project is missing locally, so the fetching flag is raised and the
                    // project is pulled before the later steps read from it.
                    if (localFetchProject == null)
                    {
                        localFetchProject = null;

                        IsFetchingData = true;

                        // Pull down the project if we don't have it locally and wait
                        await ProjectSyncProcessor.PullItem(ProjectIdentifier, cancellationToken: Cts.Token);
                    }

                    // Single background fetch for the project info.
                    ProjectService.StartBackgroundFetch(ProjectIdentifier);

                    SetEnterpriseModuleNames(ProjectIdentifier.EnterpriseId);

                    // Returns both whether access is granted and a result code; the stop decision
                    // below depends on both values.
                    var (isEnterpriseAuthorized, enterpriseAuthResult) = await AuthorizationService.HasProjectAccess(ProjectIdentifier, Cts.Token);

                    // Setup stops for Cancel in any case, and for Retry only when access was
                    // denied. For example, (false, Retry) stops here, while a denied check with
                    // any other result code carries on to the sync.
                    if ((!isEnterpriseAuthorized && enterpriseAuthResult == AuthorizationResult.Retry)
                        || enterpriseAuthResult == AuthorizationResult.Cancel)
                    {
                        // The loading state is told that disk loading ended with no content and
                        // that the network phase ended, so the loading indicator ends on an empty
                        // screen.
                        await LoadingState.DiskFinishedZeroContent();

                        await LoadingState.NetworkFinished();
                        
                        IsUnauthorized = true;
                        ShowReload = false;
                        
                        return;
                    }

                    // SyncDocumentsExplorer returns a Task, so this waits until the pull is started
                    // and its failures reach the catch below. The call passes userRequested and
                    // shouldPush as true.
                    await Task
                        .Run(() => SyncDocumentsExplorer(true, true, false))
                        .ConfigureAwait(false);

                    // Requested after the sync has only been started, so this can still be null.
                    // In that case GetCurrentItems tries again later.
                    RootFolder = await FolderService.GetProjectRootFolderAsync(ProjectIdentifier.ProjectId, Cts.Token);
                    
                    // Because the earlier await also uses ConfigureAwait(false), these steps and
                    // the PropertyChanged raised by the setter may run outside the captured
                    // synchronization context.
                    ProjectName = await ProjectService.GetProjectName(ProjectIdentifier.ProjectId).ConfigureAwait(false);
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged; SetFinishedState then clears the fetching
                // and refresh flags and may report an empty list.
                Logger.Log($"[EXCEPTION] : [DocumentExplorerViewModelNew].[Initialize] : {ex.Message}");

                SetFinishedState();
            }
        }

        /// <summary>
        /// Only starts a background pull through SyncManager and does not wait for it to finish. A
        /// new pull is skipped when one for the same item type is already running, so repeated
        /// calls do not stack up pulls.
        /// </summary>
        private async Task SyncDocumentsExplorer(
            bool userRequested = false,
            bool shouldPush = false,
            bool isDeepLink = false)
        {
            // An empty project identifier returns here, before NetworkStarted, so the loading
            // state is left unchanged.
            if (ProjectIdentifier.Equals(ProjectIdentifier.Empty))
            {
                Logger.Log($"[DocumentExplorerViewModel.PULL] - Failed - ProjectIdentifier empty.");
                return;
            }

            await LoadingState.NetworkStarted();

            if (RootFolder == null)
            {
                if (!SyncManager.IsSyncingItem<FolderMetaData>())
                {
                    SyncManager.StartBackgroundPull<FolderMetaData>(userRequested, ProjectIdentifier, shouldPush);
                }
            }
            else
            {
                if (!SyncManager.IsSyncingItem<FolderContentItem>())
                {
                    // The pull is always aimed at RootFolder, not at CurrentFolder.
                    var itemIdentifier = new ProjectItemIdentifier(RootFolder, null);
                    SyncManager.StartBackgroundPull<FolderContentItem, ProjectItemIdentifier>(itemIdentifier,
                        userRequested, shouldPush);
                }
            }
        }

        /// <summary>
        /// Does nothing for null or for the folder already current (compared with ==).
        /// CurrentFolder and the permissions change before the contents are fetched, so when the
        /// fetch returns null the old FolderContents stay while CurrentFolder already points at the
        /// new folder.
        /// </summary>
        private async Task SetCurrentFolder(FolderMetaData folderMetaData, CancellationToken token)
        {
            if (folderMetaData == null || CurrentFolder == folderMetaData)
            {
                return;
            }

            CurrentFolder = folderMetaData;

            SetEffectivePermissions();

            var contents = await FolderService.GetFolderContentAsync(CurrentFolder.Id, token).ConfigureAwait(false);
            if (contents == null)
            {
                return;
            }
                
            FolderContents = contents;
        }

        /// <summary>
        /// Needs a non-null CurrentFolder; SetCurrentFolder calls it only after its null check.
        /// </summary>
        private void SetEffectivePermissions()
        {
            CanCreateFolder = CurrentFolder.HasEffectivePermission(FolderAuthorizationType.AddFolder);
            CanUpload = CurrentFolder.HasEffectivePermission(FolderAuthorizationType.AddFile);
        }

        /// <summary>
        /// Also async void. When ItemList is null or empty it tells the loading state that there is
        /// zero content and that the network phase finished, so an empty list does not stay in a
        /// loading state.
        /// </summary>
        protected override async void SetFinishedState()
        {
            base.SetFinishedState();

            IsFetchingData = false;
            IsRequestedRefresh = false;

            if (ItemList.IsNullOrEmpty())
            {
                await LoadingState.DiskFinishedZeroContent();
                await LoadingState.NetworkFinished();
            }
        }

        /// <summary>
        /// Returns null in two cases: when no root folder can be loaded, and while no current
        /// folder is set. Otherwise it queries DocumentControlService for the current folder.
        /// </summary>
        protected override async Task<List<FolderContentItem>> GetCurrentItems(CancellationToken ct)
        {
            if (RootFolder == null)
            {
                RootFolder = await FolderService.GetProjectRootFolderAsync(ProjectIdentifier.ProjectId, ct);
                if (RootFolder == null)
                    return null;
            }

            if (CurrentFolder != null)
            {
                // Any missing part falls back to the root folder. For example, a current folder
                // with Id 0 and ClientId g is queried with RootFolder.Id and g. A current folder
                // with Id 7 and ClientId Guid.Empty is queried with 7 and RootFolder.ClientId.
                var id = CurrentFolder.Id == 0 ? RootFolder.Id : CurrentFolder.Id;
                var clientId = CurrentFolder.ClientId == Guid.Empty ? RootFolder.ClientId : CurrentFolder.ClientId;

                return await DocumentControlService.GetFolderContentsAsync(id, clientId, ct).ConfigureAwait(false);
            }

            return null;

        }
    }
}
