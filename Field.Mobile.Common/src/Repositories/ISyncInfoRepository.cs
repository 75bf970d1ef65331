/*
 * Declares storage for sync info, adding one lookup by sync key and user Guid.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Field.Models;
using Field.Mobile.Common.Services.Interfaces;
namespace Field.Mobile.Common.Repositories
{
    public interface ISyncInfoRepository:IRepository<SyncInfo>
    {
        Task<SyncInfo> GetSyncInfoBySyncKeyAndUserId(string syncKey, Guid userId, CancellationToken token);
    }
}
