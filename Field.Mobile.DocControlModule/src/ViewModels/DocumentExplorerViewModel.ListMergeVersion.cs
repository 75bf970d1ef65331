/*
 * Keeps the document explorer's visible list in step with the current folder, reports failed syncs
 * and moves between folders and files. UpdateListAsync builds a cell for each item in
 * CurrentFolderContent off the UI thread, then merges them into ItemList on the main thread by
 * removing, adding or updating cells. Opening a folder in NavigateToDetailAsync changes the
 * current folder, fetches its child metadata when online, rebuilds the list and starts a
 * background sync through SyncDocumentsExplorer. The _isUpdating flag is shared between the caller
 * and the main-thread merge so that only one merge runs at a time.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.DocControlModule.Services.Interfaces;
using Field.Models;
using Field.Models.Enums;
using Xamarin.Forms;

namespace Field.Mobile.DocControlModule.ViewModels
{
    public partial class DocumentExplorerViewModel
        : 
        ItemListBaseViewModel
        <
            FolderContentItem, 
            DocCellViewModel,
            IDocControlNavigationService
        >,
        IPageLifeCycleAware
    {
        /// <summary>
        /// Reports only ids that have a sync record marked WasOnline from the current _syncSession,
        /// then drops those records so they are not reported twice. For example, with failed ids A,
        /// B and C, where A has no record, B is from this session and C is from an older one, the
        /// snackbar reads "1 items failed to sync", B is removed and C stays.
        /// </summary>
        async Task SyncSetChanged(IEnumerable<Guid> failedIds)
        {
            if (!failedIds.IsNullOrEmpty())
            {
                var failedSyncIds = new List<Guid>();

                foreach (Guid id in failedIds)
                {
                    if (!_syncRecords.ContainsKey(id))
                    {
                        continue;
                    }

                    var syncRecord = _syncRecords[id];

                    if (syncRecord.WasOnline && syncRecord.SessionId == _syncSession)
                    {
                        failedSyncIds.Add(id);
                    }
                }

                if (failedSyncIds.Any())
                {
                    // The snackbar's "View" action is enabled only when the user has at least one
                    // favorite navigation item.
                    bool showErrorAction = AppSettingService.FavoriteNavigationItems.Any() == true;
                    await DialogService.DisplaySnackbar(
                    $"{failedSyncIds.Count} items failed to sync", "View", showSyncIssues, 2750, showErrorAction, null);
                    foreach (var id in failedSyncIds)
                    {
                        _syncRecords.Remove(id);
                    }
                }
            }
        }

        public async Task UpdateListAsync(string callerMessage, bool willNavigate)
        {
            var folderContentCells = new List<DocCellViewModel>();

            LogTimer timer = Logger.LogTimer($"{nameof(UpdateListAsync)} - {callerMessage}");

            try
            {
                // Calls made while data is still being fetched are dropped rather than queued.
                if (IsFetchingData)
                {
                    return;
                }

                // _isUpdating is set here but cleared inside the main-thread merge, so a call that
                // arrives before the previous merge finishes returns without doing anything.
                if (_isUpdating)
                {
                    return;
                }

                _isUpdating = true;
            
                foreach (var item in CurrentFolderContent)
                {
                    folderContentCells.Add(new DocCellViewModel(item, this));
                }

                // BeginInvokeOnMainThread queues the merge and returns at once, so the outer timer
                // and the returned task finish before the list is actually changed.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    int removedCount = 0;
                    int updatedCount = 0;
                    int addedCount = 0;

                    if (ItemList.Any() && folderContentCells.Any())
                    {
                        // If the first cells have different parents, the new content belongs to
                        // another folder and a cell-by-cell merge is pointless, so the whole list
                        // is swapped in one step.
                        if (!ItemList.First().HasSameParent(folderContentCells.First()))
                        {
                            ItemList.ReplaceRange(folderContentCells);

                            Logger?.Log($"[Document Explorer Merge] - Replaced All");

                            // This return skips the reset at the end, so the flag has to be
                            // cleared here as well.
                            _isUpdating = false;

                            return;
                        }

                        var removedItemTimer = Logger.LogTimer($"[{nameof(UpdateListAsync)}] - [Remove Items]");

                        // Cells are matched with Equals, so a cell stays only if some new cell
                        // counts as equal to it; every other cell is removed.
                        List<DocCellViewModel> removedItems = ItemList
                            .Where(x => !folderContentCells.Any(c => c.Equals(x)))
                            .ToList();

                        removedCount = removedItems?.Count ?? 0;

                        foreach (DocCellViewModel removedVm in removedItems)
                        {
                            ItemList.Remove(removedVm);
                        }

                        removedItemTimer.Dispose();
                        removedItems = null;


                        var updateAddedItemTimer = Logger.LogTimer($"[{nameof(UpdateListAsync)}] - [Add/Update Items]");

                        //Update/Add New Items. 
                        foreach (DocCellViewModel cellViewModel in folderContentCells)
                        {
                            try
                            {
                                // An unmatched cell is inserted with AddSorted to keep the list
                                // ordered. A matched cell is refreshed in place only when
                                // HasImportantChanges reports a difference, so unchanged rows are
                                // left alone.
                                DocCellViewModel cell = ItemList?.FirstOrDefault(x => x.Equals(cellViewModel));

                                //Add a new item if one wasn't found matching key.
                                if (cell == null)
                                {
                                    ItemList.AddSorted(cellViewModel);
                                    addedCount++;
                                }
                                else // Cell already exists - Update cell.
                                {
                                    if (FolderContentItem.HasImportantChanges(cell.GridItem, cellViewModel.GridItem))
                                    {
                                        cell.SetCellViewData(cellViewModel.GridItem);
                                        updatedCount++;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // The catch is per item, so one failing cell is logged and the
                                // loop goes on with the rest.
                                string message = ex.Message;
                                Logger.Log($"[Folder Contents Merge Items] : {message}");
                            }
                        }

                        updateAddedItemTimer.Dispose();
                    }
                    else if(folderContentCells.Any() && !ItemList.Any())
                    {
                        // Filling an empty list is done with one AddRange raising an Add
                        // notification instead of one insert per cell.
                        LogTimer insertTimer = Logger.LogTimer($"[{nameof(UpdateListAsync)}] - [Add To Empty List]");

                        ItemList.AddRange(folderContentCells, NotifyCollectionChangedAction.Add);
                        addedCount += folderContentCells.Count;

                        insertTimer.Dispose();
                    }
                    else
                    {
                        // This branch covers empty new content, whether or not ItemList is empty,
                        // and removes every existing cell.
                        removedCount = ItemList.Count;
                        ItemList.Clear();
                    }
                    
                    Logger?.Log($"[Document Explorer Merge] - [Added ({addedCount})], [Updated ({updatedCount})], [Removed ({removedCount})]");

                    // The flag is cleared before the awaits below, so a new update can start while
                    // the loading state is being reported.
                    _isUpdating = false;

                    await NotifyLoadingStateOfDiskFinished(ItemList);

                    // The finished state is set only when neither a folder-metadata pull nor a
                    // folder-content pull is running.
                    if (!SyncManager.IsSyncingItem<FolderMetaData>() && !SyncManager.IsSyncingItem<FolderContentItem>())
                    {
                        SetFinishedState();
                    }
                });
            }
            catch (Exception exc)
            {
                // This catch only covers building the cells, because the main-thread merge runs
                // after this method has left the try block.
                Logger.Log(exc);
            }

            timer.Dispose();
        }

        public async Task NavigateToDetailAsync(FolderContentItem navItem)
        {
            if (navItem == null && !RuntimePlatformService.ShouldUseMasterDetailPage())
            {
                Logger.Log($"[{nameof(DocumentExplorerViewModel)}.{nameof(NavigateToDetailAsync)}] - Navigation failed - {nameof(navItem)} is null.");
                return;
            }
            try
            {
                UpdateNavParameters(navItem);

                // Only File and Folder are handled, and any other object type passes through the
                // switch without effect.
                DocControlObjectType nodeType = (DocControlObjectType)navItem.ObjectTypeId;

                switch (nodeType)
                {
                    case DocControlObjectType.File:
                        await TeamNavigationService.OpenDocViewer(ProjectIdentifier, navItem, false);

                        break;

                    case DocControlObjectType.Folder:
                        // The current folder is changed before the list update, because
                        // UpdateListAsync and SyncDocumentsExplorer read the current navigation
                        // state.
                        CurrentNavigationItem = navItem;

                        SetEffectivePermissions(CurrentNavigationItem, FolderContentAuthorizationType.CanView);

                        SetSelectedItem(false);
                        
                        ResetLoadingState();

                        if (ConnectionService.IsOnline())
                        {
                            await FolderService.GetChildrenMetaDataAsync(ProjectIdentifier, navItem.Id, Cts.Token);
                        }

                        await UpdateListAsync($"Navigate to Sub Folder - {CurrentFolderName}", willNavigate: false);

                        // SyncDocumentsExplorer is async void, so this await ends when it reaches
                        // its first await, not when the sync completes.
                        await Task.Run(() => SyncDocumentsExplorer(userRequested: true, shouldPush: true, isDeepLink: false));

                        await ClearPropertiesView();

                        break;
                }
            }
            catch (Exception exc)
            {
                // Failures are only written to debug output and are not shown to the user.
                Debug.Write($"[EXCEPTION] [{nameof(DocumentExplorerViewModel)}.{nameof(NavigateToDetailAsync)}] \n- Message: { exc.Message } \n- Source: { exc.Source } \n- StackTrace: { exc.StackTrace }");
            }
        }

        async void IPageLifeCycleAware.PageAppearing()
        {
            PageAppearing();

            // Clearing IsFetchingData after the page appears lets later UpdateListAsync calls
            // through its first guard.
            IsFetchingData = false;
            IsRequestedRefresh = false;
        }

        /// <summary>
        /// A background push is always started. If the root folder metadata is not loaded yet, only
        /// the metadata is pulled; otherwise the children metadata of _currentFolderId is fetched
        /// and a content pull is started for the current folder.
        /// </summary>
        public async void SyncDocumentsExplorer(bool userRequested, bool shouldPush = false, bool isDeepLink = false)
        {
            // Without a project there is nothing to sync, so the method returns before the loading
            // state is marked as started.
            if (ProjectIdentifier.Equals(ProjectIdentifier.Empty))
            {
                Logger.Log($"[{nameof(DocumentExplorerViewModel)}.PULL] - Failed - {nameof(ProjectIdentifier)} empty.");
                return;
            }

            await LoadingState.NetworkStarted();

            SyncManager.StartBackgroundPush(true);

            if (RootFolderMetaData == null)
            {
                // The IsSyncingItem checks stop a second pull of the same type from being started
                // while one is already running.
                if (!SyncManager.IsSyncingItem<FolderMetaData>())
                {
                    SyncManager.StartBackgroundPull<FolderMetaData>(userRequested, ProjectIdentifier, shouldPush);
                }
            }
            else if (!SyncManager.IsSyncingItem<FolderContentItem>())
            {
                var folderIdentifier = new ProjectItemIdentifier(RootFolderMetaData, CurrentNavigationItem);

                await FolderService.GetChildrenMetaDataAsync(ProjectIdentifier, _currentFolderId, Cts.Token);

                SyncManager.StartBackgroundPull<FolderContentItem, ProjectItemIdentifier>(folderIdentifier, userRequested, shouldPush, false);
            }
        }
    }
}
