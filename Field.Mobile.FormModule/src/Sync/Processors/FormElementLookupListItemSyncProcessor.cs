using AutoMapper;
using Field.DTOs.Forms;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Processors;
using Field.Models;
using Prism.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Unity;
using Field.Mobile.FormModule.Sync.Interfaces;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Sync.Interfaces;

namespace Field.Mobile.FormModule.Sync.Processors
{
	/// <summary>
	/// Pulls every lookup list for a project and merges their items into the local store.
	/// </summary>
	public class FormElementLookupListItemSyncProcessor : BaseSyncProcessor<IFormElementLookupListItemRepository, FormElementLookupListItem>, IFormElementLookupListItemSyncProcessor
	{
		[Dependency]
		public IFormElementLookupListItemRepository FormElementLookupListItemRepository { get; set; }

		/// <summary>
		/// Identifier must be a ProjectIdentifier; the cast throws on anything else.
		/// </summary>
		public override async Task Pull(bool userRequested, object identifier, CancellationToken token)
		{
			// NOTE - We have to pull down all lookup lists because there is no way to know we have new ones without getting the entire lookup list
			// the only way to figure out which lookup lists are changed (or new) is to compare them ourselves after we have pulled them down.
			// Initial data pull, we get the lookup list IDs and then get them one by one.
			var projectIdentifier = (ProjectIdentifier)identifier;
			var requestUri = GetRequestUriForLookupLists(projectIdentifier);
			var result = await TryFetchRemoteEntities<LookupListIdentitiesDto>(requestUri, "Lookup List Identities", AppSettingService.SyncDelay.LookupListEntitiesSyncDelaySeconds, token, userRequested).ConfigureAwait(false);
			var remoteFormElementLookupListItems = new List<FormElementLookupListItem>();
			// If the identities request gives no result, nothing is merged and local items stay as
			// they are.
			if (result.Result != null)
			{
				var lookupListIds = result.Result.LookupListIdentities.Select(x => x.Id).ToList();
				// Lists are fetched one after another; a list with no result is skipped, so its
				// items are missing from the remote set passed to the merge.
				foreach (var lookupListId in lookupListIds)
				{
					var identifierAndId = new Tuple<ProjectIdentifier, Guid>(projectIdentifier, lookupListId);
					requestUri = GetRequestUri(identifierAndId);
					var lookupListResult = await TryFetchRemoteEntities<LookupListDto>(requestUri, "Lookup List Identities", AppSettingService.SyncDelay.LookupListEntitiesSyncDelaySeconds, token, userRequested).ConfigureAwait(false);
					if (lookupListResult.Result != null)
					{
						var lookupListDto = lookupListResult.Result;
						foreach (var lookupListItemDto in lookupListDto.Items)
						{
							// Each item is mapped from its own DTO, then the parent list's fields
							// are mapped onto it.
							var lookupListItem = TeamMapper.Instance.Map<FormElementLookupListItem>(lookupListItemDto);
							lookupListItem = TeamMapper.Instance.Map(lookupListDto, lookupListItem);
							remoteFormElementLookupListItems.Add(lookupListItem);
						}
					}
				}

				// The merge compares every local item against the full remote set, which is why
				// all lists are pulled before it.
				var localFormElementLookupListItems = await FormElementLookupListItemRepository.ReadAll(token).ConfigureAwait(false);
				var mergeMessage = await FormElementLookupListItemRepository.SimpleMergePerformant(localFormElementLookupListItems, remoteFormElementLookupListItems, token).ConfigureAwait(false);
			}
		}

		private string GetRequestUriForLookupLists(ProjectIdentifier projectIdentifier)
		{
			return RequestUriBuilder.BuildEndpoint(projectIdentifier, "Forms/lookupLists");
		}

		/// <summary>
		/// Identifier must be a Tuple of ProjectIdentifier and lookup list Guid, as built in Pull.
		/// </summary>
		protected override string GetRequestUri(object identifier)
		{
			var identifierAndId = (Tuple<ProjectIdentifier, Guid>)identifier;
			var projectIdentifier = identifierAndId.Item1;
            var lookupListId = identifierAndId.Item2;
			return RequestUriBuilder.BuildEndpoint(projectIdentifier, $"Forms/lookupLists/{lookupListId}");
		}
	}
}
