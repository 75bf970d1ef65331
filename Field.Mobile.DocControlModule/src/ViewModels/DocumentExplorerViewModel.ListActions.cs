/*
 * Drives a project's document folder browser: it syncs folder metadata and folder contents,
 * rebuilds the cell list from local storage, and handles moving up the folder tree, the create and
 * upload action sheet, per-item option menus, deletion and retry. Content sync needs root folder
 * metadata first. Without it, SyncDocumentsExplorer only pulls that metadata, and
 * OnGridItemsSynced then loads the root and calls back in to pull the current folder's contents.
 * Shared state: CurrentNavigationItem (null means the root folder), RootFolderMetaData, the
 * _currentFolderId and _currentClientId pair set by SetSelectedItem, _syncRecords keyed by client
 * id, and the _isUpdating guard. Uploads, deletes and name conflicts are written through the
 * services first, then shown by UpdateListAsync and handed to the sync manager.
 */
using Common.Events;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.Common.Views.Controls;
using Field.Mobile.DocControlModule.Services.Interfaces;
using Field.Models.Documents;
using Field.Models.Enums;
using Field.Strings;
using Prism.Navigation;
using Prism.Services;
using Plugin.Media.Abstractions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels.Interfaces;
using Field.Mobile.DocControlModule.Extensions;
using Field.Mobile.DocControlModule.Helpers;
using Field.Models;
using Field.Models.Authorization;
using System.IO;
using Field.Mobile.Common.Services;
using Field.Mobile.DocControlModule.Services;
using DralaRix.Logging.Interfaces;
using DralaRix.Telemetry;
using Xamarin.Forms;
using FolderContentAuthorizationType = Field.Models.Enums.FolderContentAuthorizationType;
using FolderContentItemObjectType = Field.Mobile.Common.Enums.FolderContentItemObjectType;
using WorkItemEntityType = Field.DTOs.Enums.WorkItemEntityType;
using Document = Field.Models.Document;

