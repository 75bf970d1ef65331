/*
 * Pushes locally unsent documents to the server, project by project, and applies each server reply
 * to local storage. PushRecordCollection groups the batch by ProjectIdentifier, posts every
 * document of a group at once through PushDocument, and folds the per-document results into one
 * PushResult. PushDocument posts the mapped DTO and passes the response to ProcessPushResult. On
 * success that stores the server copy and points child versions at the new server Id; on error it
 * marks a document failed-to-send. _currentlyPushingDocuments must hold the batch before any
 * PushDocument runs, because ProcessPushResult reads it.
 */
using Common.Events;
using Field.DTOs.Enums;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Mobile.Common.Sync.Processors;
using Field.Mobile.DocControlModule.Events;
using Field.Mobile.DocControlModule.Sync.Interfaces;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Unity;
using DralaRix.Telemetry;
using DTO = Field.DTOs;
using Models = Field.Models;

namespace Field.Mobile.DocControlModule.Sync.Processors
{
    public class DocumentSyncProcessor : GuardedSyncPusher<Models.Document>, IDocumentSyncProcessor
    {
        #region Properties

        /// <summary>
        /// These properties are filled by Unity property injection, so they stay null until the
        /// container builds this object.
        /// </summary>
        [Dependency] public IDocumentRepository DocumentRepository { get; set; }

        [Dependency] public IDocumentVersionRepository DocumentVersionRepository { get; set; }

        [Dependency] public IFolderContentItemRepository FolderContentItemsRepository { get; set; }

        [Dependency] public IFolderMetaDataRepository FolderMetaDataRepository { get; set; }

        /// <summary>
        /// Evaluates to "DOCUMENT".
        /// </summary>
        protected override string MessageTag => nameof(Models.Document).ToUpper();

        #endregion Properties

        /// <summary>
        /// Replaced on each PushRecordCollection call; ProcessPushResult looks up the pushed
        /// document here by ClientId to recover a value the server reply lacks.
        /// </summary>
        private List<Models.Document> _currentlyPushingDocuments;

        protected override async Task<PushResult> PushRecordCollection(List<Models.Document> dirtyRecords, CancellationToken token)
        {
            _currentlyPushingDocuments = dirtyRecords;
            // Starts as Completed, so an empty batch returns Completed and still publishes the
            // success event with an empty id list.
            PushResult finalResult = CreatePushResult(PushResultType.Completed, "Push complete");
            IEnumerable<IGrouping<ProjectIdentifier, Models.Document>> groupedRecords = dirtyRecords.GroupBy(d => new ProjectIdentifier(d));

            foreach (var projectDocsGroup in groupedRecords)
            {
                // The query is lazy; ToArray below starts every post in the group together, while
                // groups themselves run one after another.
                IEnumerable<Task<PushResult>> pushTasksQuery = projectDocsGroup.Select(doc =>
                    PushDocument(projectDocsGroup.Key, doc, token));
                Task<PushResult>[] tasksArray = pushTasksQuery.ToArray();
                // An exception that PushDocument does not catch surfaces here and ends the whole
                // push without publishing the success event.
                PushResult[] results = await Task.WhenAll(tasksArray);
                foreach (PushResult result in results)
                {
                    finalResult = finalResult.CollectResults(result);
                }
            }
            // The success event lists every record in the batch, and only when the folded result
            // is still Completed.
            if (finalResult.PushResultType == PushResultType.Completed)
            {
                List<Guid> successIds = dirtyRecords.Select(x => x.ClientId).ToList();
                EventAggregator.GetEvent<FolderContentItemsPushSuccessfulEvent>().Publish(successIds);
            }
            return finalResult;
        }

