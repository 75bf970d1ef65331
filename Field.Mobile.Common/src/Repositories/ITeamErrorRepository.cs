/*
 * Declares storage for team errors, which are inserted, upserted, read and deleted per item.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Models;
namespace Field.Mobile.Common.Repositories
{
    /// <summary>
    /// Does not extend IRepository, so it exposes only these four members.
    /// </summary>
    public interface ITeamErrorRepository
    {
        Task InsertItemTeamErrors(List<TeamError> errors, CancellationToken token);
        Task UpsertItemTeamErrors(List<TeamError> errors, CancellationToken token);
        /// <summary>
        /// Read and delete are keyed by a parameter named rfiClientId.
        /// </summary>
        Task DeleteItemTeamErrors(Guid rfiClientId, CancellationToken token);
        Task<List<TeamError>> GetItemTeamErrors(Guid rfiClientId, CancellationToken token);
    }
}
