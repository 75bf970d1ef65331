/*
 * Declares storage for work items, listed in full or read by entity type and entity id.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Models;
using Field.Mobile.Common.Services.Interfaces;
using Field.DTOs.Enums;
namespace Field.Mobile.Common.Repositories
{
    public interface IWorkItemRepository:IRepository<WorkItem>
    {
        Task<List<WorkItem>> GetWorkItems(CancellationToken token);
        /// <summary>
        /// Both the entity type and the id are needed, because the id is looked up within one
        /// WorkItemEntityType.
        /// </summary>
        Task<WorkItem> GetWorkItemByEntityId(WorkItemEntityType entityType, long entityId,
            CancellationToken token);
    }
}
