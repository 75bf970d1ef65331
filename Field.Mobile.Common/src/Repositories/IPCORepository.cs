/*
 * Repository contract for PCO records that adds an id-based delete, single-record lookups and a
 * read of records awaiting send.
 */
using Field.Models;
using System;
using System.Collections.Generic;
using System.Threading;
using Field.Mobile.Common.Services.Interfaces;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Repositories
{
    public interface IPCORepository : IRepository<PCO>
    {
        Task<int> DeletePCOById(Guid pcoId, CancellationToken token);

        /// <summary>
        /// includePendinSignalRResponse defaults to true, so a caller that wants a different set of
        /// pending records must pass false explicitly.
        /// </summary>
        Task<List<PCO>> GetAllRecordsPendingSend(CancellationToken token, bool includePendinSignalRResponse = true);

        /// <summary>
        /// The three single-record lookups differ only by key: pcoId, pcoClientId and signalRId.
        /// </summary>
        Task<PCO> GetPCOById(Guid pcoId, CancellationToken token);

        Task<PCO> GetPCOByClientId(Guid pcoClientId, CancellationToken token);

        Task<PCO> GetPCOBySignalRId(Guid signalRId, CancellationToken token);
    }
}
