using Field.Mobile.Common.Services.Interfaces;
using Field.Models;
using SQLite;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Repositories
{
    /// <summary>
    /// Local store for PCO items, with lookups by PCO, item id and SignalR id, and queues for
    /// reorder and sync.
    /// </summary>
    public interface IPCOItemRepository : IRepository<PCOItem>
    {
        /// <summary>
        /// Deletes all PCOItems associated with a specific PCO
        /// </summary>
        Task<int> DeletePCOItemsByPCOId(Guid PCOId, CancellationToken token, SQLiteConnection transaction = null);

        /// <summary>
		/// Gets a collection of PCOItems associated with a specific PCO
		/// <param name="PCOId">The ID of the PCO whose items are returned</param>
		/// <param name="token">The cancellation token.</param>
        /// </summary>
        Task<List<PCOItem>> ReadPCOItemsByPCOId(Guid PCOId, CancellationToken token, bool includePendingDelete = true);

        /// <summary>
        /// Looks up one item by its own id, not by its PCO.
        /// </summary>
        Task<PCOItem> ReadPCOItemByItemId(Guid PCOItemId, CancellationToken token);

        /// <summary>
        /// Finds the local item that matches an id carried in a SignalR message.
        /// </summary>
        Task<PCOItem> GetPCOItemBySignalRId(Guid signalRId, CancellationToken token);

        /// <summary>
        /// Items whose cost order has changed and is still to be sent.
        /// </summary>
        Task<List<PCOItem>> GetAllPendingCostReorder(CancellationToken token);

        Task<List<PCOItem>> GetAllPendingMarkupReorder(CancellationToken token);

        Task<List<PCOItem>> GetAllPendingAddOnReorder(CancellationToken token);

        /// <summary>
        /// Rows marked for deletion are left out unless includePendingDelete is true.
        /// </summary>
        Task<List<PCOItem>> GetAllRecordsPendingSend(CancellationToken token, bool includePendingDelete = false);

        /// <summary>
		/// Gets a collection of PCOItems that have errored on send
        /// </summary>
        Task<List<PCOItem>> GetAllRecordsWithSendError(CancellationToken token);
    }
}
