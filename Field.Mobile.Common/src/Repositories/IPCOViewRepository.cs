/*
 * Repository contract for PCOView records: project-scoped reads with optional filtering, reads of
 * records awaiting send or in send error, and a lookup by SignalR id.
 */
using Field.Mobile.Common.Services.Interfaces;
using Field.Models;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Repositories
{
    public interface IPCOViewRepository : IRepository<PCOView>
    {
        /// <summary>
        /// projectId is Int64 here, and includeDeleted defaults to true, so callers that want to
        /// exclude deleted records must pass false.
        /// </summary>
        Task<List<PCOView>> ReadAllByProjectId(Int64 projectId, CancellationToken token, bool includeDeleted = true);

        /// <summary>
        /// This read takes the same arguments as ReadAllByProjectId plus a PCOListFilter, with the
        /// same includeDeleted default.
        /// </summary>
        Task<List<PCOView>> ReadAllFilteredByProjectId(Int64 projectId, PCOListFilter filter, CancellationToken token, bool includeDeleted = true);
        Task<List<PCOView>> GetAllRecordsPendingSend(CancellationToken token);

        /// <summary>
		/// Gets a collection of PCOs that have errored on send
        /// </summary>
        Task<List<PCOView>> GetAllRecordsWithSendError(CancellationToken token);

        /// <summary>
        /// Finds one view by its signalRId, mirroring the lookup on IPCORepository.
        /// </summary>
        Task<PCOView> GetPCOBySignalRId(Guid signalRId, CancellationToken token);
    }
}
