/*
 * Deletes a project folder or document once the user confirms, and opens two navigation pages for
 * the team views. A delete first records a DELETED sync record for the item under the current sync
 * session, keyed by its client id. It then calls the matching delete service and, if that
 * succeeds, starts a background push and shows the result.
 */
using Azure.Storage.Blobs.Models;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.DocControlModule.Enums;
using Field.Mobile.DocControlModule.Events;
using Field.Mobile.DocControlModule.Extensions;
using Field.Mobile.DocControlModule.Services;
using Field.Mobile.DocControlModule.Services.Interfaces;
using Field.Mobile.DocControlModule.Views;
using Field.Models;
using Field.Models.Documents;
using Field.Strings;
using Prism.Events;
using SlideOverKit;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Unity;
using DralaRix.Common;

namespace Field.Mobile.DocControlModule.ViewModels
{
    public partial class DocumentExplorerViewModel : ItemListBaseViewModel<FolderContentItem, DocCellViewModel, IDocControlNavigationService>, IPageLifeCycleAware
    {

        public async Task DeleteProjectItemAsync(ProjectIdentifier projectIdentifier, FolderContentItem documentItem, CancellationToken token)
        {
            // The starting telemetry event is logged before the prompt, so it is recorded even
            // when the user cancels.
            documentItem.AddTelemetryEvent("ItemDetail", "DeletingContentItem");
            var confirmDelete = await PageDialogService.DisplayAlertAsync(string.Empty, string.Format(DocLocalization.DeleteDocConfirmation, documentItem.Name), FieldLocalization.Delete, FieldLocalization.Cancel);

            if (confirmDelete)
            {
                (bool, string) deleteResult = default;

                var listForApi = new List<FolderContentItem>() { documentItem };

                // The guard keeps one record per client id. Deleting an item that already has a
                // record leaves the existing record unchanged.
                if (!_syncRecords.ContainsKey(documentItem.ClientId))
                {
                    _syncRecords.Add(documentItem.ClientId, new Field.Models.Documents.SyncRecord
                    {
                        ClientId = documentItem.ClientId,
                        SessionId = _syncSession,
                        RecordType = typeof(FolderContentItem),
                        WasOnline = ConnectionService.IsOnline(),
                        SyncType = Field.Models.Documents.SyncEventType.DELETED,
                    });
                }

                // Items with a DocumentId are deleted as content items, and items without one are
                // deleted as folders. Both calls take the same one-element list.
                if (documentItem.DocumentId.HasValue)
                {
                    deleteResult = await DocumentControlService.DeleteFolderContentItem(projectIdentifier, listForApi, token);
                }
                else
                {
                    deleteResult = await DocumentControlService.DeleteFolderItem(projectIdentifier, listForApi, token);
                }

                // On failure there is no push, no message and no completion telemetry, but the
                // sync record added above stays in place.
                if (deleteResult.Item1)
                {
                    SyncManager.StartBackgroundPush(true);

                    await DisplayResultMessage(deleteResult);

                    documentItem.AddTelemetryEvent("ItemDetail", "DeletedContentItem");
                }
            }
        }

        /// <summary>
        /// Returns void, so callers cannot await the navigation or see its exceptions.
        /// </summary>
        public async void PushToCurrentlySyncingList()
        {
            await TeamNavigationService.PushCurrentlySyncingList();
        }

        public async Task PushEmptyViewer()
        {
            await TeamNavigationService.PushEmptyPageViewer(ProjectIdentifier, CurrentNavigationItem);
        }
    }
}
