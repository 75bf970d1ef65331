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
    /// Local store for PCO markups, keyed by PCO and by PCO item, with sync queries.
    /// </summary>
    public interface IPCOMarkupRepository : IRepository<PCOMarkup>
    {
        /// <summary>
        /// Passing a connection runs the delete inside that caller's transaction; returns the count
        /// of rows removed.
        /// </summary>
        Task<int> DeletePCOMarkupByPCOId(Guid PCOId, CancellationToken token, SQLiteConnection transaction = null);

        /// <summary>
		/// Gets a collection of PCOMarkups associated with a specific PCOClientID
		/// <param name="PCOId">The ID of the PCO whose markups are returned</param>
		/// <param name="token">The cancellation token.</param>
        /// </summary>
        Task<List<PCOMarkup>> ReadPCOMarkupsByPCOId(Guid PCOId, CancellationToken token);

        /// <summary>
        /// Gets a collection of PCOMarkups associated with a specific PCOItemClientID
        /// <param name="pcoItemId">The ID of the PCOItem whose markups are returned</param>
        /// <param name="token">The cancellation token.</param>
        /// </summary>
        Task<List<PCOMarkup>> ReadPCOMarkupsByPCOItemId(Guid pcoItemId, CancellationToken token);

        /// <summary>
        /// Unlike the cost and item repositories, this takes no includePendingDelete flag.
        /// </summary>
        Task<List<PCOMarkup>> GetAllRecordsPendingSend(CancellationToken token);

        /// <summary>
		/// Gets a collection of PCOMarkups that have errored on send
        /// </summary>
        Task<List<PCOMarkup>> GetAllRecordsWithSendError(CancellationToken token);
    }
}
