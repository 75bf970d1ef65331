/*
 * Lets a sync processor push local changes, check for pending pushes and list entities currently
 * pushing or failed, all cancellable.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Models;

namespace Field.Mobile.Common.Sync.Interfaces
{
    public interface IPushRecords
    {
        Task<PushResult> Push(CancellationToken token);

        Task<bool> HasPendingPush(CancellationToken token);
        
        Task<List<SyncingEntity>> GetCurrentlyPushingAndErrored(CancellationToken token);
    }
}
