using Field.Mobile.Common.Services.Interfaces;
using Field.Models;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Repositories
{
    /// <summary>
    /// Local store for the history entries of a PCO; it adds only a read by PCO.
    /// </summary>
    public interface IPCOHistoryRepository : IRepository<PCOHistory>
    {
        /// <summary>
		/// Gets a collection of PCOHistorys associated with a specific PCO
		/// <param name="PCOId">The ID of the PCO whose history is returned</param>
		/// <param name="token">The cancellation token.</param>
        /// </summary>
        Task<List<PCOHistory>> ReadPCOHistoryByPCOId(Guid PCOId, CancellationToken token);
    }
}
