/*
 * Pulls a project's spec sections from the server and merges them into the local repository. Pull
 * builds the URI from a ProjectIdentifier and fetches with the configured spec-section delay. On
 * success it merges and publishes ProjectSyncSuccessfulEvent with the SpecSections key.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Common.Events;
using Field.DTOs;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Models;

namespace Field.Mobile.Common.Sync.Processors
{
	public class SpecSectionSyncProcessor :
		BaseSyncProcessor<ISpecSectionRepository, SpecSection>,
		ISpecSectionSyncProcessor
	{
		public override async Task Pull(bool userRequested, object identifier, CancellationToken token)
		{
			var requestUri = GetRequestUri(identifier);
			var response = await TryFetchRemoteEntities<List<SpecSectionDto>>(
				requestUri, "Spec Sections", AppSettingService.SyncDelay.SpecSectionSyncDelaySeconds, token, userRequested);
			var specSectionResults = response.Result;

			// A null result means the fetch failed, so nothing is merged and no success event is
			// published.
			if (specSectionResults == null)
			{
				Logger.Log("Not merging results from project spec sections fetch since exception was thrown");
				return;
			}

			var specSections = specSectionResults.Select(SpecSection.MapFromDto).ToList();
			
			var mergeResult = await Repository.SimpleMerge(specSections, token)
				.ConfigureAwait(false);
			
			Logger.Log(mergeResult);
			
			EventAggregator.GetEvent<ProjectSyncSuccessfulEvent>().Publish(ProjectSyncKey.SpecSections);
		}
		
		/// <summary>
		/// The identifier must be a ProjectIdentifier; any other type fails the cast.
		/// </summary>
		protected override string GetRequestUri(object identifier) =>
			RequestUriBuilder.BuildEndpoint((ProjectIdentifier)identifier, "specSections");
	}
}
