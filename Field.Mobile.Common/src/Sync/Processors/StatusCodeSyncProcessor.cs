/*
 * Pulls status codes for every enterprise stored locally and merges each enterprise's list with
 * the local codes held for it. The identifier passed to Pull is unused; enterprises come from
 * EnterpriseRepository, each fetched with no delay.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Common.Events;
using Field.DTOs;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Models;
using Unity;

namespace Field.Mobile.Common.Sync.Processors
{
	public class StatusCodeSyncProcessor :
		BaseSyncProcessor<IStatusCodeRepository, StatusCode>,
		IStatusCodeSyncProcessor
	{
		[Dependency]
		public IEnterpriseRepository EnterpriseRepository { get; set; }
		
		public override async Task Pull(bool userRequested, object identifier, CancellationToken token)
		{
			// Becomes true once any fetch returns results, so one success event covers the loop.
			// With no enterprises, or every fetch failing, no event is published.
			var anyUpdates = false;
			var enterprises = await EnterpriseRepository.ReadAll(token).ConfigureAwait(false);
			const string entityName = "Status Codes";

			foreach (var enterprise in enterprises)
			{
				var requestUri = RequestUriBuilder.BuildEndpoint(enterprise.Id, "statusCodes");
				var response =
					await TryFetchRemoteEntities<List<StatusCodeDto>>(requestUri, entityName, 0, token, userRequested)
						.ConfigureAwait(false);
				var results = response.Result;

				if (results == null)
				{
					Logger.Log($"Not merging results from {entityName} fetch since exception was thrown");
				}
				else
				{
					anyUpdates = true;
					var remoteList = results.Select(StatusCode.MapFromDto).ToList();
					// Only this enterprise's local codes are compared, so other enterprises' codes
					// are not part of this merge.
					var localList = await Repository.GetStatusCodesByEnterpriseId(enterprise.Id, token).ConfigureAwait(false);
					
					var mergeResultMsg = await Repository
						.SimpleMerge(localList, remoteList, token)
						.ConfigureAwait(false);
		
					Logger.Log(mergeResultMsg);
				}
			}

			if (anyUpdates)
			{
				EventAggregator.GetEvent<EnterpriseSyncSuccessfulEvent>().Publish(EnterpriseSyncKey.StatusCodes);
			}
		}
		
		/// <summary>
		/// Takes an int enterprise ID; Pull builds its URIs directly instead of calling this.
		/// </summary>
		protected override string GetRequestUri(object identifier) =>
			RequestUriBuilder.BuildEndpoint((int)identifier, "statusCodes");
	}
}
