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
    /// Local store for the costs of a PCO, keyed by PCO and by PCO item, with queries for sync.
    /// </summary>
    public interface IPCOCostRepository : IRepository<PCOCost>
    {
        /// <summary>
        /// Passing a connection runs the delete inside that caller's transaction; returns the count
        /// of rows removed.
        /// </summary>
        Task<int> DeletePCOCostByPCOId(Guid PCOId, CancellationToken token, SQLiteConnection transaction = null);

        /// <summary>
        /// By default rows marked for deletion are included; pass false to hide them from views.
        /// </summary>
        Task<List<PCOCost>> ReadPCOCostsByPCOId(Guid PCOId, CancellationToken token, bool includePendingDelete = true);

        /// <summary>
		/// Gets a collection of PCOCosts associated with a specific PCOItemClientID
		/// <param name="pcoItemId">The ID of the PCOItem whose costs are returned</param>
		/// <param name="token">The cancellation token.</param>
        /// </summary>
        Task<List<PCOCost>> ReadPCOCostsByPCOItemId(Guid pcoItemId, CancellationToken token);

        /// <summary>
        /// Rows marked for deletion are left out by default, unlike ReadPCOCostsByPCOId.
        /// </summary>
        Task<List<PCOCost>> GetAllRecordsPendingSend(CancellationToken token, bool includePendingDelete = false);

        Task<List<PCOCost>> GetAllRecordsWithSendError(CancellationToken token);
    }
}
