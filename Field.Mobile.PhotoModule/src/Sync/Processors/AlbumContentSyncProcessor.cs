/*
 * Pulls the contents of one project item from the remote API and reconciles them with the local
 * repository, reporting the outcome through success or failure events on the event aggregator.
 * Pull rejects an empty identifier, then PullAlbumContents fetches entries from the URI built by
 * GetRequestUri and branches on the returned failure key. On success, thumbnail URIs are filled
 * in, records pending local deletion are dropped, and the remote list is merged into local
 * storage. Album entries that need a new thumbnail are collected and published for progressive
 * loading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Field.DTOs.PhotoManagement;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Processors;
using Field.Mobile.PhotoModule.Services.Interfaces;
using Field.Models.PhotoManagement;
using Unity;

using Xamarin.Forms;

using Common.Events;

namespace Field.Mobile.PhotoModule.Sync.Processors
{
	public class AlbumContentSyncProcessor : BaseSyncProcessor<IAlbumContentRepository, AlbumContent>, Interfaces.IAlbumContentSyncProcessor
	{
		[Dependency]
		public IConnectionService ConnectionService { get; set; }

		[Dependency]
		public IPhotoService PhotoService { get; set; }

		public override async Task Pull(bool userRequested, object identifier, System.Threading.CancellationToken token)
		{
			// The cast throws if the identifier is not a ProjectItemIdentifier, whereas
			// GetRequestUri returns null for that case.
			var _itemIdentifier = (ProjectItemIdentifier)identifier;
			if (_itemIdentifier.Equals(ProjectItemIdentifier.Empty))
			{
				Logger.Log($"{nameof(AlbumContentSyncProcessor)} - parameter as {nameof(ProjectItemIdentifier)} was empty, skipping pull...");
				return;
			}
			await PullAlbumContents(_itemIdentifier, userRequested, token);
		}


		private async Task PullAlbumContents(ProjectItemIdentifier itemIdentifier, bool userRequested, System.Threading.CancellationToken token)
		{
			var apiLogTimer = Logger.LogTimer($"{nameof(AlbumContentSyncProcessor)} - [API Response : {itemIdentifier}]");
			var requestUri = GetRequestUri(itemIdentifier);
			var result = await TryFetchRemoteEntities<List<AlbumContentDto>>(requestUri, nameof(AlbumContent), AppSettingService.SyncDelay.LookupListEntitiesSyncDelaySeconds, token, userRequested);
			apiLogTimer.Log();

			// An unauthorized response deletes local entries by project id, not by item id, so
			// every locally stored entry for the project is removed.
			if (result.Key == FailedSyncKey.UnAuthorized)
			{
				Logger?.Log($"[UNAUTHORIZED] - Do not have permission to access item : {itemIdentifier}. Removing local entries");
				var count = await Repository.DeleteByProjectId(itemIdentifier.ProjectId, token);
				Logger?.Log($"{count} entries removed.");
				EventAggregator.GetEvent<AlbumContentSyncFailedEvent>().Publish(PhotoManagementSyncKey.UnAuthorized);
				return;
			}

			if (result.Key == FailedSyncKey.None)
			{
				var results = result.Result;
				// A success key with a null result is reported as an error and nothing local is
				// changed.
				if (results is null)
				{
					Logger.Log("Not merging results from AlbumContents fetch since exception was thrown");
					EventAggregator.GetEvent<AlbumContentSyncFailedEvent>().Publish(PhotoManagementSyncKey.ErrorOccured);
					return;
				}

				var upsertLogTimer = Logger.LogTimer($"{nameof(AlbumContentSyncProcessor)} - [DB Upsert : {itemIdentifier}]");
				var localAlbumContents = await Repository.GetAlbumContentsByParentId(itemIdentifier.ItemId, token).ConfigureAwait(false);
				var remoteAlbumContents = TeamMapper.Instance.Map<List<AlbumContent>>(results);
				if (remoteAlbumContents.Any())
				{
					var identifiers = new List<ProjectItemIdentifier>();
					foreach (var item in remoteAlbumContents)
					{
						// Outside UWP, an album entry keeps its cached local thumbnail only if
						// that thumbnail was created under a day ago. For example, created
						// yesterday at 10:00 UTC and checked today at 09:00 UTC keeps it; at 11:00
						// UTC it is queued in identifiers. An album with no local match or no
						// creation time is also queued. Non-album entries, and every entry on UWP,
						// get a thumbnail URI built immediately.
						if (Device.RuntimePlatform != Device.UWP)
						{
							if (item.ObjectTypeId == (int)ObjectType.Album)
							{
								if (!localAlbumContents.IsNullOrEmpty())
								{
									var localItem = localAlbumContents.FirstOrDefault(x => x.ClientId == item.ClientId);
									if (localItem?.ThumbnailUriCreationDateTime != null)
									{
										var dt = localItem.ThumbnailUriCreationDateTime?.AddDays(1) ?? (DateTime?)null;
										if (dt < DateTime.UtcNow)
										{
											identifiers.Add(new ProjectItemIdentifier(item));
										}
										else
										{
											item.ThumbnailUri = localItem.ThumbnailUri;
											item.ThumbnailUriCreationDateTime = localItem.ThumbnailUriCreationDateTime;
										}
									}
									else
									{
										identifiers.Add(new ProjectItemIdentifier(item));
									}
								}
								else
								{
									identifiers.Add(new ProjectItemIdentifier(item));
								}
							}
							else
							{
								item.ThumbnailUri = PhotoService.CreateThumbnailUri(item, token);
							}
						}
						else
						{
							item.ThumbnailUri = PhotoService.CreateThumbnailUri(item, token);
						}
					}

					// List.Remove matches by AlbumContent's Equals and removes only the first
					// matching entry for each pending record.
					var pendingDelete = await Repository.GetRecordsPendingDeleteAsync(token);
					if (pendingDelete.Any())
					{
						foreach (var itemDelete in pendingDelete)
						{
							remoteAlbumContents.Remove(itemDelete);
						}
					}

					try
					{
						await Repository.Merge(localAlbumContents, remoteAlbumContents, token).ConfigureAwait(false);
						// If the parent still has no local rows after the merge while remote
						// entries exist, every remote entry is upserted directly.
						var localContents = await Repository.GetAlbumContentsByParentId(itemIdentifier.ItemId, token).ConfigureAwait(false);
						if (remoteAlbumContents.Any() && localContents.Count == 0)
						{
							await Repository.UpsertAll(remoteAlbumContents, token).ConfigureAwait(false);
						}

						if (!identifiers.IsNullOrEmpty())
						{
							EventAggregator.GetEvent<AlbumContentProgressiveLoadSuccessful>().Publish(identifiers);
						}
					}
					catch (Exception ex)
					{
						// If the merge fails, the remote entries are still upserted and only the
						// message is logged, so the success event below is published anyway.
						await Repository.UpsertAll(remoteAlbumContents, token).ConfigureAwait(false);
						Logger?.Log($"{ex.Message} - exception thrown on PullAlbumContents.");
					}
				}
				else
				{
					// An empty remote list clears all local contents stored under this parent
					// item.
					await Repository.DeleteAlbumContentsByParentId(itemIdentifier.ItemId, token);
				}

				// The success event is published for both the non-empty and the empty remote list.
				EventAggregator.GetEvent<AlbumContentSyncSuccessfulEvent>().Publish(PhotoManagementSyncKey.AlbumContent);
				upsertLogTimer.Log();
			}
			else
			{
				// Any failure key other than None or UnAuthorized is reported as ErrorOccured.
				Logger?.Log($"Sync failed with sync key {result.Key}");
				EventAggregator.GetEvent<AlbumContentSyncFailedEvent>().Publish(PhotoManagementSyncKey.ErrorOccured);
				return;
			}
		}

		protected override string GetRequestUri(object identifier)
		{
			// A null identifier, one of another type, or the Empty identifier yields a null URI.
			if (identifier is null || !(identifier is ProjectItemIdentifier itemIdentifier) ||
				itemIdentifier.Equals(ProjectItemIdentifier.Empty))
			{
				return null;
			}
			// Only the first page is requested: offset 0 with a limit of 200 entries from the
			// item's Contents section.
			var tub = new TeamUriBuilder().ProjectItemEndpoint(itemIdentifier).AddSection("Contents").Skip(0).Limit(200);

			var requestUri = tub.BuildVersionedEndpoint();
			return requestUri;
		}
	}
}