        private async Task<PushResult> PushDocument(ProjectIdentifier projectIdentifier,
            Models.Document recordPendingPush,
            CancellationToken token)
        {
            DTO.DocumentDto postPayload = Models.Document.MapToDto(recordPendingPush);
            var endPoint = RequestUriBuilder.BuildEndpoint(projectIdentifier, "documents");

            
            try
            {
                // Stops before posting if cancellation was already requested.
                using (var source = CancellationTokenSource.CreateLinkedTokenSource(token))
                {
                    source?.Token.ThrowIfCancellationRequested();

                    // The timer spans both the post and the local processing of its reply.
                    using (Logger.LogTimer($"[PushDocument : Post] - [Document Unique Id : {postPayload.ClientId}]"))
                    {
                        var results = await RestService.Post<DTO.DocumentDto, DTO.MobileResponse<DTO.DocumentDto>>(endPoint, postPayload, token);
                        return await ProcessPushResult(results, recordPendingPush, token);
                    }
                }
            }
            catch (TaskCanceledException exception)
            {
                // A cancelled post marks the document failed-to-send, reports it with hasError
                // true and yields Cancelled rather than Failed.
                using (Logger.LogTimer($"[PostDocumentForProject : Post Cancelled] - [DB item : {postPayload}]"))
                {
                    await DocumentRepository.UpdateFailedToSend(postPayload.ClientId, token);
                }
                PublishPostDocumentEvent(true, postPayload.ClientId);

                return CreatePushResult(PushResultType.Cancelled,
                                                        "The task was cancelled: " + exception.Message);
            }
            catch (ServerErrorException ex)
            {
                // A server error is handled like a cancellation, except that the result is Failed
                // and carries the server's message.
                using (Logger.LogTimer($"[PostDocumentForProject : Post Failed] - [DB item : {postPayload}]"))
                {
                    await DocumentRepository.UpdateFailedToSend(postPayload.ClientId, token);
                }
                PublishPostDocumentEvent(true, postPayload.ClientId);
                
                return CreatePushResult(PushResultType.Failed, "Internal server error: " +
                                                        ex.InternalServerErrorMessage.Message);
            }
        }

        /// <summary>
        /// Every publication passes false as the first argument; hasError is true for failures and
        /// false after a successful store.
        /// </summary>
        private void PublishPostDocumentEvent(bool hasError, Guid clientId)
        {
            EventAggregator.GetEvent<PostDocumentEvent>().Publish(new ClientIdPostStateChanged(false, hasError, clientId));
        }

        private async Task<PushResult> ProcessPushResult(DTO.MobileResponse<DTO.DocumentDto> result,
            Models.Document documentPendingPush,
            CancellationToken token)
        {
            // A null reply yields Failed without marking any document failed-to-send or publishing
            // an event.
            if (result == null)
            {
                return new PushResult()
                {
                    PushResultType = PushResultType.Failed,
                    Message = "[DocumentSyncProcessor.ProcessPushResult] - Error - result is null"
                };
            }

            if (result.HasError)
            {
                // Only a BadRequest reply is logged here and may trigger the parent-id repair;
                // other errors go straight to marking below.
                if(result.HttpStatusCode == HttpStatusCode.BadRequest)
                {
                    var failedPushResult = CreatePushResult(PushResultType.Failed, "[FolderMetaData.PUSH] Failed due because " + result.ErrorMessage);
                    Logger.Log("[FolderMetaData.PUSH] Failed due because " + result.ErrorMessage);

                    if (documentPendingPush != null)
                    {
                        // A ParentId of 0 is treated as unset, so the repair tries to fill it from
                        // the parent folder's stored server Id.
                        if (documentPendingPush.ParentId == 0)
                        {
                            // This repair is awaited before the method carries on and marks the
                            // document as failed. A repair error is logged and does not stop that.
                            try
                            {
                                await UpdateWithParentId((documentPendingPush), token);
                            }
                            catch (Exception ex) when (!(ex is OperationCanceledException))
                            {
                                Logger.Log("[FolderMetaData.PUSH] Parent Id update failed: " + ex.Message);
                            }
                        }
                    }
                }

                Guid relatedDocumentClientId = default(Guid);
                bool foundRelatedClientId = false;

                // The document marked as failed comes from the reply, not from
                // documentPendingPush: first Result's ClientId, otherwise the ClientId of the
                // first TeamErrors entry.
                if (result.Result != null)
                {
                    relatedDocumentClientId = result.Result.ClientId;
                    foundRelatedClientId = true;
                }
                else if (!result.TeamErrors.IsNullOrEmpty())
                {
                    relatedDocumentClientId = result.TeamErrors.First().ClientId;
                    foundRelatedClientId = true;
                }

                string failureMessage = string.Empty;
                if (foundRelatedClientId)
                {
                    await DocumentRepository.UpdateFailedToSend(relatedDocumentClientId, token);
                    PublishPostDocumentEvent(true, relatedDocumentClientId);

                    failureMessage = $"Error posting document {relatedDocumentClientId}";
                }
                else
                {
                    // With neither source available, no document is marked and no event is
                    // published, though the result is still Failed.
                    failureMessage = $"Errors from posting";
                }

                // Every error reply, whatever its status code, is counted in telemetry.
                Telemetry.TrackEvent(nameof(DocControlModule), nameof(DocumentSyncProcessor), "PushError");
                return CreatePushResult(PushResultType.Failed, "Error posting document  " + failureMessage);
            }

            // From here the reply is a success and result.Result is mapped back to a local
            // document.
            Models.Document postedDoc = Models.Document.MapFromDto(result.Result);
            
            using (Logger.LogTimer($"[{nameof(ProcessPushResult)} : No Error] - [UpdateFromServer : {postedDoc.Name}]"))
            {        
                // The response from the server doesn't include this.
                postedDoc.CurrentVersionClientId = 
                    _currentlyPushingDocuments.Find(d => d.ClientId == postedDoc.ClientId).CurrentVersionClientId;
                
                await DocumentRepository.UpdateFromServer(postedDoc, token);
            }

            using (Logger.LogTimer($"[{nameof(ProcessPushResult)} : No Error] - [{nameof(DocumentVersionRepository.GetAllByDocumentClientId)} : {postedDoc.Name}]"))
            {
                // After doc has been push it has a new id so we need to update the child versions to reflect that.
                List<Models.DocumentVersion> childVersions =
                    await DocumentVersionRepository.GetAllByDocumentClientId(postedDoc.ClientId, token);

                // Each child version is upserted separately; a document with no versions skips
                // straight to the success event.
                foreach (Models.DocumentVersion childVersion in childVersions)
                {
                    childVersion.DocumentId = postedDoc.Id;
                    using (Logger.LogTimer($"[{nameof(ProcessPushResult)} : No Error] - [{nameof(DocumentVersionRepository.UpsertByClientId)} : {childVersion.FileName}]"))
                    {
                        await DocumentVersionRepository.UpsertByClientId(childVersion, token);
                    }
                }
            }

            // Success is announced only after the document and all its versions have been stored.
            PublishPostDocumentEvent(false, postedDoc.ClientId);

            return CreatePushResult(PushResultType.Completed, "Push complete");
        }

