using Field.Mobile.Common.Services.Interfaces;
using Field.Models;
using SQLite;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Repositories
{
    /// <summary>
    /// Holds the totals of a PCO; each PCO has a single PCOTotal.
    /// </summary>
    public interface IPCOTotalRepository : IRepository<PCOTotal>
    {
        /// <summary>
        /// Passing a connection runs the delete inside that caller's transaction.
        /// </summary>
        Task<int> DeletePCOTotalsByPCOId(Guid PCOId, CancellationToken token, SQLiteConnection transaction = null);

        /// <summary>
		/// Gets the PCOTotal associated with a specific PCOClientID
		/// <param name="PCOId">The ID of the PCO whose totals are returned</param>
		/// <param name="token">The cancellation token.</param>
        /// </summary>
        Task<PCOTotal> ReadPCOTotalsByPCOId(Guid PCOId, CancellationToken token);
    }
}
