/*
 * Synchronizes photos, and the tag relationships attached to them, between the local repositories
 * and the server. Pull fetches one album's photos and upserts them locally. Push sends new photos,
 * deletions, tag additions and tag removals, and reports each outcome through events on the
 * aggregator. A new photo is posted first, its local file is then uploaded to blob storage using
 * the signature the server returned, and a final call marks it active. The static _userRequested
 * flag is written by Pull and read by Push, so Push reports against whichever pull ran last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using Common.Events;
using Field.DTOs;
using Field.DTOs.Enums;
using Field.DTOs.PhotoManagement;
using Field.Mobile.Common;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Mobile.Common.Sync.Processors;
using Field.Mobile.PhotoModule.Events;
using Field.Mobile.PhotoModule.Services.Interfaces;
using Field.Mobile.PhotoModule.Sync.Interfaces;
using Field.Models;
using Field.Models.Interfaces;
using Field.Models.PhotoManagement;
using Field.Models.RelationshipManagement;
using Field.Models.TagManagement;
using Prism.Events;
using Unity;
using Field.Mobile.Common.Services;
using Field.Mobile.PhotoModule.Events;

namespace Field.Mobile.PhotoModule.Sync.Processors
{
    public partial class PhotoSyncProcessor : BaseSyncProcessor<IPhotoRepository, Photo>, IPhotoSyncProcessor
	{
		#region Public Accessors
		/// <summary>
		/// Unity fills these properties by property injection when the container resolves the
		/// processor, so they are null on an instance created without the container.
		/// </summary>
		[Dependency]
		public IProjectRepository ProjectRepository { get; set; }

		[Dependency]
		public ITeamErrorRepository TeamErrorRepository { get; set; }

		[Dependency]
		public IPhotoService PhotoService { get; set; }

		[Dependency]
		public IPhotoCacheService PhotoCacheService { get; set; }

		[Dependency]
		public IBlobClient BlobClient { get; set; }

		[Dependency]
		public IAlbumContentRepository AlbumContentRepository { get; set; }

	    [Dependency]
	    public IRelationshipRepository RelationshipRepository { get; set; }

	    [Dependency]
	    public ITagRepository TagRepository { get; set; }
        #endregion

        #region Private Variables
        /// <summary>
        /// Static, so one value is shared by every instance of the processor. Pull sets it and Push
        /// only reads it, which makes Push's event keys depend on the most recent pull.
        /// </summary>
        private static bool _userRequested;
        #endregion

        #region Overrides of BaseSyncProcessor
        /// <summary>
        /// Pull the entities from the service
        /// </summary>
        /// <param name="userRequested"></param>
        /// <param name="identifier"></param>
        /// <param name="token"></param>
        public override async Task Pull(bool userRequested, object identifier, CancellationToken token)
		{
            // The explicit cast throws InvalidCastException if the identifier is some other type.
            // The empty check below is therefore the only guard for a value of the right type.
            _userRequested = userRequested;
            ProjectItemIdentifier projectIdentifier = (ProjectItemIdentifier)identifier;
            var methodIdentifier = "[PhotoSyncProcessor : Pull]";

            if (projectIdentifier.Equals(ProjectItemIdentifier.Empty))
            {
                Logger.Log($"{methodIdentifier} - parameter as ProjectItemIdentifier was empty, skipping pull...");
                return;
            }


            var apiLogTimer = Logger.LogTimer($"{methodIdentifier} - [API Response : {projectIdentifier.ProjectId}]");

			// The identifier is already known to be a non-empty ProjectItemIdentifier here, so
			// GetRequestUri builds the album's Photos endpoint rather than returning null.
			var requestUri = GetRequestUri(projectIdentifier);

            // The call reports failures through response.Key rather than by throwing, so an
            // unauthorized response is handled below and other failures leave result null.
            var response = await TryFetchRemoteEntities<List<ExpandedPhotoDto>>(requestUri, "Photo", AppSettingService.SyncDelay.PhotoSyncDelaySeconds, token, userRequested);
            var result = response.Result;
            apiLogTimer.Log();

            // An unauthorized response removes every local photo of the project, so the device no
            // longer shows items the user can't access. The failure event is then published and
            // the pull ends.
            if (response.Key == FailedSyncKey.UnAuthorized)
            {
                Logger?.Log($"[UNAUTHORIZED] - Do not have permission to access item : {projectIdentifier}. Removing local entries");

                int entriesCount = await Repository.DeleteByProjectId(projectIdentifier.ProjectId, token);

                Logger?.Log($"{entriesCount} entries removed.");

				EventAggregator.GetEvent<SyncFailedEvent<ProjectEntityListIdentifier>>().Publish(new ProjectEntityListIdentifier(projectIdentifier.ProjectIdentifier, WorkItemEntityType.Photo));

                return;
            }

			// A null result means the fetch failed or returned nothing, and the local store is
			// left unchanged. An empty list also skips the upsert because of the IsNullOrEmpty
			// check.
			if (result != null)
			{
                var upsertLogTimer = Logger.LogTimer($"{methodIdentifier} - [DB Upsert : {projectIdentifier.ProjectId}]");
				var photos = TeamMapper.Instance.Map<List<Photo>>(result);

				if (!photos.IsNullOrEmpty())
				{
					// Photos queued for local deletion are taken out of the pulled list, so a pull
					// cannot re-insert an item the user has deleted but not yet pushed.
					// List.Remove drops the first element equal to each pending item under Photo's
					// equality.
					var pendingDelete = await Repository.GetPhotosPendingDelete(token);

					if (pendingDelete.Any())
					{
						foreach (var item in pendingDelete)
						{
							photos.Remove(item);
						}
					}

                    if (photos.Any())
					{
					    foreach (Photo item in photos)
					    {
					        // Each photo gets its thumbnail URI before the upsert, so the stored
					        // rows already carry it.
					        item.ThumbnailUri = PhotoService.CreateThumbnailUri(item, token);
					        item.ThumbnailUriCreationDateTime = item.ThumbnailUriCreationDateTime;
					    }

					    // Tag relationships are extracted only after the photos are stored, so the
					    // photos they refer to already exist locally.
					    await Repository.UpsertAll(photos, token).ConfigureAwait(false);

						await PhotoService.ExtractTagRelationships(projectIdentifier.ProjectIdentifier, photos, token);

                        upsertLogTimer.Log();

						// The success event is raised only when at least one photo remained after
						// the pending deletions were filtered out.
						EventAggregator.GetEvent<PhotoSyncSuccessfulEvent>().Publish(PhotoManagementSyncKey.PushSuccessful);
					}
				}
			}
		}

		/// <summary>
		/// Push order is fixed: new photos, then deletions, then tag additions, then tag removals.
		/// Only the photo and delete outcomes shape the returned result. The tag outcomes are
		/// reported through their own events.
		/// </summary>
		public async Task<PushResult> Push(CancellationToken token)
		{
			Logger.Log("[Photo.PUSH] Push starting...");

			// Both photos and photo relationships are checked, so pending tag changes alone are
			// enough to continue. If neither has pending records, the status event still fires and
			// the push aborts.
			if (!await Repository.HasRecordsPendingPush(token) && !await RelationshipRepository.HasRecordsPendingPush(token))
			{
			    if (_userRequested)
			    {
			        EventAggregator.GetEvent<PhotoSyncSuccessfulEvent>().Publish(PhotoManagementSyncKey.Record_NoPendingPush_UserRequested);
			    }
			    else
			    {
			        EventAggregator.GetEvent<PhotoSyncSuccessfulEvent>().Publish(PhotoManagementSyncKey.Record_NoPendingPush);
			    }

				return FinishPush(PushResultType.Abort, "[Photo.Push] - No records pending push");
			}

			// When offline, the same status event is published as for the no-pending case, and the
			// push aborts without touching any records.
			var isOnline = TeamConnectionService.CheckConnection(token);

			if (!isOnline)
			{
			    if (_userRequested)
			    {
			        EventAggregator.GetEvent<PhotoSyncSuccessfulEvent>().Publish(PhotoManagementSyncKey.Record_NoPendingPush_UserRequested);
			    }
			    else
			    {
			        EventAggregator.GetEvent<PhotoSyncSuccessfulEvent>().Publish(PhotoManagementSyncKey.Record_NoPendingPush);
			    }

				return FinishPush(PushResultType.Abort, "[Photo] Offline. Push aborted.");
			}

			
			try
			{
				var photosPendingSend = await Repository.GetPhotosPendingSend(token);
                var deletedPhotos = await Repository.GetPhotosPendingDelete(token);

				// An Id of 0 marks a photo the server has not yet assigned an id to, so only those
				// photos go through the create path.
				var newPhotos = photosPendingSend.Where(x => x.Id == 0).ToList();

				var newPushResult = await PushNewPhotos(newPhotos, token);

				// The deleted photos are pushed after the creates. The call returns the combined
				// result together with the client ids whose deletion failed.
				var (deletePushResult, failedDeleteIds) = await PushDeletedPhotos(deletedPhotos, token);

			    var tagsPendingSend = await RelationshipRepository.GetAllPendingSendByEntityType(EntityType.Photo, token);

                var tagsPendingUntag = await RelationshipRepository.GetAllPendingDeleteByEntityType(EntityType.Photo, token);

			    // Tagging and untagging run only when the relationship repository has pending work
			    // of that kind. Their results are assigned but not folded into the value this
			    // method returns.
			    if (!tagsPendingSend.IsNullOrEmpty())
			    {
			        var tagsPushResult = await TagPhotos(tagsPendingSend, token);
                }

			    if (!tagsPendingUntag.IsNullOrEmpty())
			    {
			        var untagPushResult = await UntagPhotos(tagsPendingUntag, token);
                }


				// Failed deletions are announced before the result is decided, so listeners learn
				// about them even when the method then returns AllFailed.
				if (deletePushResult.PushResultType == PushResultType.SomeFailed || deletePushResult.PushResultType == PushResultType.AllFailed)
				{
					EventAggregator.GetEvent<PhotoSyncFailedEvent>().Publish(failedDeleteIds);
				}

 

				// When every deletion failed, the push returns AllFailed straight away, even if
				// new photos were created successfully.
				if (deletePushResult.PushResultType == PushResultType.AllFailed)
				{
					return FinishPush(PushResultType.AllFailed, "[Photos.PUSH] - All items failed to push");
				}
				// This range test relies on the declared order of the PushResultType members. A
				// result after Abort and up to AllFailed takes this branch, which publishes the
				// successful deletions and returns Success.
				if (deletePushResult.PushResultType > PushResultType.Abort && deletePushResult.PushResultType <= PushResultType.AllFailed)
				{

					List<Guid> successfulDeletions;

					// Except yields only distinct ids that are not in the failed list, so the
					// concatenation leaves no duplicates. For example, deleted A, B and C with B
					// failed gives A and C.
					successfulDeletions = deletedPhotos.Select(x => x.ClientId).Concat(deletedPhotos.Select(x => x.ClientId))
						.Except(failedDeleteIds)
						.ToList();

					EventAggregator.GetEvent<PhotoDeleteSuccessfulEvent>().Publish(successfulDeletions);


					return FinishPush(PushResultType.Success, "[Photo.PUSH] Push complete!");
				}

				// Reached only when the delete result falls outside the range above. The new-photo
				// and delete results are then merged by CollectResults, and the status event is
				// published before returning.
				var finalResult = newPushResult.CollectResults(deletePushResult);

				if (_userRequested)
				{
				    EventAggregator.GetEvent<PhotoSyncSuccessfulEvent>().Publish(PhotoManagementSyncKey.Record_NoPendingPush_UserRequested);
				}
				else
				{
				    EventAggregator.GetEvent<PhotoSyncSuccessfulEvent>().Publish(PhotoManagementSyncKey.Record_NoPendingPush);
				}

				return finalResult;
			}
			catch (OperationCanceledException e)
			{
				// TaskCanceledException derives from OperationCanceledException, so cancellations
				// rethrown from the per-photo pushes arrive here. The project item event is
				// published with a default identifier because no single item applies.
				EventAggregator.GetEvent<PhotoSyncSuccessfulEvent>().Publish(PhotoManagementSyncKey.ErrorOccured);
				PublishProjectItemEvent(true, default);
				return FinishPush(PushResultType.AllFailed, e.Message);
			}
			catch (Exception e)
			{
				// Any other exception, including those that PushPhoto logs and rethrows, ends the
				// whole push as AllFailed after it is logged.
				EventAggregator.GetEvent<PhotoSyncSuccessfulEvent>().Publish(PhotoManagementSyncKey.ErrorOccured);

				Logger?.Log($"[EXCEPTION] - {nameof(PhotoSyncProcessor)}.{nameof(Push)} - {e}");
				LogException(e);
                PublishProjectItemEvent(true, default);
				return FinishPush(PushResultType.AllFailed, e.Message);
			}
        }
        #endregion


        #region New Photos

        /// <summary>
        /// Photos are grouped by project. Within a group they are posted concurrently through
        /// Task.WhenAll, and the groups run one after another. Each per-photo result is folded into
        /// finalResult with CollectResults, starting from Success, so an empty list leaves it at
        /// Success.
        /// </summary>
        private async Task<PushResult> PushNewPhotos(List<Photo> newPhotos, CancellationToken token)
		{
			var finalResult = new PushResult
			{
				PushResultType = PushResultType.Success,
				Message = "Push complete"
			};
			// Grouping depends on ProjectIdentifier equality. Photos whose identifiers compare
			// equal share one group and one batch of concurrent posts.
			var groupedRecords = newPhotos.GroupBy(d => new ProjectIdentifier(d));
			var failedIds = new List<Guid>();
 
			foreach (var projectGroup in groupedRecords)
			{

				var pushTasksQuery = projectGroup.Select(photo =>
					PushPhoto(projectGroup.Key, photo, token));

				var tasksArray = pushTasksQuery.ToArray();

				// Task.WhenAll rethrows if any task faulted, so an exception from one photo aborts
				// the loop and reaches Push's catch. Results already collected for earlier groups
				// are lost.
				foreach (var result in await Task.WhenAll(tasksArray))
				{
					finalResult = finalResult.CollectResults(result);

				}

				// The tasks are in the group's order, so each result belongs to the photo at its index.
				failedIds.AddRange(projectGroup.Where((photo, index) => tasksArray[index].Result.PushResultType != PushResultType.Success).Select(x => x.ClientId));
			}

			// Success events carry every new photo's ClientId. The failure event lists only the
			// photos whose own push did not succeed.
			if (finalResult.PushResultType == PushResultType.Success)
			{
				// Album content is looked up again for each pushed photo. Photos the service can't
				// find are left out of the create event, while the push event still carries every
				// id.
				var successIds = newPhotos.Select(x => x.ClientId).ToList();

				var photos = new List<AlbumContent>();

				foreach (var id in successIds)
				{
					var photo = await PhotoService.GetAlbumContentByClientIdAsync(id, token);

					if (photo != null)
                    {
                        photos.Add(photo);
					}
				}

				EventAggregator.GetEvent<PhotoCreateSuccessfulEvent>().Publish(photos);
				EventAggregator.GetEvent<PhotoPushSuccessfulEvent>().Publish(successIds);
			}
			else if (finalResult.PushResultType == PushResultType.AllFailed || finalResult.PushResultType == PushResultType.SomeFailed)
			{
				EventAggregator.GetEvent<PhotoPushFailedEvent>().Publish(failedIds);
			}

			return finalResult;
		}



		/// <summary>
		/// Maps the photo to its DTO and posts it to the project's Photos/Upload endpoint. The
		/// response is then handed to ProcessPushResult. Cancellation and server errors are
		/// converted into a marked-failed record and a result, while anything else is logged to the
		/// console and rethrown.
		/// </summary>
		private async Task<PushResult> PushPhoto(ProjectIdentifier projectIdentifier,
			Photo recordPendingPush, CancellationToken token)
		{
			MobileResponse<PhotoDto> response = null;

			try
			{
				var dtoResource = TeamMapper.Instance.Map<PhotoDto>(recordPendingPush);
				var pushRequestUri = RequestUriBuilder.BuildEndpoint(projectIdentifier, "Photos/Upload");

				try
				{
					var cts = CancellationTokenSource.CreateLinkedTokenSource(token);
					// The token is checked before the post, so a push already cancelled fails here
					// and is caught as TaskCanceledException, a subclass of the exception thrown.
					token.ThrowIfCancellationRequested();

					using (Logger.LogTimer($"[PushPhoto : Post] - [Photo Unique Id : {dtoResource.ClientId}]"))
					{
						response = await RestService.Post<PhotoDto, MobileResponse<PhotoDto>>
							(pushRequestUri, dtoResource, token);
					}


				}
				catch (TaskCanceledException ex)
				{
					using (Logger.LogTimer($"[PushPhoto : Post Cancelled] - [DB item : {dtoResource}]"))
					{
						// The record is flagged as failed to send so it appears among errored
						// photos. A Cancelled result is then returned instead of an exception.
						await Repository.UpdateFailedToSend(dtoResource.ClientId, token);
					}

					PublishPostPhotoClientIdEvent(true, dtoResource.ClientId);

					return FinishPush(PushResultType.Cancelled, $"The task was cancelled: {ex.Message}");
				}
				catch (ServerErrorException ex)
				{
					using (Logger.LogTimer($"[PushPhoto : Post Failed] - [DB item : {dtoResource}]"))
					{
						await Repository.UpdateFailedToSend(dtoResource.ClientId, token);
					}

					PublishPostPhotoClientIdEvent(true, dtoResource.ClientId);

					return FinishPush(PushResultType.AllFailed, $"Internal server error: {ex.InternalServerErrorMessage.Message}");
				}

				// ProcessPushResult runs outside the inner try, so its exceptions skip both
				// specific handlers and reach the outer catch, which rethrows them.
				return await ProcessPushResult(response, recordPendingPush, token);
			}
			catch (Exception e)
			{
				Console.WriteLine(e);
				throw;
			}
		}

		/// <summary>
		/// Turns the upload response into a push result. A null response is AllFailed without
		/// touching the record. An error response marks the record failed. A response of 200 OK
		/// continues to the blob upload. Any other status counts as SomeFailed.
		/// </summary>
		private async Task<PushResult> ProcessPushResult(MobileResponse<PhotoDto> response, Photo recordForPush, CancellationToken token)
		{
			if (response == null)
				return FinishPush(PushResultType.AllFailed, "[PhotoSyncProcessor.ProcessPushResult] - Error - result is null");

			if (response.HasError)
			{
				using (Logger.LogTimer("[PushPhoto : Post Failed] - [DB item : Photo]"))
				{
					await Repository.UpdateFailedToSend(recordForPush.ClientId, token);
				}

				return FinishPush(PushResultType.AllFailed, "[PhotoSyncProcessor.ProcessPushResult] - Error - result has error - " + response.ErrorMessage);
			}

			if (response.HttpStatusCode == HttpStatusCode.OK)
			{
				// The local photo is rebuilt from the server's copy, so it now carries the server
				// id and the project identity used for the following calls.
				Photo newPhoto = TeamMapper.Instance.Map<Photo>(response.Result);
				ProjectIdentifier projectIdentifier = new ProjectIdentifier(newPhoto);
				var filePathResult = await PhotoCacheService.GetFilePathResultAsync(newPhoto, token);

				var albumContents = new List<AlbumContent>
				{
					TeamMapper.Instance.Map<AlbumContent>(newPhoto)
				};

				var itemIdentifier = new ProjectItemIdentifier(newPhoto);

				// Album content with thumbnail URIs is stored before the blob upload, so it
				// already exists locally even if the upload later fails.
				albumContents = await PhotoService.CreateThumbnailUris(itemIdentifier, albumContents, token);
				await AlbumContentRepository.UpsertAll(albumContents, token);

				// The file path lookup is a result object. Then runs the first delegate with the
				// cached file's path, or the second with an error message when no file was found,
				// and in that case the photo is marked failed.
				return await filePathResult.Then(async path =>
				{
					var result = await UploadBlobThenFinalize(path, response.Result, projectIdentifier, newPhoto, token);

					return result;

				}, async error =>
				{
					using (Logger.LogTimer($"[ProcessPushResult : UpdateFailedToSend] - [DB : {newPhoto.Name}]"))
					{
						await Repository.UpdateFailedToSend(newPhoto.ClientId, token);
					}

					PublishPostPhotoClientIdEvent(true, newPhoto.ClientId);

					return FinishPush(PushResultType.AllFailed, error);
				});
			}

			return FinishPush(PushResultType.SomeFailed, $"[Photo.PUSH] Push completed with no error. Response code {response.HttpStatusCode}");
		}

		/// <summary>
		/// Uploads the local file using the shared access signature from the post response, then
		/// posts to the photo's set-active endpoint with no body. The whole sequence depends on the
		/// server id in postResult and on the blob signature it returned.
		/// </summary>
		private async Task<PushResult> UploadBlobThenFinalize(string localBlobPath, PhotoDto postResult, ProjectIdentifier projectIdentifier, 
			Photo photo, CancellationToken token)
		{
            string sharedAccessSignatureUri = postResult.Blob.SAS;

			await BlobClient.UploadFromFile(localBlobPath, sharedAccessSignatureUri);

			// Only the response DTO in memory is set to Active. The server changes state through
			// the request that follows.
			postResult.Status = "Active";

			string statusRequestUri = new TeamUriBuilder()
			.ProjectEndpoint(projectIdentifier)
			.Photos(postResult.Id)
			.SetActive()
			.BuildVersionedEndpoint();

			using (Logger.LogTimer($"[UploadBlobThenFinalize : Upload] - [API Push : {photo.Name}]"))
			{

				MobileResponse<PhotoDto> statusResponse = await RestService
				.Post<PhotoDto, MobileResponse<PhotoDto>>(statusRequestUri, null, token);
				// The status response is processed inside the timer's using block, so the logged
				// time covers the activation call and the local updates.
				return await ProcessStatusResponse(photo, statusResponse, token);
			}
		}

		/// <summary>
		/// On activation failure the photo is marked failed-to-send and the post event is
		/// published with hasError true. On success it is published with hasError false.
		/// </summary>
		private async Task<PushResult> ProcessStatusResponse(Photo newPhoto, MobileResponse<PhotoDto> statusResponse, CancellationToken token)
		{
			// A failed activation leaves the blob uploaded but the record flagged as failed to
			// send, so it will be tried again later.
			if (statusResponse.HasError)
			{
				await Repository.UpdateFailedToSend(newPhoto.ClientId, token);

				PublishPostPhotoClientIdEvent(true, newPhoto.ClientId);

				return FinishPush(PushResultType.AllFailed, "Failed to upload photos status to active: " + statusResponse.ErrorMessage);
			}

			// The photo row and its album content are both updated from the server state under the
			// same client id, keeping the two stores consistent.
			await Repository.UpdateFromServer(newPhoto, token);
			await AlbumContentRepository.UpdateFromServer(newPhoto.ClientId, token);
			Logger.Log($"[Photo.PUSH] Push complete!");

			PublishPostPhotoClientIdEvent(false, newPhoto.ClientId);

			return FinishPush(PushResultType.Success, "[Photo.PUSH] Push complete!");
		}

        #endregion

        #region Deleted Photos

        /// <summary>
        /// Processes one bulk delete response for all the given photos. A missing response fails
        /// them all. A success or BadRequest response removes each photo, its album content and its
        /// stored errors locally. Any other error adds the photo's client id to the failed list,
        /// skipping ids already present.
        /// </summary>
        private async Task<(PushResult pushResult, IEnumerable<Guid> failedClientIds)> ProcessDeleteResult(MobileResponse<List<PhotoDto>> results, List<Photo> deletedPhotos, List<Guid> failedClientIds, CancellationToken token)
        {
	        foreach (var item in deletedPhotos)
	        {
		        // The null check sits inside the loop, so a null response returns on the first
		        // photo. With an empty photo list the loop never runs, and UpdateResultFailedIds
		        // decides the result.
		        if (results != null)
		        {
			        // BadRequest is handled like success, so those photos are removed locally
			        // rather than kept for another try.
			        if (results.HasError == false || results.HttpStatusCode == HttpStatusCode.BadRequest)
			        {
				        await Repository.Delete(item, token);

				        var albumContentToDelete = TeamMapper.Instance.Map<AlbumContent>(item);

				        await AlbumContentRepository.Delete(albumContentToDelete, token);

				        await TeamErrorRepository.DeleteItemTeamErrors(item.ClientId, token).ConfigureAwait(false);
			        }
			        else
			        {
				        var errorMessage = "";

				        if (!results.TeamErrors.IsNullOrEmpty())
				        {
					        foreach (var error in results.TeamErrors)
					        {
						        if (!String.IsNullOrWhiteSpace(error.Message))
							        errorMessage = errorMessage + error.Message + Environment.NewLine;
					        }
				        }

				        if (string.IsNullOrEmpty(results.ErrorMessage))
					        errorMessage += results.ErrorMessage;
				        if (!failedClientIds.Any(x => x == item.ClientId))
					        failedClientIds.Add(item.ClientId);
			        }
		        }
		        else
		        {
			        // On a missing response every deleted photo is added to the failed ids,
			        // without the duplicate check used in the other branch.
			        foreach (var photo in deletedPhotos)
			        {
				        failedClientIds.Add(photo.ClientId);
			        }

			        var pushResult = new PushResult()
			        {
				        PushResultType = PushResultType.AllFailed,
				        Message = $"Failed to delete all Photo records"
			        };

			        return (pushResult, failedClientIds);
		        }
	        }

	        return UpdateResultFailedIds(deletedPhotos, failedClientIds);
		}

		#endregion

        #region Photo Tags
		/// <summary>
		/// Groups pending relationships by photo client id and resolves each related tag. One
		/// tag-create request is then sent per photo, and all photos are pushed concurrently. Only
		/// Success and AllFailed raise events, so SomeFailed and Cancelled results produce no tag
		/// event.
		/// </summary>
		private async Task<PushResult> TagPhotos(List<Relationship> tagRelationships, CancellationToken token)
		{
		    var finalResult = new PushResult
		    {
                PushResultType = PushResultType.Success,
                Message = "Push complete"
            };

            // GroupBy produces one group per photo client id, so the Add into the dictionary below
            // never meets a duplicate key.
            var photoTagGroup = tagRelationships.GroupBy(t => t.EntityClientId);

		    var photoTagDict = new Dictionary<Guid,List<Tag>>();

		    foreach (var group in photoTagGroup)
		    {
		        var tags = new List<Tag>();
		        foreach (var item in group)
		        {
                    // The tag is looked up by client id first and then by server id. A
                    // relationship whose tag is found either way is sent, and one with no local
                    // tag is dropped from the request.
                    var tag = await TagRepository.GetTagByClientId(item.RelatedEntityClientId, token);

                    if(tag == null)
		            {
                        tag = await TagRepository.GetTagById(item.RelatedEntityId, token);

                        if(tag != null)
		                {
                            tags.Add(tag);
		                }
                    }
		            else
		            {
                        tags.Add(tag);
                    }
		        }

                photoTagDict.Add(group.Key, tags);
		    }

		    var pushTasksQuery = photoTagDict.Select(photoTagsGroup =>
		        PushPhotoTags(photoTagsGroup.Key, photoTagsGroup.Value, token));

		    var tasksArray = pushTasksQuery.ToArray();

		    // As with photos, an exception from any task is rethrown by WhenAll and ends the loop.
		    foreach (var result in await Task.WhenAll(tasksArray))
		    {
		        finalResult = finalResult.CollectResults(result);

		    }

		    if (finalResult.PushResultType == PushResultType.Success)
		    {
		        EventAggregator.GetEvent<PhotoTagSuccessfulEvent>().Publish(SyncKey.Succeeded);
            }
		    else if (finalResult.PushResultType == PushResultType.AllFailed)
		    {
                EventAggregator.GetEvent<PhotoTagFailedEvent>().Publish(SyncKey.Failed);
            }

            return finalResult;
		}


        /// <summary>
        /// Loads the photo and posts its tags to the photo's Tag/Create endpoint, which uses the
        /// server id. Without a local photo or any tags it returns AllFailed and leaves the
        /// relationships pending.
        /// </summary>
        private async Task<PushResult> PushPhotoTags(Guid photoClientId, List<Tag> tags, CancellationToken token)
		{
            MobileResponse<List<RelationshipDto>> response = null;

            try
            {
                var tagDtos = TeamMapper.Instance.Map<List<TagDto>>(tags);
                var photo = await Repository.GetPhotoByClientId(photoClientId, token);

                if (photo != null && !tagDtos.IsNullOrEmpty())
                {
                    var projectIdentifier = new ProjectIdentifier(photo);
                    var pushRequestUri = RequestUriBuilder.BuildEndpoint(projectIdentifier, $"Photos/{photo.Id}/Tag/Create");

                    try
                    {
                        var cts = CancellationTokenSource.CreateLinkedTokenSource(token);
                        // Cancellation is checked before the request, so a cancelled push takes
                        // the TaskCanceledException path below and marks each relationship failed.
                        token.ThrowIfCancellationRequested();

                        using (Logger.LogTimer($"[PushPhoto : Post] - [Photo Unique Id : {photo.ClientId}]"))
                        {
                            response = await RestService.Post<List<TagDto>, MobileResponse<List<RelationshipDto>>>
                                (pushRequestUri, tagDtos, token);
                        }
                    }
                    catch (TaskCanceledException ex)
                    {
                        using (Logger.LogTimer($"[PushPhotoTags : Post Cancelled] - [Tags relating to : {photo.ClientId}]"))
                        {
                            foreach (var tag in tags)
                            {
                                // Relationships are flagged by the photo and tag client ids, which
                                // match local rows even before the server ids are known.
                                await RelationshipRepository.UpdateFailedToSendByEntityClientIdAndRelatedEntityClientId(photoClientId, tag.ClientId, token);
                            }
                        }

                        PublishTagPhotosEvent(true, photo.ClientId);

                        return FinishPush(PushResultType.Cancelled, $"The task was cancelled: {ex.Message}");
                    }
                    catch (ServerErrorException ex)
                    {
                        using (Logger.LogTimer($"[PushPhotoTags : Post Failed] - [DB item : {photo}]"))
                        {
                            foreach (var tag in tags)
                            {
                                await RelationshipRepository.UpdateFailedToSendByEntityClientIdAndRelatedEntityClientId(photoClientId, tag.ClientId, token);
                            }
                        }

                        PublishTagPhotosEvent(true, photo.ClientId);

                        return FinishPush(PushResultType.AllFailed, $"Internal server error: {ex.InternalServerErrorMessage.Message}");
                    }

                    // The response handling runs outside the inner try, so its exceptions reach
                    // the outer catch and are rethrown.
                    return await ProcessPushTagsResult(response, photo, tags, token);
                }

                return FinishPush(PushResultType.AllFailed, $"{nameof(Photo)} = {photo} or List = {tagDtos} - Failed as are null or empty.");
            }
            catch (Exception e)
			{
				Console.WriteLine(e);
				throw;
			}
		}

        /// <summary>
        /// Maps the tag-create response onto the local relationships. A Conflict response marks
        /// them sent and returns SomeFailed. Other errors mark them failed by server ids. A 200 OK
        /// response replaces the local pending copies with the server's relationships.
        /// </summary>
        private async Task<PushResult> ProcessPushTagsResult(MobileResponse<List<RelationshipDto>> response, Photo photo, List<Tag> tags, CancellationToken token)
        {
            if (response == null)
                return FinishPush(PushResultType.AllFailed, "[PhotoSyncProcessor.ProcessPushTagsResult] - Error - result is null");

            if (response.HasError)
            {
                using (Logger.LogTimer($"[PushPhotoTags : Post Failed] - [DB item : {photo}]"))
                {
                    // Conflict means the server already holds the tag, so the local relationships
                    // are marked sent to stop them being pushed again.
                    if (response.HttpStatusCode == HttpStatusCode.Conflict)
                    {
                        foreach (var tag in tags)
                        {
                            var relationship = await RelationshipRepository
                                .GetRelationshipByEntityClientIdAndRelatedEntityClientId(photo.ClientId, tag.ClientId, token);

                            if (relationship != null)
                            {
                                relationship.MarkAsSent();
                                await RelationshipRepository.Upsert(relationship, token);
                            }
                        }

                        return FinishPush(PushResultType.SomeFailed, "[ProcessPushTagsResult] Partial success as tag already exists!");
                    }
                    else
                    {
                        foreach (var tag in tags)
                        {
                            // This failure path marks relationships by server ids (photo.Id,
                            // tag.Id), unlike the client-id marking in PushPhotoTags.
                            await RelationshipRepository.UpdateFailedToSendByEntityIdAndRelatedEntityId(photo.Id, tag.Id, token);
                        }

                        return FinishPush(PushResultType.AllFailed, "[PhotoSyncProcessor.ProcessPushTagsResult] - Error - result has error - " + response.ErrorMessage);
                    }
                }
            }

            // Each returned relationship is matched to a local tag and photo, first by server id
            // and then by client id. The local pending row is deleted and the server copy is
            // stored in its place.
            if (response.HttpStatusCode == HttpStatusCode.OK)
            {
                var newRelationships = TeamMapper.Instance.Map<List<Relationship>>(response.Result);

                if (!newRelationships.IsNullOrEmpty())
                {
                    foreach (var relationship in newRelationships)
                    {
                        var localTag = await TagRepository.GetTagById(relationship.RelatedEntityId, token);
                        var localPhoto = await Repository.GetPhotoById(relationship.EntityId, token);

                        if (localTag == null)
                        {
                            localTag = await TagRepository.GetTagByClientId(relationship.RelatedEntityClientId, token);
                        }

                        if (localPhoto == null)
                        {
                            localPhoto = await Repository.GetPhotoByClientId(relationship.EntityClientId, token);
                        }

                        if (localPhoto != null && localTag != null)
                        {
                            await RelationshipRepository.DeleteByEntityClientIdAndRelatedEntityClientId(localPhoto.ClientId, localTag.ClientId, token);
                        }
                            
                        // Relationships whose tag or photo is not found locally are skipped.
                        if (localPhoto == null || localTag == null)
                        {
                            continue;
                        }

                        // The server copy takes the local client ids, so later lookups by client
                        // id find the stored row.
                        relationship.RelatedEntityClientId = localTag.ClientId;
                        relationship.EntityClientId = localPhoto.ClientId;
                        // The server copy is marked as sent before the upsert.
                        relationship.MarkAsSent();

                        await RelationshipRepository.Upsert(relationship, token);
                    }
                }

                return FinishPush(PushResultType.Success, "[ProcessPushTagsResult] Push complete!");
            }

            return FinishPush(PushResultType.SomeFailed, $"[ProcessPushTagsResult] Push completed with no error. Response code {response.HttpStatusCode}");
        }

        #endregion

        #region Untag

        /// <summary>
        /// Works like TagPhotos but resolves tags only by client id. The photo-to-tags dictionary
        /// itself is published on Success or AllFailed, and other outcomes publish nothing.
        /// </summary>
        private async Task<PushResult> UntagPhotos(List<Relationship> tagRelationships, CancellationToken token)
	    {
	        var finalResult = new PushResult
	        {
	            PushResultType = PushResultType.Success,
	            Message = "Push complete"
	        };

	        var photoTagGroup = tagRelationships.GroupBy(t => t.EntityClientId);

	        var photoTagDict = new Dictionary<Guid, List<Tag>>();

	        foreach (var group in photoTagGroup)
	        {
	            var tags = new List<Tag>();
	            foreach (var item in group)
	            {
	                var tag = await TagRepository.GetTagByClientId(item.RelatedEntityClientId, token);

	                if (tag != null)
	                {
	                    tags.Add(tag);
	                }
	            }

	            // A photo whose tags all failed to resolve is still added with an empty list.
	            // PushPhotosToUntag then returns AllFailed for it without a request.
	            photoTagDict.Add(group.Key, tags);
	        }

	        var pushTasksQuery = photoTagDict.Select(photoTagsGroup =>
	            PushPhotosToUntag(photoTagsGroup.Key, photoTagsGroup.Value, token));

	        var tasksArray = pushTasksQuery.ToArray();

	        foreach (var result in await Task.WhenAll(tasksArray))
	        {
	            finalResult = finalResult.CollectResults(result);

	        }

	        if (finalResult.PushResultType == PushResultType.Success)
	        {
	            EventAggregator.GetEvent<PhotoUntagSuccessfulEvent>().Publish(photoTagDict);
	        }
	        else if (finalResult.PushResultType == PushResultType.AllFailed)
	        {
	            EventAggregator.GetEvent<PhotoUntagFailedEvent>().Publish(photoTagDict);
	        }

	        return finalResult;
	    }

        /// <summary>
        /// Sends an HTTP DELETE with the tag DTOs as its body to the photo's Tag/Remove endpoint.
        /// Cancellation and server errors are handled as in PushPhotoTags, including the same
        /// PostPhotoTagsEvent.
        /// </summary>
        private async Task<PushResult> PushPhotosToUntag(Guid photoClientId, List<Tag> tags, CancellationToken token)
	    {
	        MobileResponse<List<RelationshipDto>> response;

	        try
	        {
	            var tagDtos = TeamMapper.Instance.Map<List<TagDto>>(tags);
	            var photo = await Repository.GetPhotoByClientId(photoClientId, token);

	            // Without a local photo or any resolved tags no request is made. The response
	            // variable is assigned only on this path, which is the only path that reads it.
	            if (photo != null && !tagDtos.IsNullOrEmpty())
	            {
	                var projectIdentifier = new ProjectIdentifier(photo);
	                var pushRequestUri = RequestUriBuilder.BuildEndpoint(projectIdentifier, $"Photos/{photo.Id}/Tag/Remove");

	                try
	                {
	                    var cts = CancellationTokenSource.CreateLinkedTokenSource(token);
	                    token.ThrowIfCancellationRequested();

	                    using (Logger.LogTimer($"[PushPhotosToUntag : Post] - [Photo Unique Id : {photo.ClientId}]"))
	                    {
	                        response = await RestService.Delete<List<TagDto>, MobileResponse<List<RelationshipDto>>>
	                            (pushRequestUri, tagDtos, token);
	                    }
	                }
	                catch (TaskCanceledException ex)
	                {
	                    using (Logger.LogTimer($"[PushPhotosToUntag : Post Cancelled] - [Tags relating to : {photo.ClientId}]"))
	                    {
	                        foreach (var tag in tags)
	                        {
	                            await RelationshipRepository
	                                .UpdateFailedToSendByEntityClientIdAndRelatedEntityClientId(photoClientId, tag.ClientId,
	                                    token);
	                        }
	                    }

	                    PublishTagPhotosEvent(true, photo.ClientId);

	                    return FinishPush(PushResultType.Cancelled, $"The task was cancelled: {ex.Message}");
	                }
	                catch (ServerErrorException ex)
	                {
	                    using (Logger.LogTimer($"[PushPhotosToUntag : Post Failed] - [DB item : {photo}]"))
	                    {
	                        foreach (var tag in tags)
	                        {
	                            await RelationshipRepository
	                                .UpdateFailedToSendByEntityClientIdAndRelatedEntityClientId(photoClientId, tag.ClientId,
	                                    token);
	                        }
	                    }

	                    PublishTagPhotosEvent(true, photo.ClientId);

	                    return FinishPush(PushResultType.AllFailed, $"Internal server error: {ex.InternalServerErrorMessage.Message}");
	                }

	                return await ProcessUntagPushResult(response, photo, tags, token);
	            }

	            return FinishPush(PushResultType.AllFailed, $"{nameof(Photo)} = {photo} or List = {tagDtos} - Failed as are null or empty.");
	        }
	        catch (Exception e)
	        {
	            Console.WriteLine(e);
	            throw;
	        }
	    }

	    /// <summary>
	    /// A null response fails without marking anything, and an error response marks each
	    /// relationship failed by server ids. A 200 OK response deletes the matching local
	    /// relationships in one call. Any other status returns SomeFailed.
	    /// </summary>
	    private async Task<PushResult> ProcessUntagPushResult(MobileResponse<List<RelationshipDto>> response, Photo photo, List<Tag> tags, CancellationToken token)
	    {
	        if (response == null)
	            return FinishPush(PushResultType.AllFailed, "[PhotoSyncProcessor.ProcessUntagPushResult] - Error - result is null");

	        if (response.HasError)
	        {
	            using (Logger.LogTimer($"[PushUntagPhotos : Post Failed] - [DB item : {photo}]"))
	            {
	                foreach (var tag in tags)
	                {
	                    await RelationshipRepository
	                        .UpdateFailedToSendByEntityIdAndRelatedEntityId(photo.Id, tag.Id, token);
	                }
	            }

	            return FinishPush(PushResultType.AllFailed, "[PhotoSyncProcessor.ProcessUntagPushResult] - Error - result has error - " + response.ErrorMessage);
	        }

	        if (response.HttpStatusCode == HttpStatusCode.OK)
	        {
	            var relationshipsToRemove = new List<Relationship>();

	            // Relationships are looked up by client ids, and tags without a local relationship
	            // are skipped, so the delete covers only rows that exist.
	            foreach (var tag in tags)
	            {
	                var relationship = await RelationshipRepository
	                    .GetRelationshipByEntityClientIdAndRelatedEntityClientId(photo.ClientId, tag.ClientId, token);

	                if (relationship != null)
	                {
	                    relationshipsToRemove.Add(relationship);
	                }
	            }

	            if (!relationshipsToRemove.IsNullOrEmpty())
	            {
	                await RelationshipRepository.DeleteMany(relationshipsToRemove, token);
	            }

	            return FinishPush(PushResultType.Success, "[ProcessUntagPushResult] Push complete!");
	        }

	        return FinishPush(PushResultType.SomeFailed, $"[ProcessUntagPushResult] Push completed with no error. Response code {response.HttpStatusCode}");
	    }

		#endregion


		/// <summary>
		/// Classifies a delete batch by comparing counts. All ids failed gives AllFailed, some
		/// gives SomeFailed, and none gives Success. For example, 3 photos with 1 failed id is
		/// SomeFailed. The count test assumes the failed ids are distinct members of the batch, and
		/// two empty lists compare equal, which gives AllFailed.
		/// </summary>
		private static (PushResult pushResult, IEnumerable<Guid> failedClientIds) UpdateResultFailedIds(List<Photo> deletedItems, List<Guid> failedClientIds)
		{
			PushResult pushResult = null;

			if (failedClientIds.Count == deletedItems.Count)
			{
				pushResult = new PushResult()
				{
					PushResultType = PushResultType.AllFailed,
					Message = $"Failed to push all {nameof(Photo)} records"
				};
			}
			else if (failedClientIds.Any())
			{
				pushResult = new PushResult()
				{
					PushResultType = PushResultType.SomeFailed,
					Message = $"Some {nameof(Photo)} records failed to push"
				};
			}
			else
			{
				pushResult = new PushResult()
				{
					PushResultType = PushResultType.Success,
					
				};
			}

			return (pushResult, failedClientIds);
		}

		/// <summary>
		/// Marks the photo failed to send, stores one TeamError keyed by the photo's client id as
		/// both its own id and the item id, and publishes an error event carrying the photo's
		/// project item identifier.
		/// </summary>
		private async Task ProcessServerError(PhotoDto photoDto, WorkItemEntityType entityType, CancellationToken token)
		{
			Logger.Log("[Photo.PUSH] Server Error");

			var photoId = photoDto.ClientId;
			await Repository.UpdateFailedToSend(photoId, token).ConfigureAwait(false);

			var errors = new List<TeamError>()
			{
				new TeamError()
				{
					ClientId = photoId,
					ItemClientId = photoId,
					Message = "Server Internal Error"
				}
			};

			await TeamErrorRepository.InsertItemTeamErrors(errors, token).ConfigureAwait(false);

			var identifier = new ProjectItemIdentifier(photoDto.Id, photoDto.ClientId, entityType);

			PublishProjectItemEvent(true, identifier);

		}
        
        /// <summary>
        /// Raises the per-photo post state, with hasError reporting the outcome. The first
        /// constructor argument is always false in these helpers.
        /// </summary>
        private void PublishPostPhotoClientIdEvent(bool hasError, Guid clientId)
		{
			EventAggregator.GetEvent<PostPhotoEvent>().Publish(new ClientIdPostStateChanged(false, hasError, clientId));
		}

        /// <summary>
        /// Raises the project item post state. The push catch blocks pass a default identifier.
        /// </summary>
        private void PublishProjectItemEvent(bool hasError, ProjectItemIdentifier identifier)
        {
            
			EventAggregator.GetEvent<PostProjectItemEvent>().Publish(new ProjectItemPostStateChanged(false, hasError, identifier));
		}

        /// <summary>
        /// Used by both tagging and untagging failures, so listeners can't tell the two apart from
        /// this event.
        /// </summary>
        private void PublishTagPhotosEvent(bool hasError, Guid photoClientId)
        {
            EventAggregator.GetEvent<PostPhotoTagsEvent>().Publish(new ClientIdPostStateChanged(false, hasError, photoClientId));
        }

		#region Implementation of IPushRecords

		/// <summary>
		/// Gets the request URI to pull the photos
		/// </summary>
		/// <param name="identifier"></param>
		/// <returns></returns>
		protected override string GetRequestUri(object identifier)
		{
            // Returns null for any identifier that isn't a non-empty ProjectItemIdentifier. Pull
            // checks for empty before calling, so it never receives null from here.
            if (!(identifier is ProjectItemIdentifier projectIdentifier &&
                !projectIdentifier.Equals(ProjectItemIdentifier.Empty)))
            {
                return null;
            }

			ProjectItemIdentifier info = (ProjectItemIdentifier)identifier;
			// The item id is placed as the album segment, so a pull fetches the photos of that one
			// album.
			return RequestUriBuilder.BuildEndpoint(info.ProjectIdentifier, $"Albums/{info.ItemId}/Photos");
		}

        public async Task<bool> HasPendingPush(CancellationToken token)
        {
            // Counts only photos pending send. Pending relationships are not considered here,
            // unlike the check at the start of Push.
            var pendingPhotos = await Repository.GetAllRecordsPendingSend(token).ConfigureAwait(false);

            return pendingPhotos.Any();
        }

        /// <summary>
        /// Combines photos waiting to send with those that errored, mapped into SyncingEntity
        /// values. Exceptions are logged, not thrown, so the result is null if the first repository
        /// call fails. If the failure comes after the list was built, the list is partial.
        /// </summary>
        public async Task<List<SyncingEntity>> GetCurrentlyPushingAndErrored(CancellationToken token)
        {
            List<SyncingEntity> syncingPhotos = null;

            try
            {
                var pendingSend = await Repository.GetPhotosPendingSend(token);
                var erroredPhotos = await Repository.GetRecordsWithSendErrorAsync(token);

                syncingPhotos = pendingSend.Select(CreateSyncingEntity).ToList();

                syncingPhotos.AddRange(erroredPhotos.Select(CreateSyncingEntity));
            }
            catch (OperationCanceledException oex)
            {
                Logger?.Log(oex.Message);
            }
            catch (Exception ex)
            {
                Logger?.Log(ex.Message);
            }


            return syncingPhotos;
        }

        /// <summary>
        /// Wraps a photo with its server id and name, typed as a photo, for the syncing-entity
        /// list.
        /// </summary>
        private SyncingEntity CreateSyncingEntity(Photo item)
        {
            return new SyncingEntity(item, item.Id, item.Name, SyncableEntityType.Photo);
        }

        #endregion
    }
}
