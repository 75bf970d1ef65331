/*
 * Wraps one GET through RestService into a SyncIdentifier that carries the requested type, the
 * payload and an outcome key, so derived services can read a whole answer without handling
 * exceptions themselves. The status-code check runs after the error check, so 403, 401 and 404
 * replace ErrorOccured and also drop any payload copied from a response marked as successful. A
 * token already cancelled throws to the caller. A cancellation during the request becomes
 * ErrorOccured instead.
 */
using System;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Common.Events;
using Field.DTOs;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Unity;
using DralaRix.Telemetry;
using static Field.Mobile.Common.Helpers.TelemetryPropertyLogBuilder;

namespace Field.Mobile.Common.Services.Rest
{
    /// <summary>
    /// Fetches entities whose ids are not known beforehand (a page of search results, the
    /// enterprises of the user). Unlike a sync processor it keeps no last sync date: each call
    /// reads the whole answer.
    /// </summary>
    public abstract class BaseEntityRestService : IBaseEntityRestService
    {
        /// <summary>
        /// Set by Unity property injection after construction, so it is not available inside a
        /// constructor.
        /// </summary>
        [Dependency]
        public IRestService RestService { get; set; }

        /// <summary>
        /// Used only through ?., so a missing logger just skips the log line.
        /// </summary>
        [Dependency]
        public ILogger Logger { get; set; }

        /// <summary>
        /// Exceptions are caught here: the Key of the result tells the outcome and Result is null
        /// unless the request succeeded.
        /// </summary>
        public async Task<SyncIdentifier<TEntity>> TryFetchRemoteEntities<TEntity>(string requestUri, CancellationToken cancellationToken) where TEntity : class
        {
            // Thrown before the try, so a token cancelled before the call reaches the caller as an
            // exception, not as a key.
            cancellationToken.ThrowIfCancellationRequested();
            // The type is set before the request, so even a failed result names what was asked
            // for.
            var fetchResult = new SyncIdentifier<TEntity> { SyncModelType = typeof(TEntity) };
            try
            {
                var results = await RestService.GetMobileResponse<TEntity>(requestUri, cancellationToken).ConfigureAwait(false);
                // A null response leaves Key at its initial value and Result null.
                if (results != null)
                {
                    if (!results.HasError)
                    {
                        fetchResult.Result = results.Result;
                    }
                    else
                    {
                        fetchResult.Key = FailedSyncKey.ErrorOccured;
                        // The error text goes to telemetry; nothing is thrown and Result stays
                        // null.
                        Telemetry.TrackEvent("Common", GetType().Name, nameof(TryFetchRemoteEntities), BuildRestErrorLog(results.ErrorMessage));
                    }

                    // Example: a response with HasError false and status 404 first has its Result
                    // copied, then this switch sets NotFound and clears that Result again.
                    switch (results.HttpStatusCode)
                    {
                        case HttpStatusCode.Forbidden:
                            fetchResult.Key = FailedSyncKey.Forbidden;
                            fetchResult.Result = default;
                            break;
                        case HttpStatusCode.Unauthorized:
                            fetchResult.Key = FailedSyncKey.UnAuthorized;
                            fetchResult.Result = default;
                            break;
                        case HttpStatusCode.NotFound:
                            fetchResult.Key = FailedSyncKey.NotFound;
                            fetchResult.Result = default;
                            break;
                    }
                }
            }
            catch (OperationCanceledException e)
            {
                // Cancellation during the request is logged but not sent to telemetry, unlike the
                // other exceptions below.
                Logger?.Log($"Task cancelled while fetching {requestUri}: {e.Message}");
                fetchResult.Key = FailedSyncKey.ErrorOccured;
            }
            catch (Exception e)
            {
                Logger?.Log($"Exception fetching {requestUri}: {e.Message}");
                Telemetry.TrackException(nameof(TryFetchRemoteEntities), e);
                fetchResult.Key = FailedSyncKey.ErrorOccured;
            }

            return fetchResult;
        }
    }
}
