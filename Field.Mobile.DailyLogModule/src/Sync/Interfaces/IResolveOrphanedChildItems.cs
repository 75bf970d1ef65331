using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Sync;
using Field.Models;

namespace Field.Mobile.DailyLogModule.Sync.Interfaces
{
    /// <summary>
    /// Repairs child entries that still lack a daily log id, for example when the parent synced
    /// before UpdateChildItemsWithDailyLogId ran.
    /// </summary>
    public interface IResolveOrphanedChildItems
    {
        /// <summary>
        /// This method will find orphaned child items for the Daily log module and save them to the database
        /// </summary>
        Task ResolveChildrenWithMissingDailyLogIds(CancellationToken token);
    }
}
