/*
 * Drives the document explorer page. On first arrival it checks project access, loads the project
 * name and root folder, and resolves a last-visited or deep-linked folder. It then fetches the
 * folder tree when online, fills the list from local data and starts a background sync. On
 * returning from a child page it patches the list with a created or edited folder and refreshes.
 * Sync events are matched against `_syncRecords`, keyed by client id and tagged with the sync
 * session and whether the app was online; only matching records from the current session made
 * online produce snackbars, and each is removed once shown. `GetCurrentItems` picks the root or
 * current folder, sets the add button's visibility from that folder's permissions, and returns its
 * contents.
 */
using Field.Mobile.Common.Sync;
using Field.Mobile.DocControlModule.Events;
using Prism.AppModel;
using Prism.Events;
using Prism.Logging;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Field.Models;
using Field.Mobile.DocControlModule.Services.Interfaces;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.ViewModels;
using Xamarin.Forms;
using Field.Mobile.Common.Extensions;
using Common.Events;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Models;
using Xamarin.Forms.Internals;
using XF.Material.Forms.UI.Dialogs.Configurations;
using Field.Models.Documents;
using Field.Models.Enums;
using Field.Models.Interfaces;
using Field.Mobile.Common.Enums;
using Field.Mobile.DocControlModule.Services;

namespace Field.Mobile.DocControlModule.ViewModels
{
    public partial class DocumentExplorerViewModel : ItemListBaseViewModel<FolderContentItem, DocCellViewModel, IDocControlNavigationService>, IPageLifeCycleAware
    {
        #region Init

