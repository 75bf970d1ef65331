/*
 * Refreshes all work items and their properties from the server's single workitems endpoint, which
 * takes no project scope. A pull fetches the list; if the fetch failed it stops, and otherwise it
 * replaces the local items and properties, then raises a success event.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Common.Events;
using Field.DTOs;
using Field.Models;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Sync.Interfaces;
using Unity;

namespace Field.Mobile.Common.Sync.Processors
{
    public class WorkItemSyncProcessor : 
        BaseSyncProcessor<IWorkItemRepository, WorkItem>, 
        IWorkItemSyncProcessor
    {
        [Dependency]
        public IWorkItemRepository WorkItemRepository { get; set; }

        [Dependency]
        public IWorkItemPropertyRepository WorkItemPropertyRepository { get; set; }
        
        /// <summary>
        /// The parameter is ignored, because the endpoint does not depend on any identifier.
        /// </summary>
        public override async Task Pull(bool userRequeted, object parameter, CancellationToken token)
        {
            var requestUri = GetRequestUri(null);
            var response = 
                await TryFetchRemoteEntities<List<WorkItemDto>>(
                        requestUri, 
                        "workitems", 
                        AppSettingService.SyncDelay.WorkItemSyncDelaySeconds, 
                        token, 
                        userRequeted)
                    .ConfigureAwait(false);
            
            var workItemDtos = response.Result;

            if (workItemDtos == null) 
            {
                Logger.Log("Not merging results from WorkItems fetch since exception was thrown");
                return;
            }
            
            await Merge(workItemDtos, token).ConfigureAwait(false);
            
            // The event is keyed by the WorkItem type and sent with SyncKey.None, unlike the tag
            // processor, which sends SyncKey.Tags.
            EventAggregator.GetEvent<SyncSuccessfulEvent<WorkItem>>().Publish(SyncKey.None);
        }

        protected override string GetRequestUri(object identifier) =>
            RequestUriBuilder.BuildEndpoint(
                "workitems");
        
        private async Task Merge(List<WorkItemDto> dtos, CancellationToken token)
        {
            var workItemProperties = new List<WorkItemProperty>();
            // The properties of every DTO are gathered into one flat list, skipping DTOs with null
            // Properties, so both tables can be refreshed in one call each.
            foreach (var dto in dtos)
            {
                if (dto.Properties != null)
                {
                    workItemProperties.AddRange(
                        dto.Properties.Select(WorkItemProperty.MapFromDto));
                }
            }
            
            var asWorkItems = dtos.Select(WorkItem.MapFromDto).ToList();

            // Items are refreshed before properties. An exception in the first call leaves the
            // properties as they were.
            await WorkItemRepository.RefreshAll(asWorkItems, token);
            await WorkItemPropertyRepository.RefreshAll(workItemProperties, token);
            
            Logger.Log("Refreshed all local WorkItems and their properties");
        }
    }
}
