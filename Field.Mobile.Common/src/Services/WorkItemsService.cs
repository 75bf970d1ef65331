using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Field.DTOs.Enums;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Models;
using Unity;

namespace Field.Mobile.Common.Services
{
    /// <summary>
    /// The user's work items ("Assigned to me"): the stored items that a hosted module shows (each
    /// module keeps its own kinds, leaving out drafts and the like), soonest due first; items
    /// with no due date come last, newest first. A cancelled read gives an empty list.
    /// </summary>
    public class WorkItemsService : BaseService, IWorkItemsService
    {
        [Dependency]
        public IWorkItemRepository WorkItemRepository { get; set; }

        [Dependency]
        public IHostedModuleService HostedModuleService { get; set; }

        [Dependency]
        public ICustomResourceStringService CustomResourceStringService { get; set; }

        public async Task<List<WorkItem>> GetWorkItemsAsync(CancellationToken token)
        {
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    var allWorkItems = await WorkItemRepository.GetWorkItems(linkedCts.Token).ConfigureAwait(false) ?? new List<WorkItem>();
                    var workItems = new List<WorkItem>();
                    foreach (var module in HostedModuleService.GetModuleItems())
                    {
                        workItems.AddRange(await module.FilterWorkItems(allWorkItems, linkedCts.Token).ConfigureAwait(false) ?? new List<WorkItem>());
                    }

                    foreach (var workItem in workItems)
                    {
                        workItem.CustomModuleName = CustomResourceStringService?.GetCustomModuleNameForEnterprise(workItem.EnterpriseId, (WorkItemEntityType)workItem.EntityTypeId);
                    }

                    return workItems.Distinct()
                        .OrderBy(workItem => workItem.DueDate.HasValue ? 0 : 1)
                        .ThenBy(workItem => workItem.DueDate)
                        .ThenByDescending(workItem => workItem.CreatedDate)
                        .ToList();
                }
                catch (OperationCanceledException)
                {
                    return new List<WorkItem>();
                }
            }
        }

        /// <summary>
        /// The listed work item of the record the identifier names (by server id, or by client id
        /// for a record the server has not numbered), or null.
        /// </summary>
        public async Task<WorkItem> GetWorkItemAsync(ProjectItemIdentifier itemIdentifier, CancellationToken token)
        {
            var workItems = await GetWorkItemsAsync(token).ConfigureAwait(false);
            return workItems.FirstOrDefault(workItem =>
            {
                var identifier = new ProjectItemIdentifier(workItem);
                return identifier.ItemEntityType == itemIdentifier.ItemEntityType && (itemIdentifier.ItemId != 0
                    ? identifier.ItemId == itemIdentifier.ItemId
                    : identifier.ItemClientId == itemIdentifier.ItemClientId);
            });
        }
    }
}