        #region Navigation

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            try
            {
                // Separates first arrival from a return to an existing page; the else branch only
                // handles a created or edited folder passed back by a child page.
                if (IsNewNavigation(parameters))
                {
                    // we have Navigated to the page for the first time

                    // initialize loading state
                    IsFetchingData = true;
                    ShowReload = true;

                    var canAccessProject = await AuthorizationService
                        .HasProjectAccess(ProjectIdentifier, Cts.Token);

                    // Both parts of the result decide whether to stop: (false, Forbidden) stops,
                    // (true, Forbidden) continues, and Unauthorized stops whatever the flag says.
                    var (hasAccess,authResult) = await AuthorizationService
                        .HasProjectAccess(ProjectIdentifier, Cts.Token);

                    if ((!hasAccess && authResult == AuthorizationResult.Forbidden) ||
                        authResult == AuthorizationResult.Unauthorized)
                    {
                        // Loading indicators are cleared first; the page then shows the
                        // unauthorized state with the reload option hidden.
                        SetFinishedState();
                        IsUnauthorized = true;
                        ShowReload = false;
                        return;
                    }

                    // The root folder must be loaded before the last-visited check below, which
                    // compares the parameter against `RootFolderMetaData.Id`.
                    ProjectName = await ProjectService.GetProjectName(ProjectIdentifier.ProjectId);

                    // get project's root folder
                    RootFolderMetaData = await FolderService.GetProjectRootFolderAsync(ProjectIdentifier.ProjectId, Cts.Token);

                    await TeamDialogService.AlertNewFeatures(TeamNavigationService);

                    // The deep-link folder id is kept in `DeepLinkFolderId`, so a later
                    // `PullToRefresh` reloads that folder instead of running a general sync.
                    if (parameters.TryGetValue(NavParams.IsDeepLink, out bool isDeepLink))
                    {
                        IsDeepLink = isDeepLink;
                        if (parameters.TryGetValue(DocumentNavParams.LastVisitedFolder, out long folderId))
                        {
                            DeepLinkFolderId = folderId;
                        }

                        SetSelectedItem(false);
                    }

                    // The last-visited folder is used only if it is present, non-zero, not the
                    // root, and the root is known. For example, a value of 0, or one equal to the
                    // root id, falls to the else branch and the explorer opens at the root.
                    if (parameters.ContainsKey(DocumentNavParams.LastVisitedFolder) && parameters.GetParameter<long>(DocumentNavParams.LastVisitedFolder) != 0
                        && RootFolderMetaData != null && parameters.GetParameter<long>(DocumentNavParams.LastVisitedFolder) != RootFolderMetaData.Id)
                    {
                        _currentFolderId = parameters.GetParameter<long>(DocumentNavParams.LastVisitedFolder);
                        // A deep link resolves the id through the folder-based lookup. A normal
                        // return looks up a content item of type Folder with that id.
                        if (this.IsDeepLink)
                        {
                            CurrentNavigationItem = await DocumentControlService.GetContentItemByFolderAsync(_currentFolderId, Cts.Token);
                        }
                        else
                        {
                            CurrentNavigationItem = await DocumentControlService.GetContentItemAsync(_currentFolderId, FolderContentItemObjectType.Folder, Cts.Token);
                        }

                        if (CurrentNavigationItem != null)
                        {
                            SetSelectedItem(false);
                            CurrentFolderName = CurrentNavigationItem.Name;
                            _currentClientId = CurrentNavigationItem.ClientId;                                                           
                            // Keeps the id taken from the parameter when the resolved item has no
                            // server id, so `_currentFolderId` is never replaced with 0.
                            if (CurrentNavigationItem.Id != 0)
                            {
                                _currentFolderId = CurrentNavigationItem.Id;
                            }
                            // check authorization
                            this.SetEffectivePermissions(CurrentNavigationItem, FolderContentAuthorizationType.CanCreateDocument);

                        }
                        else
                        {
                            // A deep link to a folder that cannot be resolved stops here, before
                            // the tree and list load. Otherwise loading continues with
                            // `CurrentNavigationItem` null, which `GetCurrentItems` treats as the
                            // root.
                            if (this.IsDeepLink)
                            {
                                SetFinishedState();
                                return;
                            }

                        }
                    }
                    else
                    {
                        // An offline deep link that lands on the root stops here; no folder data
                        // is loaded.
                        if (!ConnectionService.IsOnline() && this.IsDeepLink)
                        {
                            SetFinishedState();
                            return;
                        }

                        SetFolderTitle(ModuleNames.Documents ?? "-");
                    }

                    // The order is: server tree (online only), then the list from local data, then
                    // the footer, then a full sync on a thread-pool thread. The sync is awaited so
                    // its exceptions reach the catch below.
                    await GetTreeAsync();

                    await UpdateListAsync("[DocumentExplorerViewModel.Initialize] - Initial Local List Population");

                    PopulateFavoritesList();

                    await Task.Run(() => SyncDocumentsExplorer(true, true, false)).ConfigureAwait(false);
                }
                else
                {
                    // Records a pending ADDED sync tagged with the current session and online
                    // state. When the folder's push-success event arrives, `CheckSnackbarState`
                    // can then show "Folder added".
                    if (parameters.TryGetValue(DocumentNavParams.CreatedFolder, out FolderContentItem createdFolder))
                    {
                        // An existing record for the same client id is kept instead of being added
                        // a second time.
                        if (!_syncRecords.ContainsKey(createdFolder.ClientId))
                        {
                            _syncRecords.Add(createdFolder.ClientId, new SyncRecord
                            {
                                ClientId = createdFolder.ClientId,
                                SessionId = _syncSession,
                                RecordType = typeof(FolderMetaData),
                                WasOnline = ConnectionService.IsOnline(),
                                SyncType = SyncEventType.ADDED
                            });
                        }

                        var newItem = CreateItemViewModel(createdFolder);
                        ItemList.AddSorted(newItem);
                    }
                    else if (parameters.TryGetValue(DocumentNavParams.FolderForEdit, out FolderContentItem editedFolder))
                    {
                        // The edited folder's cell is removed and rebuilt from the edited item,
                        // then reinserted in sorted order, since its new data may change its
                        // position.
                        var itemForEdit = ItemList.FirstOrDefault(x => x.GridItem.ClientId == editedFolder.ClientId);
                        if (itemForEdit != null)
                        {
                            var index = ItemList.IndexOf(itemForEdit);
                            if (index != -1)
                            {
                                ItemList.RemoveAt(index);
                                var newGridItem = CreateItemViewModel(editedFolder);
                                ItemList.AddSorted(newGridItem);
                            }
                        }
                    }

                    // Once the list is patched, it is refreshed from the server when online, or
                    // reloaded from local data when offline.
                    if (ConnectionService.IsOnline())
                    {
                        await PullToRefresh();
                    }
                    else
                    {
                        await UpdateListAsync("Folder Created/Edited");
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure during navigation is logged and the loading state is ended, so the
                // spinner does not stay on.
                Logger.Log($"[EXCEPTION] : [DocumentExplorerViewModel].[Initialize] : {ex.Message}");

                SetFinishedState();
            }
        }

        /// <summary>
        /// Fetches the project's folder tree from the server only when online; offline it does
        /// nothing and the list relies on local data.
        /// </summary>
        private async Task GetTreeAsync()
        {
            if (ConnectionService.IsOnline())
            {
                await FolderService.GetTreeAsync(ProjectIdentifier, Cts.Token);
            }
        }

        #endregion

        #region Events Subscriptions

        /// <summary>
        /// Registers the page's handlers. Those that touch snackbars, dialogs or the footer are
        /// marked to run on the UI thread.
        /// </summary>
        protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            // Subscriptions from Team Bar
            base.AddEventSubscriptions(subscriber);


            // The async lambda keeps the subscription's delegate shape while awaiting the handler.
            subscriber.Subscribe<FolderContentItemsSyncCompleteEvent, DocumentControlSyncKey>(async (combinedKey) => await OnGridItemsSynced(combinedKey));

            subscriber.Subscribe<PostDocumentEvent, ClientIdPostStateChanged>(OnPostDocumentEvent);
            subscriber.Subscribe<PostDocumentVersionEvent, ClientIdPostStateChanged>(OnPostDocumentVersionEvent);

            subscriber.Subscribe<BackgroundSyncChangedEvent, SyncStateChanged>(HandleSyncStateChanged);
            subscriber.Subscribe<QuickNavChangedEvent>(() => QuickNavFooterViewModel.GenerateQuickTabs(ProjectNavigationItem.Documents), ThreadOption.UIThread);

            subscriber.Subscribe<FolderMetaDataPushSuccessfulEvent, FolderMetaData>(async (FolderMetaData folder) => await CheckSnackbarState(folder), ThreadOption.UIThread);

            subscriber.Subscribe<FolderMetaDataSyncNameConflictEvent, FolderMetaData>(async (FolderMetaData folder) => await FolderNameConflict(folder, CancellationToken.None), ThreadOption.UIThread);
            subscriber.Subscribe<FolderContentItemsPushSuccessfulEvent, IEnumerable<Guid>>(async (IEnumerable<Guid> successItemIds) => await ShowSyncSuccessState(successItemIds), ThreadOption.UIThread);
            subscriber.Subscribe<FolderContentItemDeleteSuccessfulEvent, IEnumerable<Guid>>(async (IEnumerable<Guid> successDeleteIds) => await ShowSyncSuccessState(successDeleteIds), ThreadOption.UIThread);
            subscriber.Subscribe<FolderMetaDataSyncFailedEvent, IEnumerable<Guid>>(async (IEnumerable<Guid> failedItemClientIds) => await ShowSyncErrorSnackbar(failedItemClientIds), ThreadOption.UIThread);
            subscriber.Subscribe<FolderContentItemsSyncFailedEvent, IEnumerable<Guid>>(async (IEnumerable<Guid> failedItemClientIds) => await ShowSyncErrorSnackbar(failedItemClientIds), ThreadOption.UIThread);
        }

