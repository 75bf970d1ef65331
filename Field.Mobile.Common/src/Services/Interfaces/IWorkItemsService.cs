using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Sync;
using Field.Models;

namespace Field.Mobile.Common.Services.Interfaces
{
    /// <summary>
    /// Both calls fall back to local data when the backend cannot be reached, so a result may be
    /// stale.
    /// </summary>
    public interface IWorkItemsService
    {
        /// <summary>
        /// Gets the latest (most recently opened) work items from the backend, falling back to the user's local data
        /// </summary>
        /// <param name="token">token to allow cancelation</param>
        /// <returns>A list of the work items</returns>
        Task<List<WorkItem>> GetWorkItemsAsync(CancellationToken token);

        /// <summary>
        /// Gets the specific work item from the backend, falling back to the user's local data
        /// </summary>
        /// <param name="itemIdentifier">Identifier for the item to get</param>
        /// <param name="token">token to allow cancelation</param>
        /// <returns>A list of the work items</returns>
        Task<WorkItem> GetWorkItemAsync(ProjectItemIdentifier itemIdentifier, CancellationToken token);
    }
}
