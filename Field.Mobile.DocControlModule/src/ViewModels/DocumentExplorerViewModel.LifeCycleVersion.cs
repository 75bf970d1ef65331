/*
 * Runs the page lifecycle and sync callbacks for the document explorer view model. Each time the
 * page appears, OnAppearing reads the navigation parameters and runs Initialize. It then merges
 * any folder that was created or edited on the page it returned from into ItemList. Last, it
 * refreshes from the server when online or rebuilds the list from local data when offline.
 * Initialize checks project access, loads the root folder, resolves the starting folder, builds
 * the tree and starts a background sync. The _syncRecords dictionary, keyed by client id and
 * stamped with _syncSession, links online changes made in this session to the snackbars shown when
 * sync callbacks arrive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.BaseClasses;
using Field.Mobile.Common.Diagnostics.Loggers;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.DocControlModule.Services.Interfaces;
using Field.Models;
using Field.Models.Documents;
using Field.Models.Enums;
using Field.Strings;
using Prism.Common;
using Prism.Navigation;
using Unity;
using XF.Material.Forms.UI.Dialogs.Configurations;

namespace Field.Mobile.DocControlModule.ViewModels
{
    public partial class DocumentExplorerViewModel
        : ItemListBaseViewModel<FolderContentItem, DocCellViewModel, IDocControlNavigationService>, IPageLifeCycleAware
    {
        #region IPageLifeCycleAware Implementation

        /// <summary>
        /// Because this is async void, callers cannot await it. Exceptions thrown inside the try
        /// are logged rather than rethrown.
        /// </summary>
        public async void OnAppearing(INavigationParameters parameters)
        {
            try
            {
                // Set Initial Params
                InitializeNavParams(parameters);

                // Trigger Initialize (once)
                await Initialize(parameters);

                #region OnAppearing Functionality

                // A created folder is merged only when the page is being returned to. On a new
                // navigation, Initialize builds the whole list itself.
                if (!IsNewNavigation(parameters)
                    && parameters.TryGetValue(DocumentNavParams.CreatedFolder, out FolderContentItem createdFolder))
                {
                    // The guard keeps one record per client id, so returning twice with the same
                    // created folder does not try to add the key again.
                    if (!_syncRecords.ContainsKey(createdFolder.ClientId))
                    {
                        // WasOnline is captured now, at creation time. The success handlers
                        // announce a record only if it was made online and its SessionId still
                        // matches _syncSession.
                        _syncRecords.Add(createdFolder.ClientId,
                            new SyncRecord
                            {
                                ClientId = createdFolder.ClientId,
                                SessionId = _syncSession,
                                RecordType = typeof(FolderMetaData),
                                WasOnline = ConnectionService.IsOnline(),
                                SyncType = SyncEventType.Create,
                            });
                    }

                    DocCellViewModel tempDocCellViewModel = CreateItemViewModel(createdFolder);

                    // AddSorted places the new cell at its sorted position rather than appending
                    // it at the end.
                    ItemList.AddSorted(tempDocCellViewModel);

                    tempDocCellViewModel = null;
                }
                else if (parameters.TryGetValue(
                    DocumentNavParams.FolderForEdit, out FolderContentItem editedFolder))
                {
                    // The match is by ClientId rather than server Id. An edited folder whose cell
                    // is not found in ItemList is not added.
                    DocCellViewModel oldCellViewModel =
                        ItemList.FirstOrDefault(folderContentItem => folderContentItem.ClientId == editedFolder.ClientId);

                    if (oldCellViewModel != null)
                    {
                        int index = ItemList.IndexOf(oldCellViewModel);

                        if (index != -1)
                        {
                            // The old cell is removed and a new one is re-added sorted, so a
                            // renamed folder moves to its new position.
                            ItemList.RemoveAt(index);

                            DocCellViewModel tempDocCellViewModel = CreateItemViewModel(editedFolder);

                            ItemList.AddSorted(tempDocCellViewModel);

                            tempDocCellViewModel = null;
                        }
                    }

                    oldCellViewModel = null;
                }

                // The refresh runs after the merge, so the merged cells are in ItemList before it
                // starts.
                if (ConnectionService.IsOnline())
                {
                    await PullToRefresh();
                }
                else
                {
                    await UpdateListAsync("Folder Created/Edited");
                }

                #endregion
            }
            catch (Exception e)
            {
                Logger.Log($"[EXCEPTION] : [DocumentExplorerViewModel].[OnAppearing] : {e.Message}");
            }
        }

        #endregion

        // Setup nav params
        protected virtual async Task Initialize(INavigationParameters parameters)
        {
            // On any exception the catch calls SetFinishedState, so the page leaves its loading
            // state.
            try
            {
                
                // Check to see if the view model has been initialized
                if (!CheckInitialization(parameters))
                {
                    // Returning here skips every step below, including the tree load and the
                    // background sync.
                    return;
                }

                InitializeNavParams(parameters);

                // A new token source is created on each run past the check. Its token cancels the
                // access, root folder and content fetches, but not GetProjectName, which is given
                // default.
                Cts = new CancellationTokenSource();

                Logger.LogMessage("Initialize");

                // Show reload page
                IsFetchingData = true;

                // The reload and fetching flags are raised before the first await, so the UI shows
                // loading while access is checked.
                ShowReload = true;

                // Check project access
                var (hasViewAccess, accessType) =
                    await AuthorizationService.HasProjectAccess(ProjectIdentifier, Cts.Token);

                var (hasAccess, authorizationResult) =
                    await AuthorizationService.HasProjectAccess(ProjectIdentifier, Cts.Token);

                // && binds tighter than ||, so this reads as (no access and Fail) or None. For
                // example, hasAccess true with a None result still leads to the unauthorized exit.
                if (!hasAccess && authorizationResult == AuthorizationResult.Fail
                    || authorizationResult == AuthorizationResult.None)
                {
                    // The unauthorized exit ends loading, shows the unauthorized state and stops
                    // before any folder data is fetched.
                    SetFinishedState();

                    IsUnauthorized = true;
                    ShowReload = false;

                    return;
                }

                // Get Project Info
                ProjectName = await ProjectService
                    .GetProjectName(ProjectIdentifier.ProjectId, default);

                // The root folder can be null. The folder-id check below requires it before
                // comparing ids.
                RootFolderMetaData = await FolderService
                    .GetProjectRootFolderAsync(ProjectIdentifier.ProjectId, Cts.Token);

                await TeamDialogService
                    .AlertNewFeatures(TeamNavigationService);

                #region Folder Management

                // Check for Deep Link
                if (parameters.TryGetValue(NavParams.IsDeepLink, out bool isDeepLink))
                {
                    IsDeepLink = isDeepLink;


                    // Folder Id included
                    if (parameters.TryGetValue(DocumentNavParams.LastVisitedFolder, out long folderId))
                    {
                        DeepLinkFolderId = folderId;
                    }

                    // The selected item is set from the deep-link state even when no folder id
                    // came with the link.
                    SetSelectedItem();
                }

                // Check for Folder Id nav param
                if (parameters.ContainsKey(DocumentNavParams.LastVisitedFolder) && parameters.GetParameter<long>(DocumentNavParams.LastVisitedFolder) != 0
                    && RootFolderMetaData != null
                    && parameters.GetParameter<long>(DocumentNavParams.LastVisitedFolder) != RootFolderMetaData.Id)
                {
                    // This branch runs only for a nonzero folder id that differs from the root id.
                    // A LastVisitedFolder equal to the root id falls through to the title branch.
                    _currentFolderId = parameters.GetParameter<long>(DocumentNavParams.LastVisitedFolder);

                    // A deep link looks the item up by folder. Otherwise the lookup passes the
                    // Document object type.
                    if (IsDeepLink)
                    {
                        CurrentNavigationItem = await DocumentControlService
                            .GetContentItemByFolderAsync(_currentFolderId, Cts.Token);
                    }
                    else
                    {
                        CurrentNavigationItem = await DocumentControlService
                            .GetContentItemAsync(_currentFolderId, FolderContentItemObjectType.Document, Cts.Token);
                    }


                    if (CurrentNavigationItem != null)
                    {
                        SetSelectedItem();

                        // Set Initial Folder Name
                        CurrentFolderName = CurrentNavigationItem.Name;

                        // Set Folder Identifiers
                        _currentClientId = CurrentNavigationItem.ClientId;

                        // The id from the parameter is overwritten only when the fetched item
                        // carries a nonzero Id.
                        if (CurrentNavigationItem.Id != 0)
                        {
                            _currentFolderId = CurrentNavigationItem.Id;
                        }

                        SetEffectivePermissions(CurrentNavigationItem);
                    }
                    else if (IsDeepLink)
                    {
                        // A deep link to a folder that cannot be found ends loading without
                        // building the tree.
                        SetFinishedState();

                        return;
                    }
                }
                // Check if offline and has deep link. Close page
                else if (!ConnectionService.IsOnline() && IsDeepLink)
                {
                    // When offline, a deep link without a usable folder id also ends loading here.
                    SetFinishedState();

                    return;
                }
                else
                {
                    // Populate title
                    SetFolderTitle(ModuleNames.Documents ?? Text.Menu.Documents);
                }

                #endregion

                // Populate Items
                await GetTreeAsync();

                // Local List Population
                await UpdateListAsync("[DocumentExplorerViewModel.Initialize] - Initial Local List Population");

                // Start DocExplorer Syncing
                await Task.Run(() => SyncDocumentsExplorer(true, true)).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                Logger.Log($"[EXCEPTION] : [DocumentExplorerViewModel].[Initialize] : {e.Message}");

                // Clearing the loading state here keeps the page from staying on the reload view
                // after a failure.
                SetFinishedState();
            }
        }

        /// <summary>
        /// Nothing happens, not even a resync, when successIds is null or empty. Ids with no record
        /// are skipped, and the rest still trigger the resync.
        /// </summary>
        protected override async Task SyncSuccess(IEnumerable<Guid> successIds)
        {
            // Refresh Views
            if (!successIds.IsNullOrEmpty())
            {
                // Despite the name, this list gathers matching records of any SyncType, not only
                // creates.
                List<Guid> creations = new List<Guid>();
                foreach (Guid id in successIds)
                {
                    if (!_syncRecords.ContainsKey(id))
                    {
                        continue;
                    }

                    SyncRecord record = _syncRecords[id];
                    if (record.WasOnline && record.SessionId == _syncSession)
                    {
                        creations.Add(id);
                    }

                    record = null;
                }

                if (creations.Any())
                {
                    bool isFavoriteModule =
                        AppSettingService.FavoriteNavigationItems.Any();

                    // The message uses only the first matching record's type, lowercased. For
                    // example, Create produces "Successfully create" even if later ids were edits.
                    SyncEventType action = _syncRecords[creations.First()].SyncType;
                    
                    string description = $"Successfully {Enum.GetName(typeof(SyncEventType), action).ToLower()}";

                    // ConfigureAwait(true) resumes on the captured context before the records are
                    // removed.
                    await DialogService.DisplaySnackbar(
                        description,
                        duration: 2750,
                        isFavoriteModule).ConfigureAwait(true);
                    // Announced records are dropped, so a later callback for the same ids shows no
                    // second snackbar.
                    foreach (Guid id in creations)
                    {
                        _syncRecords.Remove(id);
                    }

                    description = null;
                }

                // Refresh Sync
                await Task.Run(() => SyncDocumentsExplorer(true, true)).ConfigureAwait(false);

                // The list is rebuilt after the background sync finishes.
                await UpdateListAsync("Updating").ConfigureAwait(true);
            }
        }
        
        //  Handles folder success updates
        protected virtual async Task UpdateAfterFolderSync(OfflineModelBase folder)
        {
            try
            {
                if (folder != null)
                {
                    // This handles a single synced folder. A Create record yields the snackbar
                    // text "Folder create".
                    Guid clientId = folder.ClientId;
                    if (_syncRecords.ContainsKey(clientId))
                    {
                        SyncRecord record = _syncRecords[clientId];
                        if (record.WasOnline && record.SessionId == _syncSession)
                        {
                            bool isFavoriteModule =
                                AppSettingService.FavoriteNavigationItems.Any();
                            
                            string description = $"Folder {Enum.GetName(typeof(SyncEventType), record.SyncType).ToLower()}";
                            await DialogService.DisplaySnackbar(
                                description,
                                duration: 2750,
                                isFavoriteModule);
                            // The record is removed only after it is announced. Offline or
                            // earlier-session records stay in the dictionary.
                            _syncRecords.Remove(clientId);
                        }
                        record = null;
                    }
                }
                //  Resync after folder success
                await Task.Run(() => SyncDocumentsExplorer(true, true));
                // The resync and list update run even when folder is null.
                await UpdateListAsync("Updating");
            }
            catch (Exception e)
            {
                Logger.Log($"UpdateAfterFolderSync --- {e.Message}");
            }
        }
        
        /// <summary>
        /// Unlike SyncSuccess, an empty but non-null list still triggers the resync and list
        /// update. Only null skips them.
        /// </summary>
        protected override async Task SyncFailure(IEnumerable<Guid> failedIds)
        {
            // Refresh Views
            if (failedIds != null)
            {
                List<Guid> removalList = new List<Guid>();
                foreach (Guid id in failedIds)
                {
                    if (!_syncRecords.ContainsKey(id))
                    {
                        continue;
                    }

                    SyncRecord record = _syncRecords[id];
                    if (record.WasOnline && record.SessionId == _syncSession)
                    {
                        // Matching failed records are collected so they can be dropped without
                        // showing any snackbar.
                        removalList.Add(id);
                    }

                    record = null;
                }

                if (removalList.Any())
                {
                    foreach (Guid id in removalList)
                    {
                        _syncRecords.Remove(id);
                    }
                }
                //  Refresh sync to pick up the new status of failed entities
                await Task.Run(() => SyncDocumentsExplorer(true, true));

                // The list is updated after the resync completes, so failed items appear with
                // their new status.
                await UpdateListAsync("Updating");
            }
        }
    }
}