        /// <summary>
        /// Shows "Folder &lt;type&gt;" only for a record from this session that was created while
        /// online, then removes the record so the message appears once. Whether or not a record
        /// matches, a full sync and list reload follow. A null folder returns before any sync.
        /// </summary>
        private async Task CheckSnackbarState(OfflineModelBase folder)
        {
            // Nonbreaking failure conditions
            if (folder == null)
            {
                return;
            }

            var folderClientId = folder.ClientId;
            if (_syncRecords.ContainsKey(folderClientId))
            {
                var syncRecord = _syncRecords[folderClientId];
                if (syncRecord.WasOnline && syncRecord.SessionId == _syncSession)
                {
                    var isDisplayingQuickNav = AppSettingService.FavoriteNavigationItems.Any();

                    // The enum name is lowercased for the message, so SyncType ADDED reads
                    // "Folder added".
                    await DialogService.DisplaySnackbar($"Folder {Enum.GetName(typeof(SyncEventType), (object)syncRecord.SyncType).ToLower()}", 2750, isDisplayingQuickNav);
                    _syncRecords.Remove(folderClientId);
                }
            }

            await Task.Run(() => SyncDocumentsExplorer(true, true, false));
            await UpdateListAsync("Updating");
        }

        /// <summary>
        /// Filters the ids down to records from this session made online. One snackbar covers all
        /// of them, worded from the first match's `SyncType`: two matching ADDED ids give a single
        /// "Successfully added", and both records are removed. Ids without a record are skipped. A
        /// null or empty input returns without the resync and reload that otherwise follow.
        /// </summary>
        private async Task ShowSyncSuccessState(IEnumerable<Guid> successIds)
        {
            if (successIds.IsNullOrEmpty())
            {
                return;
            }

            var succeededThisSession = new List<Guid>();
            foreach (var id in successIds)
            {
                if (!_syncRecords.ContainsKey(id))
                {
                    continue;
                }

                var syncRecord = _syncRecords[id];
                if (syncRecord.WasOnline && syncRecord.SessionId == _syncSession)
                {
                    succeededThisSession.Add(id);
                }
            }

            if (succeededThisSession.Any())
            {
                var isDisplayingQuickNav = AppSettingService.FavoriteNavigationItems.Any();
                var syncType = _syncRecords[succeededThisSession.First()].SyncType;
                var message = $"Successfully {Enum.GetName(typeof(SyncEventType), (object)syncType).ToLower()}";

                await DialogService.DisplaySnackbar(message, 2750, isDisplayingQuickNav);

                foreach (var id in succeededThisSession)
                {
                    _syncRecords.Remove(id);
                }
            }

            await Task.Run(() => SyncDocumentsExplorer(true, true, false));
            await UpdateListAsync("Updating");
        }

