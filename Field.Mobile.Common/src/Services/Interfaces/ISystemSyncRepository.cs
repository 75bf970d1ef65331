/*
 * Extends the repository for BackendVersion records with one awaitable call that reads the stored
 * backend version.
 */
using Field.Models;
using Field.Mobile.Common.Repositories;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Services.Interfaces
{
    public interface ISystemSyncRepository : IRepository<BackendVersion>
    {
        Task<BackendVersion> ReadBackendVersion(CancellationToken token);    
    }
}
