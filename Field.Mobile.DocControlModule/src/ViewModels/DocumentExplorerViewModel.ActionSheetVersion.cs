/*
 * Adds the "create new item" menu, the creation of documents from chosen media files, the per-item
 * options menu and unique file-name generation to the document explorer view model. The create
 * menu offers folder creation and the upload actions when the current folder, or the root folder
 * metadata at the top level, grants Create or Upload permission. CreateDocumentHereAsync uploads
 * each picked file under a name from GetUniqueFileName, stores it in the document cache and local
 * folder content, and records a pending sync entry. DocumentActionByUser picks the options to show
 * from folder state and access, then routes the chosen text to delete, properties or edit
 * navigation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Field.DTOs.Enums;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.DocControlModule.Extensions;
using Field.Mobile.DocControlModule.Helpers;
using Field.Mobile.DocControlModule.Services.Interfaces;
using Field.Mobile.DocumentCacheService.Services.Interfaces;
using Field.Models;
using Field.Models.Authorization;
using Field.Models.Documents;
using Field.Models.Enums;
using Plugin.Media.Abstractions;
using Prism.Navigation;
using Xamarin.Forms;
using Field.Mobile.DocControlModule.Services.Azure;
using Field.Strings;
using Prism.Services;
using Unity;
using Unity.Attributes;

namespace Field.Mobile.DocControlModule.ViewModels
{
    public partial class DocumentExplorerViewModel : ItemListBaseViewModel<FolderContentItem, DocCellViewModel, IDocControlNavigationService>, IPageLifeCycleAware
    {
        /// <summary>
        /// Builds the action sheet from permissions: inside a folder it checks
        /// CurrentNavigationItem with FolderContentAuthorizationType, and at the top level it falls
        /// back to RootFolderMetaData with FolderAuthorizationType. Cancel is appended whatever
        /// permissions are granted.
        /// </summary>
        private async Task CreateNewItemAsyncDisplayActionSheet()
        {

            // Only folders are passed to CreateFolderViewModel, filtered when the sheet is built
            // rather than when the button is tapped.
            var revisedItemList = ItemList.Where(x => x.GridItem.IsFolder).ToObservableRangeCollection();
            // Five slots cover the largest case: one Create button, three Upload buttons and
            // Cancel.
            var options = new IActionSheetButton[5];
            var optionCount = 0;
        
            // When neither source is set, no permission buttons are added and only Cancel fills
            // the first slot.
            if (CurrentNavigationItem != null)
            {
                if (CurrentNavigationItem.HasEffectivePermission(FolderContentAuthorizationType.Create))
                {
                    options[optionCount] = ActionSheetButton.CreateButton(DocLocalization.CreateFolder, () =>
                    {
                        var createFolderPage = new CreateFolderPage(new CreateFolderViewModel(DocControlNavigationService, TeamNavigationService, revisedItemList, _currentClientId, _currentFolderId)).ToContentPage();
                        DocControlNavigationService.PushPageOnPopup(createFolderPage);
                    });
                    optionCount++;
                }

                if (CurrentNavigationItem.HasEffectivePermission(FolderContentAuthorizationType.Upload))
                {
                    // Upload grants three buttons at once, so the index is offset by one and two
                    // within this block before optionCount is advanced by three.
                    options[optionCount] = ActionSheetButton.CreateButton(DocLocalization.TakePhoto, CaptureImageAction);
                    options[optionCount + 1] = ActionSheetButton.CreateButton(DocLocalization.AddFromPhotoGallery, ChooseFromGalleryAction);
                    options[optionCount + 2] = ActionSheetButton.CreateButton(DocLocalization.SelectFile, SelectFileAction);
                    optionCount = optionCount + 3;
                }
            }
            else if (RootFolderMetaData != null)
            {
                if (RootFolderMetaData.HasEffectivePermission(FolderAuthorizationType.Create))
                {
                    options[optionCount] = ActionSheetButton.CreateButton(DocLocalization.CreateFolder, () =>
                    {
                        var createFolderPage = new CreateFolderPage(new CreateFolderViewModel(DocControlNavigationService, TeamNavigationService, revisedItemList, _currentClientId, _currentFolderId)).ToContentPage();
                        DocControlNavigationService.PushPageOnPopup(createFolderPage);
                    });
                    optionCount++;
                }

                if (RootFolderMetaData.HasEffectivePermission(FolderAuthorizationType.Upload))
                {
                    options[optionCount] = ActionSheetButton.CreateButton(DocLocalization.TakePhoto, CaptureImageAction);
                    options[optionCount + 1] = ActionSheetButton.CreateButton(DocLocalization.AddFromPhotoGallery, ChooseFromGalleryAction);
                    options[optionCount + 2] = ActionSheetButton.CreateButton(DocLocalization.SelectFile, SelectFileAction);
                    optionCount = optionCount + 3;
                }
            }

            // With both permissions optionCount is 4 here, so Cancel lands in the last slot.
            options[optionCount] = ActionSheetButton.CreateCancelButton(FieldLocalization.Cancel, () => { });
            optionCount++;

            if (options.IsNullOrEmpty())
            {
                return;
            }
           
            await PageDialogService.DisplayActionSheetAsync("Current Location", options);
        }
        
        /// <summary>
        /// The folder and client ids are copied into locals before awaiting the picker, so every
        /// file in this batch goes to the folder that was current when the action started.
        /// </summary>
        private async Task CreateDocumentHereAsync(string action)
        {
            var currentFolderIdValue = _currentFolderId;
            var currentClientId = _currentClientId;
            var mediaFiles = await FileChoiceService.ChooseMediaFiles(action);

            foreach (var mediaFile in mediaFiles)
            {
                // ItemList is read again for each file, after UpdateListAsync has run for the
                // previous one, and its names become the set the new name must avoid.
                var uniqueFileName = GetUniqueFileName(ItemList.Select(vm => vm.GridItem.Name).ToList(), mediaFile.Path);

                var cloneOfProjectIdentifier = new ProjectItemIdentifier(currentFolderIdValue, currentClientId, WorkItemEntityType.BinaryFile, ProjectIdentifier);

                TelemetryHelper.AddTelemetryEvent(cloneOfProjectIdentifier, "ItemDetail", "CreatingContentItem", uniqueFileName);
                
                using (var stream = mediaFile.GetStreamWithImageRotatedForExternalStorage())
                using(Logger.LogTimer($"[CreateDocumentHereAsync] - [Create Document : {uniqueFileName}]"))
                {
                    // The stream length is passed to CreateDocument as the document size before
                    // the same stream is handed to the cache.
                    var size = stream.Length;
                    var document = await DocumentControlService.CreateDocument(cloneOfProjectIdentifier, uniqueFileName, size, default);
                    
                    // add to the local cache
                    await DocumentCacheService.Add(document, stream);
                    
                    // A sync record is added only once per client id, so a repeat for an existing
                    // id keeps the first record.
                    if (!_syncRecords.ContainsKey(document.ClientId))
                    {
                        _syncRecords.Add(document.ClientId, new SyncRecord
                        {
                            ClientId = document.ClientId,
                            SessionId = _syncSession,
                            RecordType = typeof(Models.Document),
                            WasOnline = ConnectionService.IsOnline(),
                            SyncType = SyncEventType.Create
                        });
                    }

                    var folderContentItem = FolderContentItem.DocumentToFolderContent(document);

                    folderContentItem.ObjectTypeId = 4;
                    // The new item gets every FolderContentAuthorizationType flag, so the local
                    // copy can be acted on without waiting for server permissions.
                    folderContentItem.ActionAuthorization = FlagAuthorization.GrantAllPermissions<FolderContentAuthorizationType>();

                    // create the document in local cache
                    await FolderService.CreateLocalFolderContentItem(folderContentItem, Cts.Token);
                
                    folderContentItem.AddTelemetryEvent("ItemDetail", "CreatedContentItem");
                }

                // The list is refreshed after each file, while SyncDocumentsExplorer runs only
                // once after the whole batch.
                await UpdateListAsync($"Document Created - Name: {uniqueFileName}", false);
            }

            SyncDocumentsExplorer(false);
        }
        
        /// <summary>
        /// Shows an options sheet for one item and acts on the tapped text. Folders with a name
        /// conflict, and folders the user can access, get Info, Edit and Delete; accessible
        /// documents get Info and Delete; all others get only Info. A null item shows nothing.
        /// </summary>
        private async Task DocumentActionByUser(ProjectIdentifier projectIdentifier, FolderContentItem document)
        {
            if (document == null)
            {
                return;
            }

            var title = $"{document.Name}";
            string content;
            
            document.AddTelemetryEvent("ItemDetail", "ViewingContentItemOptionsMenu");

            // if the item is a folder and has a name conflict, only allow the user to delete the folder, not copy/move
            if (document.IsFolder && document.HasNameConflict)
            {
                // PageDialogService is null-conditional here, so the await would fail with a null
                // task if the service were missing.
                content = await PageDialogService?.DisplayActionSheetAsync(
                    title,
                    FieldLocalization.Cancel, null,
                    FieldLocalization.Info, FieldLocalization.Edit, FieldLocalization.Delete);
            }
            else if (HasAccess(document) && document.IsFolder) // owner has all authorization
            {
                content = await PageDialogService?.DisplayActionSheetAsync(
                    title,
                    FieldLocalization.Cancel, null,
                    FieldLocalization.Info, FieldLocalization.Edit, FieldLocalization.Delete);
            }
            else if (HasAccess(document)) // document owner has all authorization
            {
                content = await PageDialogService?.DisplayActionSheetAsync(
                    title,
                    FieldLocalization.Cancel, null,
                    FieldLocalization.Info, FieldLocalization.Delete);
            }
            else
            {
                content = await PageDialogService?.DisplayActionSheetAsync(title,
                    FieldLocalization.Cancel, null,
                    FieldLocalization.Info);
            }

            document.AddTelemetryEvent("ItemDetail", "ViewedContentItemOptionsMenu");

            // The result is matched against the same localized strings used to build the sheet;
            // Cancel or a dismissed sheet matches none of them and nothing happens.
            if (content == FieldLocalization.Delete)
            {
                await DeleteItems(projectIdentifier, document, Cts.Token);
            }
            else if (content == FieldLocalization.Info)
            {
                await TeamNavigationService.OpenProperties(projectIdentifier, document);
            }
            else if (content == FieldLocalization.Edit)
            {

                // A null CurrentNavigationItem means the explorer is at the top level, and only
                // there is the extra true argument passed to the edit viewer.
                if (CurrentNavigationItem == null)
                {
                    await TeamNavigationService.PushFolderCreationViewerWithContentItem(document, ItemList, true, true);
                }
                else
                {
                    await TeamNavigationService.PushFolderCreationViewerWithContentItem(document, ItemList, true);
                }
                
            }
        }

        /// <summary>
        /// Returns the file name from the path unchanged when it is not in currentFileNames;
        /// otherwise it builds numbered variants until one is free. Each pass starts again from the
        /// original name, so count alone sets the suffix: with "a.txt" and "a (1).txt" taken, it
        /// tries "a (1).txt", then returns "a (2).txt".
        /// </summary>
        public static string GetUniqueFileName(IList<string> currentFileNames, string mediaFilePath)
        {
            // Get the file name from the path
            var fileName = System.IO.Path.GetFileName(mediaFilePath);

            var uniqueFilename = fileName;
            var count = 1;

            // For the List passed by CreateDocumentHereAsync, Contains uses default string
            // equality, which is ordinal and case-sensitive.
            while (currentFileNames.Contains(uniqueFilename))
            {
                // Split the file name into name and extension
                var fileNameWithoutExtension = System.IO.Path.GetFileNameWithoutExtension(fileName);
                // Only the last extension is split off, so "x.tar.gz" is numbered as "x.tar
                // (1).gz".
                var extension = System.IO.Path.GetExtension(fileName);

                // Check if the file name already contains a number format '(i)'
                if (fileNameWithoutExtension.EndsWith(")") && fileNameWithoutExtension.Contains("("))
                {
                    // Extract the current number from the file name
                    var startIndex = fileNameWithoutExtension.LastIndexOf("(") + 1;
                    // endIndex holds the length between the last "(" and the last ")". For "b
                    // (3).png", "3" parses and the name becomes "b (4).png" on the first pass and
                    // "b (5).png" on the next. For "d()", the empty text fails to parse and the
                    // name becomes "d() (1)".
                    var endIndex = fileNameWithoutExtension.LastIndexOf(")") - startIndex;
                    var currentNumberStr = fileNameWithoutExtension.Substring(startIndex, endIndex);

                    // Try to parse the current number
                    if (int.TryParse(currentNumberStr, out int currentNumber))
                    {
                        // Increment the number
                        fileNameWithoutExtension = fileNameWithoutExtension.Substring(0, startIndex - 1) + $"({currentNumber + count})";
                    }
                    else
                    {
                        // If parsing fails, just add a (1) to the file name
                        fileNameWithoutExtension += $" ({count})";
                    }
                }
                else
                {
                    // If file name doesn't contain a '(i)', append ' (1)' to the file name
                    fileNameWithoutExtension += $" ({count})";
                }

                // Reconstruct the file name with the incremented number
                uniqueFilename = fileNameWithoutExtension + extension;
                // count grows by one on each collision, so an existing number n yields n+1, n+2
                // and so on, and a plain name yields (1), (2) and so on.
                count++;
            }

            // The loop ends only when a name is free; a list holding the unchanged name returns it
            // with no suffix.
            return uniqueFilename;
        }


    }
}
