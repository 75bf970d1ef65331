/*
 * Repository contract for Package records: single reads by integer id, clientId or description, a
 * per-project list, send-tracking reads, and a marker for failed sends.
 */
using Field.Mobile.Common.Services.Interfaces;
using Field.Models;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Repositories
{
    public interface IPackageRepository : IRepository<Package>
    {
        /// <summary>
        /// The three single reads differ only by key, and each token defaults to none.
        /// </summary>
        Task<Package> GetPackage(int id, CancellationToken cancellationToken = default(CancellationToken));

        Task<Package> GetPackageByClientId(Guid clientId, CancellationToken cancellationToken = default(CancellationToken));

        Task<Package> GetPackageByDescription(string description, CancellationToken cancellationToken = default(CancellationToken));

        Task<List<Package>> GetPackagesForProject(int projectId, CancellationToken cancellationToken = default(CancellationToken));

        Task<List<Package>> GetAllRecordsPendingSend(CancellationToken token);

        /// <summary>
		/// Gets a collection of Packages that have errored on send
        /// </summary>
        Task<List<Package>> GetAllRecordsWithSendError(CancellationToken token);

        /// <summary>
        /// Takes only the package clientId rather than the Package itself, so the caller identifies
        /// the record by key.
        /// </summary>
        Task UpdateFailedToSend(Guid packageClientId, CancellationToken token);
    }
}
