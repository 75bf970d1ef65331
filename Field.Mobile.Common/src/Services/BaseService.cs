using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync.Interfaces;
using System.Threading;
using Unity;

namespace Field.Mobile.Common.Services
{
    /// <summary>
    /// The cancellation source is static, so every service derived from this class shares one
    /// token.
    /// </summary>
    public abstract class BaseService : IServiceBase
    {
        private static CancellationTokenSource _cts = new CancellationTokenSource();

        protected static CancellationToken Token => _cts.Token;

        [Dependency] public ISyncManager SyncManager { get; set; }

        [Dependency] public ILogger Logger { get; set; }

        /// <summary>
        /// Cancels all running tasks via _cts.Cancel() then disposes.  Creates a
        /// new cancellation token once the token source is disposed.
        /// </summary>
        public void CancelAllTasks()
        {
            _cts?.Cancel();
            _cts?.Dispose();
            // Tokens read before this call stay cancelled. Only calls that read Token afterwards
            // get a live one.
            _cts = new CancellationTokenSource();
        }
    }
}
