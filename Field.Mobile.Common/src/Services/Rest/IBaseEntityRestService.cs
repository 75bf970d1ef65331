using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Sync;

namespace Field.Mobile.Common.Services.Rest
{
    // This interface is used for pulling several new entities, without knowing their ids beforehand
    public interface IBaseEntityRestService
    {
        Task<SyncIdentifier<TEntity>> TryFetchRemoteEntities<TEntity>(string requestUri,
            CancellationToken cancellationToken) where TEntity : class;
    }
}