        /// <summary>
        /// Counts the matching records from this session made online, so three matching ids show "3
        /// items failed to sync" with a View action, and removes them. Unlike the success path, no
        /// resync or list reload follows.
        /// </summary>
        public async Task ShowSyncErrorSnackbar(IEnumerable<Guid> failedIds)
        {
            if (failedIds.IsNullOrEmpty())
            {
                return;
            }

            var failedThisSession = new List<Guid>();
            foreach (var id in failedIds)
            {
                if (!_syncRecords.ContainsKey(id))
                {
                    continue;
                }

                var syncRecord = _syncRecords[id];
                if (syncRecord.WasOnline && syncRecord.SessionId == _syncSession)
                {
                    failedThisSession.Add(id);
                }
            }

            if (failedThisSession.Any())
            {
                var isDisplayingQuickNav = AppSettingService.FavoriteNavigationItems.Any();

                await DialogService.DisplaySnackbar($"{failedThisSession.Count} items failed to sync", "View", () =>
                {
                    // The View action opens the syncing-items list by dispatching the navigation
                    // onto the main thread.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await TeamNavigationService.PushCurrentlySyncingList();
                    });
                }, 2750, isDisplayingQuickNav);

                foreach (var id in failedThisSession)
                {
                    _syncRecords.Remove(id);
                }
            }
        }
        /// <summary>
        /// Reacts only to folder and folder-content syncs and only ever turns `IsFetchingData` on;
        /// `SetFinishedState` is what turns it off.
        /// </summary>
        private void HandleSyncStateChanged(SyncStateChanged syncState)
        {
            if (syncState.SyncType == typeof(FolderContentItem) || syncState.SyncType == typeof(FolderMetaData))
            {
                if (syncState.IsBusy)
                {
                    IsFetchingData = true;
                }
            }
        }

        /// <summary>
        /// Generic over the permission enum, so both folder and folder-content rights share one
        /// path. A null model is logged and leaves `IsAddButtonVisible` unchanged.
        /// </summary>
        private void SetEffectivePermissions<T>(IAuthorizationModel<T> authModel, T requiredPermission) where T : Enum
        {
            if (authModel == null)
            {
                Logger?.Log("[ERROR : SetEffectivePermissions] - Failed to set permissions on null authorization model");
                return;
            }

            IsAddButtonVisible = authModel.HasEffectivePermission(requiredPermission);
        }

        /// <summary>
        /// Loads the root folder on demand and returns null if it still cannot be found. Otherwise
        /// it stores the chosen folder's id and client id in `_currentFolderId` and
        /// `_currentClientId`, which other methods read, and loads that folder's contents.
        /// </summary>
        protected override async Task<List<FolderContentItem>> GetCurrentItems(CancellationToken ct)
        {

            if (RootFolderMetaData == null)
            {
                RootFolderMetaData = await FolderService.GetProjectRootFolderAsync(ProjectIdentifier.ProjectId, ct);
            }

            if (RootFolderMetaData == null)
            {
                return null;
            }

            // At the root, the add button needs CanCreateChildren rights; inside a subfolder, CanCreateDocument
            // rights on the folder are enough.
            if (CurrentNavigationItem == null || CurrentNavigationItem.Id == RootFolderMetaData.Id)
            {
                // At the root, or with no current item, the add button requires
                // `CanCreateChildren` on the root folder.
                _currentFolderId = RootFolderMetaData.Id;
                _currentClientId = RootFolderMetaData.ClientId;
                this.SetEffectivePermissions(RootFolderMetaData, FolderAuthorizationType.CanCreateChildren);
            }
            else
            {
                // Inside a subfolder, the add button requires `CanCreateDocument` on the current
                // item.
                _currentFolderId = CurrentNavigationItem.Id;
                _currentClientId = CurrentNavigationItem.ClientId;
                this.SetEffectivePermissions(CurrentNavigationItem, FolderContentAuthorizationType.CanCreateDocument);

            }

            return await DocumentControlService.GetFolderContentsAsync(_currentFolderId, _currentClientId, ct).ConfigureAwait(false);
        }


        #endregion

        #endregion

        #region Navigation 

        private void ResetLoadingState()
        {
            // Replaces the loading-state view model with a fresh instance before a new folder's
            // contents load.
            LoadingState = new ContentLoadingStateViewModel();
        }

        /// <summary>
        /// A document opens the viewer. A folder becomes the current item, its children are fetched
        /// when online, the list reloads from it, and a sync runs. Other object types fall through
        /// the switch with no action.
        /// </summary>
        public async Task NavigateToDetailAsync(FolderContentItem navItem)
        {

            if (navItem == null && !RuntimePlatformService.ShouldUseMasterDetailPage())
            {
                Logger.Log($"[DocumentExplorerViewModel.NavigateToDetailAsync] - Navigation failed - navItem is null.");
                return;
            }

            try
            {
                // Navigation parameters are updated from the item before any branch runs.
                UpdateNavParameters(navItem);


                switch ((DocControlObjectType)navItem.ObjectTypeId)
                {
                    case DocControlObjectType.DOCUMENTS:
                        await TeamNavigationService.OpenDocViewer(ProjectIdentifier, navItem, false);
                        break;
                    case DocControlObjectType.FOLDERS:
                        CurrentNavigationItem = navItem;
                        this.SetEffectivePermissions(CurrentNavigationItem, FolderContentAuthorizationType.CanCreateDocument);

                        SetSelectedItem(false);
                        ResetLoadingState();
                        // Child metadata is fetched only when online; the list update that follows
                        // reads local data either way.
                        if (ConnectionService.IsOnline())
                        {
                            await FolderService.GetChildrenMetaDataAsync(ProjectIdentifier, navItem.Id, Cts.Token);
                        }

                        await UpdateListAsync($"Navigate to Sub Folder - {CurrentFolderName}");

                        await Task.Run(() => SyncDocumentsExplorer(true, true, false));
                        await ClearPropertiesView();

                        break;
                }
            }
            catch (Exception ex)
            {
                // Exceptions here are only written to debug output; no loading state is reset.
                Debug.Write(
                    $"[EXCEPTION] [DocumentExplorerViewModel.NavigateToDetailAsync] \n- Message: {ex.Message} \n- Source: {ex.Source} \n- StackTrace: {ex.StackTrace}");
            }
        }

        /// <summary>
        /// The list's open-details command opens the tapped cell's item as a tap on the cell does.
        /// </summary>
        protected override async Task<FolderContentItem> NavigateToDetailAsync(DocCellViewModel itemDetail)
        {
            await NavigateToDetailAsync(itemDetail?.GridItem);
            return itemDetail?.GridItem;
        }

        /// <summary>
        /// Each cell gets the page's detail, options and retry commands, so taps on a cell route
        /// back to this view model.
        /// </summary>
        protected override DocCellViewModel CreateItemViewModel(FolderContentItem item) =>
                new DocCellViewModel(item, RuntimePlatformService, NavigateToDetailCommand, NavigateToOptionsMenuCommand, RetryDocumentErrorCommand);

        /// <summary>
        /// Cells whose item has a null or zero `DocumentId` never count as equal to an entity, even
        /// when their other fields match.
        /// </summary>
        protected override bool IsEntityEqualToEntityViewModel(DocCellViewModel vmItem, FolderContentItem entity)
        {
            var gridItem = vmItem?.GridItem;

            if (gridItem == null || entity == null)
                return false;

            return !gridItem.DocumentId.IsNullOrZero() && gridItem.Equals(entity);
        }

        /// <summary>
        /// Matches the cell by the document's client id and mirrors the post's error flag onto it.
        /// </summary>
        private void OnPostDocumentEvent(ClientIdPostStateChanged documentChanged)
        {
            var editedVm = ItemList.FirstOrDefault(vm => vm.GridItem.ClientId == documentChanged.ClientId);

            if (editedVm != null)
            {
                editedVm.HasSendError = documentChanged.HasError;
            }
        }

        /// <summary>
        /// Matches the cell by its current version's client id. Besides copying the error flag,
        /// this also clears `IsPendingSend`.
        /// </summary>
        public void OnPostDocumentVersionEvent(ClientIdPostStateChanged documentVersionChanged)
        {
            var editedVm = ItemList.FirstOrDefault(vm =>
                vm.GridItem.CurrentVersionClientId == documentVersionChanged.ClientId);

            if (editedVm != null)
            {
                editedVm.HasSendError = documentVersionChanged.HasError;
                editedVm.IsPendingSend = false;
            }
        }

        /// <summary>
        /// After ending the loading state, waits 500 ms and then, for a deep link, opens
        /// `CurrentNavigationItem`. The flag is cleared afterwards, so the deep link is followed
        /// once.
        /// </summary>
        protected override async void SetFinishedState()
        {
            base.SetFinishedState();
            IsFetchingData = false;
            IsRequestedRefresh = false;
            PopulateFavoritesList();
            await Task.Delay(500);
            if (IsDeepLink)
            {
                await NavigateToDetailAsync(CurrentNavigationItem);
                IsDeepLink = false;
            }

        }

        /// <summary>
        /// Fills the footer's quick links from the user's favourite modules again.
        /// </summary>
        private void PopulateFavoritesList()
        {
            // Quick tabs are regenerated on the main thread because this is also called from
            // initialization code that may not be on it.
            Device.BeginInvokeOnMainThread(() => QuickNavFooterViewModel.GenerateQuickTabs(ProjectNavigationItem.Documents));
        }

        /// <summary>
        /// Offline, it ends loading on the main thread and shows the notification for 3 seconds,
        /// then returns. Online, it hides any visible notification and then either reloads the
        /// deep-linked folder, when `DeepLinkFolderId` is non-zero, or runs a full sync and reloads
        /// the list.
        /// </summary>
        public async Task PullToRefresh()
        {
            if (!ConnectionService.IsOnline())
            {

                await Task.Run(async () =>
                {
                    Device.BeginInvokeOnMainThread(SetFinishedState);

                    Device.BeginInvokeOnMainThread(
                        () =>
                        {
                            IsNotificationVisible = true;
                        });

                    await Task.Delay(3000);

                    Device.BeginInvokeOnMainThread(
                        () =>
                        {
                            IsNotificationVisible = false;
                        });
                });

                return;
            }

            if (IsNotificationVisible)
            {
                IsNotificationVisible = false;
            }

            if (DeepLinkFolderId != 0)
            {
                await GetFolderFromServiceAndSetSelectedItemAsync(DeepLinkFolderId, Cts.Token);
            }

            else
            {
                await Task.Run(() => SyncDocumentsExplorer(true, true, false));
                await UpdateListAsync("Updating");
            }
        }

        /// <summary>
        /// Fetches folder contents online and falls back to local contents when that returns
        /// nothing. The folder itself is fetched from the server when online and otherwise looked
        /// up locally. If a folder is found, it becomes the current item, is selected, and a sync
        /// starts.
        /// </summary>
        private async Task GetFolderFromServiceAndSetSelectedItemAsync(long folderId, CancellationToken cts)
        {
            var folderContents = new List<FolderContentItem>();
            if (ConnectionService.IsOnline())
            {
                folderContents = await DocumentControlService.GetFolderContentItemsFromService(ProjectIdentifier, folderId, cts);
            }

            if (folderContents.IsNullOrEmpty())
            {
                folderContents = await DocumentControlService.GetFolderContentsAsync(folderId, Guid.Empty, cts).ConfigureAwait(false);
            }

            FolderContentItem folder = null;
            if (ConnectionService.IsOnline())
            {
                folder = await DocumentControlService.GetSingleFolderById(ProjectIdentifier, folderId, cts);
            }

            if (folder != null)
            {
                CurrentNavigationItem = folder;
            }
            else
            {
                CurrentNavigationItem = await DocumentControlService.GetFolderContentItem(folderId, Cts.Token).ConfigureAwait(false);
            }

            if (CurrentNavigationItem != null)
            {
                SetSelectedItem(false);
                SyncDocumentsExplorer(true, false, true);
            }
        }

        #endregion
    }
}