        /// <summary>
        /// Documents pending push are exactly the repository's unsent documents.
        /// </summary>
        protected override async Task<List<Models.Document>> GetRecordsPendingPush(CancellationToken token)
        {
            return await DocumentRepository.GetAllUnsent(token);
        }

        /// <summary>
        /// Unsent documents come first in the returned list, then those that failed to send.
        /// </summary>
        public override async Task<List<SyncingEntity>> GetCurrentlyPushingAndErrored(CancellationToken token)
        {
            List<Models.Document> pendingDocuments =
                await DocumentRepository.GetAllUnsent(token).ConfigureAwait(false);
            List<Models.Document> erroredDocuments = await DocumentRepository.GetAllFailedToSend(token)
                .ConfigureAwait(false);
            List<SyncingEntity> syncingDocuments =
                pendingDocuments.Select(document => CreateSyncingEntityFromDocument(document)).ToList();
            syncingDocuments.AddRange(erroredDocuments.Select(document => CreateSyncingEntityFromDocument(document)));
            return syncingDocuments;
        }


        /// <summary>
        /// Fills ParentId on the unsent siblings that share the document's parent folder and marks
        /// them for sending again. Nothing happens if ParentClientId is empty or no folder metadata
        /// is stored for it.
        /// </summary>
        private async Task UpdateWithParentId(Models.Document document, CancellationToken token)
        {
            if (document.ParentClientId == Guid.Empty) return;

            var parentMetaData = await FolderMetaDataRepository.GetFolderMetaDataByClientId(document.ParentClientId, token);
            if (parentMetaData != null)
            {
                var contentItemChildren = await FolderContentItemsRepository.GetContentsByParentClientId(parentMetaData.ClientId, token);

                // Example: parent Id 42 and children with ParentId 0, 0 and 17 gives 42, 42 and
                // 17, with only the first two marked; all three are then upserted.
                foreach (var item in contentItemChildren)
                {
                    if (item.ParentId == 0)
                    {
                        item.ParentId = parentMetaData.Id;
                        item.MarkForSending();
                    }
                }
                await FolderContentItemsRepository.UpsertAll(contentItemChildren, token);

                // The same repair is applied to the unsent documents under that parent, including
                // the document that triggered it.
                var documents = await DocumentRepository.GetUnsentDocumentsByParentClientId(document.ParentClientId, token);
                // A null or empty list skips the upsert.
                if (!documents.IsNullOrEmpty())
                {
                    foreach (var item in documents)
                    {
                        if (item.ParentId == 0)
                        {
                            item.ParentId = parentMetaData.Id;
                            item.MarkForSending();
                        }
                    }
                    await DocumentRepository.UpsertAll(documents, token);
                }
            }
        }

        /// <summary>
        /// Passes document.Id in two argument positions, WorkItemEntityType.DocumentVersion as the
        /// work-item type, and EnterpriseId cast to int.
        /// </summary>
        private SyncingEntity CreateSyncingEntityFromDocument(Models.Document document) =>
            new SyncingEntity(document, document.Id, document.Name, SyncableEntityType.Document, document.Id,
                document.ClientId, WorkItemEntityType.DocumentVersion, (int)document.EnterpriseId);
    }
}
