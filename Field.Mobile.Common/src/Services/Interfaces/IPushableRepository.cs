/*
 * Extends the generic repository for offline models with queries for records waiting to be sent,
 * waiting to be deleted or that failed to send. It also has members that apply a server result or
 * record a send failure.
 */
using Field.Models;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.Common.Services.Interfaces
{
    public interface IPushableRepository<TModel> : IRepository<TModel> where TModel : OfflineModelBase
    {
        Task<IEnumerable<TModel>> GetAllPendingSend(CancellationToken token);
        Task<IEnumerable<TModel>> GetAllPendingDelete(CancellationToken token);
        Task<IEnumerable<TModel>> GetAllFailedToSend(CancellationToken token);
        Task UpdateFromServer(TModel model, CancellationToken token);
        /// <summary>
        /// Records the failure by the model's client Guid, so only that id is needed.
        /// </summary>
        Task UpdateFailedToSend(System.Guid modelClientId, CancellationToken token);
    }
}
