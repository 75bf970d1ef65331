/*
 * Declares one awaitable call that builds the WorkItem associated with a given SyncingEntity.
 */
using Field.Models;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Models;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Services.Interfaces
{
    public interface ISyncingEntityService
    {
        Task<WorkItem> BuildAssociatedWorkItem(SyncingEntity syncingEntity);
    }
}
