/*
 * Declares the async album store. Besides reads by project or id, it exposes queries over albums'
 * send state, a bool check for records pending push, a way to mark one album failed by client
 * Guid, and a delete by project.
 */
using Field.Models.PhotoManagement;
using Field.Mobile.Common.Services.Interfaces;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Repositories
{
    public interface IAlbumRepository : IRepository<Album>
    {
        Task<List<Album>> GetAlbumsByProjectId(long projectId, CancellationToken token);
        /// <summary>
        /// Overloaded for long and int project ids; an int argument binds to the int overload.
        /// </summary>
        Task<Album> GetRootAlbumByProjectId(long projectId, CancellationToken token);
        Task<Album> GetRootAlbumByProjectId(int projectId, CancellationToken token);
        Task<Album> GetAlbumById(long? albumId, CancellationToken token);
        Task<List<Album>> GetAlbumsPendingSend(CancellationToken token);
        Task<List<Album>> GetAlbumsPendingDelete(CancellationToken token);
        Task<List<Album>> GetAllRecordsPendingSend(CancellationToken token);
        Task<List<Album>> GetRecordsWithSendErrorAsync(CancellationToken token);
        Task<int> DeleteByProjectId(long projectId, CancellationToken token = default);
        Task<bool> HasRecordsPendingPush(CancellationToken token);
        Task UpdateFailedToSend(System.Guid clientId, CancellationToken token);
    }
}