namespace Field.Mobile.DocControlModule.ViewModels
{
    public partial class DocumentExplorerViewModel: 
        ItemListBaseViewModel<
            FolderContentItem, 
            DocCellViewModel,
            IDocControlNavigationService>,
        IPageLifeCycleAware
    {
        #region Methods

        #region Public Methods

        /// <summary>
        /// Being async void, callers cannot await it or see its exceptions. The three flags go
        /// straight to the sync manager's pull calls, and isDeepLink is not read here.
        /// </summary>
        private async void SyncDocumentsExplorer(
            bool userRequested = false, 
            bool shouldPush = false,
            bool isDeepLink = false)
        {
            // An empty project identifier leaves nothing to sync, so the call only logs and stops,
            // without touching the loading state.
            if (ProjectIdentifier.Equals(ProjectIdentifier.Empty))
            {
                Logger.Log("[DocumentExplorerViewModel.PULL] - Failed - ProjectIdentifier empty.");
                return;
            }
            
            await LoadingState.NetworkStarted();

            // A background push is requested on every call that passes the project check,
            // including the pass that only fetches root metadata.
            SyncManager.StartBackgroundPush(true);
            
            // No root metadata yet: pull it and stop. When OnGridItemsSynced gets the
            // FolderMetaData key, it loads the root and calls this method again, and that second
            // pass reaches the content pull below.
            if (RootFolderMetaData == null)
            {
                // The pull starts only if none is already running for folder metadata, so repeated
                // calls do not stack duplicate pulls.
                if (!SyncManager.IsSyncingItem<FolderMetaData>())
                {
                    SyncManager.StartBackgroundPull<FolderMetaData>(
                        userRequested,
                        (object) ProjectIdentifier,
                        shouldPush);
                }
                return;
            }

            // The same duplicate guard applies to content pulls. If a pull is already running,
            // this call only starts the push and sets the network loading state.
            if (!SyncManager.IsSyncingItem<FolderContentItem>())
            {
                // Combines the root folder with the current folder. At the root,
                // CurrentNavigationItem is null.
                var itemIdentifier = new ProjectItemIdentifier(
                    RootFolderMetaData, CurrentNavigationItem);

                // Child metadata for the current folder id is fetched and awaited before the
                // content pull starts. At the root, SetSelectedItem has set that id to 0.
                await FolderService.GetChildrenMetaDataAsync(ProjectIdentifier, _currentFolderId, Cts.Token);

                SyncManager.StartBackgroundPull<FolderContentItem, ProjectItemIdentifier>(
                    itemIdentifier,
                    userRequested,
                    shouldPush,
                    false);
            }
        }

        /// <summary>
        /// Sync completion handler. The FolderMetaData key finishes the first phase (root setup).
        /// The Contents key finishes the second phase (permissions and list refresh).
        /// </summary>
        private async Task OnGridItemsSynced(DocumentControlSyncKey syncKey)
        {
            switch (syncKey)
            {
                case DocumentControlSyncKey.FolderMetaData:
                    // Reloads the root from local storage. If it is still null, the branch does
                    // nothing, and no content pull is started.
                    RootFolderMetaData = await DocumentControlService
                        .GetRootFolderMetaByProjectId(ProjectIdentifier.ProjectId, Cts.Token);

                    if (RootFolderMetaData != null)
                    {
                        SetFolderTitle(RootFolderMetaData.FolderName);
                        // Both root flags are checked together here. NavigateTreeUp later passes
                        // only CanCreateChildren when it returns to the root.
                        this.SetEffectivePermissions<FolderAuthorizationType>(RootFolderMetaData, FolderAuthorizationType.CanCreateChildren | FolderAuthorizationType.CanCreateDocuments);
                        // Re-entering with RootFolderMetaData now set makes SyncDocumentsExplorer
                        // take its content branch instead of pulling metadata again.
                        SyncDocumentsExplorer(true, false, false);
                    }
                    break;
                case DocumentControlSyncKey.Contents: 
                    // A null navigation item means the synced contents belong to the root folder.
                    var isRoot = CurrentNavigationItem == null;
                    SetSelectedItem(isRoot);
                    this.SetEffectivePermissions<FolderContentAuthorizationType>(CurrentNavigationItem, FolderContentAuthorizationType.CanCreateDocument);

                    // Network loading is marked finished before the list is rebuilt from disk, so
                    // the disk loading phase follows the network phase.
                    await LoadingState.NetworkFinished();
                    await UpdateListAsync("Updating list with folder content");
                    break;
            }
        }

        /// <summary>
        /// Marks a folder with a name conflict in local storage. If the folder is not in the
        /// visible list, it uses the stored content item. If it is visible, it uses a fresh mapping
        /// of the metadata.
        /// </summary>
        private async Task FolderNameConflict(FolderMetaData folderWithConflict, CancellationToken token = default)
        {
            if (folderWithConflict != null)
            {
                // A failed mapping leaves everything unchanged.
                var conflictContent = FolderMetaData.MapToContentItem(folderWithConflict);

                if (conflictContent != null)
                {
                    // Matches visible cells by client id, so a folder without a server id can
                    // still be found.
                    var itemFound = ItemList.FirstOrDefault(x => x.GridItem.ClientId == folderWithConflict.ClientId);

                    if (itemFound == null)
                    {
                        // Not visible: the stored item for that client id gets the flag. If none
                        // is stored, nothing is written.
                        var conflictFolder = await DocumentControlService.GetFolderContentItemByClientId(conflictContent.ClientId, token);

                        if (conflictFolder != null)
                        {
                            conflictFolder.HasNameConflict = true;
                            await FolderService.CreateLocalFolderContentItem(conflictFolder, token);
                        }
                    }
                    else
                    {
                        // The flag goes on the cell and on its grid item so the UI shows it right
                        // away, before any list refresh.
                        itemFound.HasNameConflict = true;
                        itemFound.GridItem.HasNameConflict = true;

                        conflictContent.HasNameConflict = true;
                        // The mapped item is written as a folder with every folder permission
                        // granted, so a conflicting folder still offers Edit and Delete in
                        // OpenOptionsMenu.
                        conflictContent.ObjectTypeId = (int)FolderContentItemObjectType.Folder;
                        conflictContent.ActionAuthorization = FlagAuthorization.GrantAllPermissions<FolderAuthorizationType>();

                        await FolderService.CreateLocalFolderContentItem(conflictContent, token);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds every cell from local items and replaces ItemList in one step on the main
        /// thread. willNavigate is not read here.
        /// </summary>
        protected override async Task UpdateListAsync(string callerMessage, bool willNavigate = false)
        {
            System.Diagnostics.Debug.WriteLine(callerMessage);

            // A call made while an update is running is dropped, not queued, so its caller sees
            // the list from the running update.
            if (_isUpdating)
            {
                Logger.Log("[DocumentExplorerViewModel.UpdateListAsync] - In progress - Already updating.");
                return;
            }

            _isUpdating = true;

            try
            {
                await LoadingState.DiskStarted();
                // A cancelled token ends the update before any read and lands in the
                // OperationCanceledException handler.
                Cts.Token.ThrowIfCancellationRequested();
                List<DocCellViewModel> folderContentCells = null;

                using (Logger.LogTimer("[UpdateListAsync] - [GetCurrentItems]"))
                {

                    // ConfigureAwait(false) lets the code after this await run off the UI thread,
                    // which is why the ItemList replacement below is marshalled to the main
                    // thread.
                    var items = await GetCurrentItems(Cts.Token).ConfigureAwait(false);
                    await SetSyncLabel(items);

                    // Null or empty results give an empty list, so ReplaceRange clears the grid
                    // rather than leaving stale cells.
                    if (!items.IsNullOrEmpty())
                    {
                        folderContentCells = items.Select(x => CreateItemViewModel(x)).ToList();
                    }
                    else
                    {
                        folderContentCells = new List<DocCellViewModel>();
                    }
                }

                // Only the ItemList change and the disk-finished notice run on the main thread,
                // after this method has continued.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    ItemList.ReplaceRange(folderContentCells);
                    await NotifyLoadingStateOfDiskFinished(folderContentCells);
                });
            }
            catch (OperationCanceledException e)
            {
                System.Diagnostics.Debug.WriteLine($"Task cancelled while updating list: {e.Message}");
            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.WriteLine(e.Message);

                Telemetry.TrackException("UpdateListAsync", e);
            }

            // Every exception is caught above, so the flag is always cleared. It is cleared once
            // the UI work is queued, which can be before the list is actually replaced.
            _isUpdating = false;
        }


        /// <summary>
        /// Does nothing until root metadata is loaded, because the sync identifier needs the root.
        /// </summary>
        private async Task SetSyncLabel(List<FolderContentItem> localDocs)
        {
            if (RootFolderMetaData != null)
            {
                var itemIdentifier = new ProjectItemIdentifier(
                    RootFolderMetaData, CurrentNavigationItem);

                // Items pending delete are excluded before counting. For example, three items with
                // send errors, one of them pending delete, give SyncErrorCount 2. A null list
                // counts as empty.
                var validDocs = localDocs?.Where(x => !x.IsPendingDelete).ToList() ?? new List<FolderContentItem>();
                SyncErrorCount = validDocs.Count(x => x.HasSendError);
                LastSyncDate = await SyncManager.GetLastSyncDate<FolderContentItem>(itemIdentifier);
            }
        }

        /// <summary>
        /// Back has three outcomes. A deep link pops the page, a subfolder moves one level up, and
        /// the root goes to the to-do list.
        /// </summary>
        protected override async void GoBack()
        {
            if (IsDeepLink)
            {
                await TeamNavigationService.Pop();
            }
            else
            {
                if (CurrentNavigationItem != null)
                {
                    await NavigateTreeUp();
                }
                else
                {
                    await TeamNavigationService.PushToDoList();
                }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Blank or whitespace names are ignored, so the previous title stays.
        /// </summary>
        private void SetFolderTitle(string folderName)
        {
            if (!string.IsNullOrWhiteSpace(folderName))
            {
                CurrentFolderName = folderName;
            }
        }

        /// <summary>
        /// Updates the title and the current folder ids from CurrentNavigationItem. Being async
        /// void, NavigateTreeUp and the sync handler continue before any options menu closes.
        /// </summary>
        private async void SetSelectedItem(bool isRoot = false)
        {
            // A conflicting folder opens its options menu and returns early, so the title and the
            // _currentFolderId/_currentClientId pair keep their previous values.
            if (CurrentNavigationItem != null && CurrentNavigationItem.HasNameConflict)
            {
                await OpenOptionsMenu(ProjectIdentifier, CurrentNavigationItem);
                return;
            }

            if (isRoot)
            {
                NavigationBarLeftButtonStyle = TeamNavigationBar.LeftButtonType.Back;
                SetFolderTitle(ModuleNames.Documents);
            }
            else
            {
                NavigationBarLeftButtonStyle = TeamNavigationBar.LeftButtonType.Back;
                SetFolderTitle(CurrentNavigationItem?.Name);
            }

            // The root, or a folder without a server FolderId yet, gives 0. A folder with FolderId
            // 42 gives 42. The client id falls back to Guid.Empty only at the root.
            _currentFolderId = CurrentNavigationItem is null ? 0 : CurrentNavigationItem.FolderId ?? 0;
            _currentClientId = CurrentNavigationItem?.ClientId ?? Guid.Empty;
        }

        #endregion

        /// <summary>
        /// Required by IPageLifeCycleAware. Page appearance and disappearance trigger nothing here.
        /// </summary>
        public void OnAppearing()
        {
        }

        public void OnDisappearing()
        {
        }

        #region Documents Grid Functions

        /// <summary>
        /// The order matters here. The parent is resolved before SetSelectedItem reads it, and
        /// permissions are set before the local list refresh. A sync runs last to fetch the
        /// parent's current contents.
        /// </summary>
        protected async Task NavigateTreeUp()
        {
            await ClearPropertiesView();

            // A null parent means the root. GetParentFolder also returns null, after popping the
            // page, when already at the root.
            CurrentNavigationItem = await GetParentFolder();
            SetSelectedItem(CurrentNavigationItem == null);

            UpdateNavParameters(CurrentNavigationItem);

            if (CurrentNavigationItem == null)
            {
                // At the root, permissions come from the root metadata. In a subfolder, they come
                // from the folder's own content item.
                this.SetEffectivePermissions<FolderAuthorizationType>(RootFolderMetaData, FolderAuthorizationType.CanCreateChildren);
            }
            else
            {
                this.SetEffectivePermissions<FolderContentAuthorizationType>(CurrentNavigationItem, FolderContentAuthorizationType.CanCreateDocument);
            }

            // Clears the loading state from the previous folder before the new folder's disk and
            // network phases begin.
            ResetLoadingState();
            await UpdateListAsync("Navigating Back");
            SyncDocumentsExplorer(true, false, false);
        }

        /// <summary>
        /// Resolves the parent by server id when the item has one (ParentId not 0), and by client
        /// id otherwise. A parent that is the root folder gives null.
        /// </summary>
        protected async Task<FolderContentItem> GetParentFolder()
        {
            if (CurrentNavigationItem == null)
            {
                await TeamNavigationService.Pop();
                return null;
            }

            // If ParentId equals the root's Id, no branch returns, and the method falls through to
            // null, which means the root.
            if (CurrentNavigationItem.ParentId != 0)
            {
                if (CurrentNavigationItem.ParentId != RootFolderMetaData.Id)
                {
                    return await DocumentControlService.GetContentItemAsync(CurrentNavigationItem.ParentId,
                        FolderContentItemObjectType.Folder, Cts.Token).ConfigureAwait(false);
                }

            }
            else if (CurrentNavigationItem.ParentClientId != RootFolderMetaData.ClientId && CurrentNavigationItem.ParentClientId != Guid.Empty)
            {
                // A parent known only by client id is loaded that way. The root's client id or
                // Guid.Empty falls through to null, which means the root.
                return await DocumentControlService.GetContentItemByClientIdAsync(
                    CurrentNavigationItem.ParentClientId, Cts.Token).ConfigureAwait(false);
            }

            return null;
        }

        /// <summary>
        /// Builds the "Current Location" sheet. Permissions come from the current folder's content
        /// item, or from the root metadata when at the root.
        /// </summary>
        public async Task ShowContextOptions()
        {
            // Five slots fit the largest sheet: Create Folder plus the three upload buttons plus
            // Cancel. Unused slots stay null when fewer permissions apply.
            var actionSheetButtons = new IActionSheetButton[5];
            int buttonIdx = 0;

            if (CurrentNavigationItem != null)
            {
                if (CurrentNavigationItem.HasEffectivePermission(FolderContentAuthorizationType.CanCreateChild))
                {
                    // Sibling folders are passed to the creation page, so it can check the new
                    // folder's name against them.
                    var revisedItemList = ItemList.Where(x => x.GridItem.IsFolder)
                        .ToObservableRangeCollection();

                    actionSheetButtons[buttonIdx++] = ActionSheetButton.CreateButton(DocLocalization.CreateFolder,
                        async () =>
                        {
                            await TeamNavigationService.PushFolderCreationViewerWithContentItem(CurrentNavigationItem, revisedItemList);
                        });
                }
                
                if (CurrentNavigationItem.HasEffectivePermission(FolderContentAuthorizationType.CanCreateDocument))
                {
                    // The three upload buttons fill buttonIdx, buttonIdx + 1 and buttonIdx + 2,
                    // and the index then moves by 3. With Create Folder granted, they take slots 1
                    // to 3 and Cancel takes slot 4.
                    actionSheetButtons[buttonIdx] = ActionSheetButton.CreateButton(DocLocalization.TakePhoto,
                        async () => { await UploadFiles("Take a Photo"); });
                    actionSheetButtons[buttonIdx + 1] = ActionSheetButton.CreateButton(
                        DocLocalization.AddFromPhotoGallery,
                        async () => { await UploadFiles("Choose Photo from Gallery"); });
                    actionSheetButtons[buttonIdx + 2] = ActionSheetButton.CreateButton(DocLocalization.SelectFile,
                        async () => { await UploadFiles("Select a File"); });
                    buttonIdx += 3;
                }
            }
            else if (RootFolderMetaData != null)
            {
                if (RootFolderMetaData.HasEffectivePermission(FolderAuthorizationType.CanCreateChildren))
                {
                    var revisedItemList = ItemList.Where(x => x.GridItem.IsFolder)
                        .ToObservableRangeCollection();

                    actionSheetButtons[buttonIdx++] = ActionSheetButton.CreateButton(DocLocalization.CreateFolder,
                        async () =>
                        {
                            await TeamNavigationService.PushFolderCreationViewerWithRoot(RootFolderMetaData, revisedItemList);
                        });
                }
                
                
                if (RootFolderMetaData.HasEffectivePermission(FolderAuthorizationType.CanCreateDocuments))
                {
                    actionSheetButtons[buttonIdx] = ActionSheetButton.CreateButton(DocLocalization.TakePhoto,
                        async () => { await UploadFiles("Take a Photo"); });
                    actionSheetButtons[buttonIdx + 1] = ActionSheetButton.CreateButton(
                        DocLocalization.AddFromPhotoGallery,
                        async () => { await UploadFiles("Choose Photo from Gallery"); });
                    actionSheetButtons[buttonIdx + 2] = ActionSheetButton.CreateButton(DocLocalization.SelectFile,
                        async () => { await UploadFiles("Select a File"); });
                    buttonIdx += 3;
                }
            }

            // Cancel goes in the next free slot. With no permissions it is slot 0, and the sheet
            // shows only Cancel.
            actionSheetButtons[buttonIdx++] = ActionSheetButton.CreateCancelButton(FieldLocalization.Cancel, () => { });

            if (!actionSheetButtons.IsNullOrEmpty())
            {
                // A sheet opened at the root shows the same title as one opened in a subfolder.
                await PageDialogService.DisplayActionSheetAsync("Current Location",
                    actionSheetButtons);
            }
        }
        
        /// <summary>
        /// Creates one local document per chosen file, caches its data and lists it, then starts
        /// one sync after all files are done.
        /// </summary>
        private async Task UploadFiles(string action)
        {
            // The target folder ids are copied before the picker is awaited, so the upload
            // destination does not change if the current folder changes while the picker is open.
            long folderIdForCreate = _currentFolderId;
            var clientIdForCreate = _currentClientId;

            // The action string is passed straight to the picker service and must match one of the
            // labels used in ShowContextOptions.
            var filesToCreate = await FileChoiceService.ChooseMediaFiles(action);

            foreach (var file in filesToCreate)
            {
                // The name is checked against the names in ItemList at that moment. For example,
                // "photo.jpg" is kept unless a listed item already has exactly that name.
                var documentName =
                    GetUniqueFileName(ItemList.Select(vm => vm.GridItem.Name).ToList(), file.Path);
                

                // The identifier is built from the copied ids, not from the current fields.
                var currentFolderItemIdentifier = new ProjectItemIdentifier(
                    folderIdForCreate, 
                    clientIdForCreate, 
                    WorkItemEntityType.Folder,
                    ProjectIdentifier);
                
                TelemetryHelper.AddTelemetryEvent(currentFolderItemIdentifier, "ItemDetail", "CreatingContentItem", documentName);

                // The stream has the image rotated for external storage. Its Length is taken as
                // the document size before caching.
                using (var dataStream = file.GetStreamWithImageRotatedForExternalStorage())
                {
                    using (Logger.LogTimer($"[CreateDocumentHereAsync] - [Create Document : {documentName}]"))
                    {
                        var fileSize = dataStream.Length;

                        var createdDocument = await DocumentControlService
                            .CreateDocument(currentFolderItemIdentifier, documentName, fileSize);

                        // The cache receives the same stream whose length was recorded, paired
                        // with the created document.
                        await DocumentCacheService.Add(createdDocument, dataStream);

                        // Only the first record for a client id is kept. A later delete of the
                        // same item does not replace this ADDED record.
                        if (!_syncRecords.ContainsKey(createdDocument.ClientId))
                        {
                            _syncRecords.Add(createdDocument.ClientId, new SyncRecord
                            {
                                ClientId = createdDocument.ClientId,
                                SessionId = _syncSession,
                                RecordType = typeof(Document),
                                WasOnline = ConnectionService.IsOnline(),
                                SyncType = SyncEventType.ADDED
                            });
                        }

                        // The local content row is typed as a document and gets every content
                        // permission, so its options menu offers Delete before the server returns
                        // real permissions.
                        var folderContentDoc = FolderContentItem.DocumentToFolderContent(createdDocument);
                        folderContentDoc.ObjectTypeId =
                            (int) FolderContentItemObjectType.Document;
                        folderContentDoc.ActionAuthorization =
                            FlagAuthorization.GrantAllPermissions<FolderContentAuthorizationType>();

                        // Writes the row to local storage. The list refresh below then reads it
                        // through GetCurrentItems.
                        await FolderService.CreateLocalFolderContentItem(folderContentDoc, Cts.Token);
                        
                        folderContentDoc.AddTelemetryEvent("ItemDetail", "CreatedContentItem");
                    }
                }

                // The list is refreshed after each file. A refresh requested while another is
                // running is dropped by the _isUpdating guard.
                await UpdateListAsync(
                    $"Document Created - Name: {documentName}");
            }

            // Runs a pull with shouldPush set, after all files are stored locally, so the new
            // documents are part of that sync.
            SyncDocumentsExplorer(false, true, false);
        }

        /// <summary>
        /// Tapping a cell opens the options menu instead of the preview when either the cell or its
        /// item is flagged for a name conflict.
        /// </summary>
        private async void DocumentPreviewNavigation(DocCellViewModel selectedItem)
        {
            if (selectedItem.GridItem.HasNameConflict || selectedItem.HasNameConflict)
            {
                await OpenOptionsMenu(ProjectIdentifier, selectedItem.GridItem);
                return;
            }

            SelectedItem = selectedItem;
            await NavigateToDetailAsync(selectedItem.GridItem);
        }

        /// <summary>
        /// A long press or options tap goes straight to the menu and records the selection first.
        /// </summary>
        private async void DocumentOptionsNavigation(DocCellViewModel selectedItem)
        {
            SelectedItem = selectedItem;
            await OpenOptionsMenu(ProjectIdentifier, selectedItem.GridItem);
        }

        /// <summary>
        /// Shows a menu sized to the item's state and access, then acts on the label the user
        /// picks. Cancel, or any unmatched result, does nothing.
        /// </summary>
        public async Task OpenOptionsMenu(ProjectIdentifier projectIdentifier, FolderContentItem document)
        {
            if (document == null) return;

            var menuTitle = $"{document.Name}";
            document.AddTelemetryEvent("ItemDetail", "ViewingContentItemOptionsMenu");

            string action;
            // A conflicting folder always gets Edit and Delete, whatever HasAccess says, so the
            // conflict can be resolved.
            if (document.IsFolder && document.HasNameConflict)
            {
                action = await PageDialogService.DisplayActionSheetAsync(menuTitle, FieldLocalization.Cancel, null,
                    FieldLocalization.Info, FieldLocalization.Edit, FieldLocalization.Delete);
            }
            else if (HasAccess(document) && document.IsFolder)
            {
                action = await PageDialogService.DisplayActionSheetAsync(menuTitle, FieldLocalization.Cancel, null,
                    FieldLocalization.Info, FieldLocalization.Edit, FieldLocalization.Delete);
            }
            else if (HasAccess(document))
            {
                action = await PageDialogService.DisplayActionSheetAsync(menuTitle, FieldLocalization.Cancel, null,
                    FieldLocalization.Info, FieldLocalization.Delete);
            }
            else
            {
                action = await PageDialogService.DisplayActionSheetAsync(menuTitle, FieldLocalization.Cancel, null,
                    FieldLocalization.Info);
            }

            document.AddTelemetryEvent("ItemDetail", "ViewedContentItemOptionsMenu");
            
            // The chosen label is compared with the same localized strings used to build the
            // sheet.
            if (action == FieldLocalization.Delete)
            {
                await DeleteItems(projectIdentifier, document, Cts.Token);
            }
            else if (action == FieldLocalization.Info)
            {
                await TeamNavigationService.OpenProperties(projectIdentifier, document);
            }
            else if (action == FieldLocalization.Edit)
            {
                // At the root, an extra true argument goes to the folder creation viewer. In a
                // subfolder, that argument is left out.
                if (CurrentNavigationItem == null)
                {
                    await TeamNavigationService.PushFolderCreationViewerWithContentItem(document, ItemList, true, true);
                    return;
                }
                
                await TeamNavigationService.PushFolderCreationViewerWithContentItem(document, ItemList, true);
            }
        }

        /// <summary>
        /// Asks for confirmation, records a DELETED sync record, and deletes the item through the
        /// service matching its kind. The list is refreshed only on success.
        /// </summary>
        public async Task DeleteItems(ProjectIdentifier projectIdentifier, FolderContentItem documentItem, CancellationToken token = default)
        {
            documentItem.AddTelemetryEvent("ItemDetail", "DeletingContentItem");
            // A declined prompt leaves storage, sync records and the list untouched.
            var shouldDelete = await PageDialogService.DisplayAlertAsync(string.Empty,
                string.Format(DocLocalization.DeleteDocConfirmation, documentItem.Name),
                FieldLocalization.Delete, FieldLocalization.Cancel);

            if (shouldDelete)
            {
                var deletedFolderContentItems = new List<FolderContentItem>();
                deletedFolderContentItems.Add(documentItem);

                // Only the first record for a client id is kept, so an item added in this session
                // keeps its ADDED record.
                if (!_syncRecords.ContainsKey(documentItem.ClientId))
                {
                    _syncRecords.Add(documentItem.ClientId, new SyncRecord
                    {
                        ClientId = documentItem.ClientId,
                        SessionId = _syncSession,
                        RecordType = typeof(FolderContentItem),
                        WasOnline = ConnectionService.IsOnline(),
                        SyncType = SyncEventType.DELETED
                    });
                }

                (bool wasSuccess, string message) result;

                // A null DocumentId marks a folder, which takes the folder delete path. Documents
                // take the content item path.
                if (documentItem.DocumentId == null)
                {
                    result = await DocumentControlService.DeleteFolderItem(
                        projectIdentifier, deletedFolderContentItems, token);
                }
                else
                {
                    result = await DocumentControlService.DeleteFolderContentItem(
                        projectIdentifier, deletedFolderContentItems, token);
                }
                // A failed delete starts no push and no refresh. The caller gets no feedback
                // beyond the returned tuple.
                if (result.wasSuccess)
                {
                    SyncManager.StartBackgroundPush(true);
                    await DisplayResultMessage(result);
                    documentItem.AddTelemetryEvent("ItemDetail", "DeletedContentItem");
                }
            }
        }

        /// <summary>
        /// OpenOptionsMenu uses this to decide whether Edit and Delete appear.
        /// </summary>
        public bool HasAccess(FolderContentItem documentItem)
        {
            // This is a bitwise test: access is granted only when every bit of CanUpdate is set.
            // A null item has no access.
            return documentItem != null && (documentItem.ActionAuthorization & (int) FolderAuthorizationType.CanUpdate) == (int) FolderAuthorizationType.CanUpdate;
        }

        /// <summary>
        /// Online, the list refreshes through pull to refresh. Offline, it refreshes from local
        /// storage with willNavigate set.
        /// </summary>
        private async Task DisplayResultMessage((bool wasSuccess, string message) result)
        {
            if (ConnectionService.IsOnline())
            {
                await PullToRefresh();
            }
            else
            {
                await UpdateListAsync("Pull to refresh", true);
            }
        }

        /// <summary>
        /// The cell flags change first, so the grid shows the item as pending right away. The
        /// service then marks the item for retry.
        /// </summary>
        public async Task RetryErroredDocument(DocCellViewModel selectedItem)
        {
            selectedItem.HasSendError = false;
            selectedItem.IsPendingSend = true;

            await DocumentControlService.MarkDocumentForRetry(selectedItem.GridItem);
        }

        /// <summary>
        /// Splits the path once: a file name such as "scan.pdf", its extension ".pdf", and the stem
        /// "scan". The stem and extension are used only when the plain name is taken.
        /// </summary>
        public static string GetUniqueFileName(List<string> existingFilenames, string filePath)
        {
            var filename = Path.GetFileName(filePath);
            var extension = Path.GetExtension(filePath);
            var filenameWithoutExtension = Path.GetFileNameWithoutExtension(filePath);

            // The disambiguation runs lazily, only if the plain name is already in the list.
            var fileResult = UniqueFilenameOrContinuation(existingFilenames, filename, () =>
                GetUniqueDisambiguatedName(existingFilenames, filenameWithoutExtension,
                    extension));
            return fileResult;
        }

        /// <summary>
        /// Returns the candidate when it is free, and otherwise returns whatever the continuation
        /// produces.
        /// </summary>
        private static string UniqueFilenameOrContinuation(List<string> existingFilenames,
            string candidateFilename, Func<string> continuation)
        {
            // List.Contains uses default string equality, which is ordinal and case-sensitive, so
            // "Scan.pdf" does not clash with "scan.pdf".
            if (!existingFilenames.Contains(candidateFilename))
            {
                return candidateFilename;
            }

            return continuation();
        }

        #endregion

        #endregion
    }
}
