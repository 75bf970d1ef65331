/*
 * Provides shared pull and push plumbing for sync processors, with collaborators filled in by
 * Unity property injection. A pull goes through TryFetchRemoteEntities, which asks CanSync whether
 * the delay, the connection and demo mode allow a request. It then adds the last server sync date
 * as a query parameter, calls the REST service, and turns the HTTP outcome into a SyncIdentifier
 * holding a FailedSyncKey and a result. FetchEntitiesForEnterprises repeats this for each
 * enterprise. Pushes are serialized by a static flag that TryGetPushLock sets and FinishPush or
 * ReleasePushLockOnException clears, while NotifyIfErrorOccured turns a failure key into events.
 */
using Common.Events;
using Field.DTOs;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Settings;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Mobile.Common.Sync.Processors;
using Field.Models;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Unity;
using DralaRix.Telemetry;
using static Field.Mobile.Common.Helpers.TelemetryPropertyLogBuilder;

namespace Field.Mobile.Common.Sync.Processors
{
    public abstract class BaseSyncProcessor<TRepository, TModel> : ISyncProcessor<TModel>
        where TRepository : IRepository<TModel>
        where TModel : ISyncableModel
    {
        /// <summary>
        /// Static fields of a generic class exist once per closed type, so processors with the same
        /// type arguments share this lock and flag, while other model types push independently.
        /// </summary>
        protected static readonly object PushLock = new object();
        protected static bool _isPushing;

        [Dependency] public ILogger Logger { get; set; }

        [Dependency] public IRestService RestService { get; set; }

        [Dependency] public IConnectionService TeamConnectionService { get; set; }

        [Dependency] public IEventAggregator EventAggregator { get; set; }

        [Dependency] public TRepository Repository { get; set; }

        [Dependency] public ISyncInfoService SyncInfoService { get; set; }

        [Dependency] public IAppSettingService AppSettingService { get; set; }

        public abstract Task Pull(bool userRequested, object identifier, CancellationToken token);

        /// <summary>
        /// Reads the last sync time under the key GetRequestUri builds for the identifier; this
        /// matches the key TryFetchRemoteEntities records only when the subclass fetched from that
        /// same URI.
        /// </summary>
        public async Task<DateTimeOffset?> GetLastSyncTime(object identifier, CancellationToken token)
        {
            string syncKey = GetRequestUri(identifier);
            var lastSyncTime = await SyncInfoService.GetLastSyncDateTimeForKey(syncKey, token)
                .ConfigureAwait(false);
            return lastSyncTime;
        }
        protected void LogException(Exception e)
        {
            Logger.Log("Exception fetching remote data: " + e.Message);
            Telemetry.TrackException("LogException", e, new Dictionary<string, string>());
        }

        protected async Task<bool> CanSync(string requestUri, string entityName, int syncDelaySeconds, bool userRequested)
        {
            // A user request short-circuits the delay check, so GetCanSyncAgain is not consulted,
            // but connection and demo mode still apply. Example: with a 30 second delay and no
            // user request, a false from GetCanSyncAgain blocks the sync.
            bool canSyncAgain = userRequested || await SyncInfoService.GetCanSyncAgain(requestUri, syncDelaySeconds).ConfigureAwait(false);
            bool isOnline = TeamConnectionService.CheckConnection(CancellationToken.None);
            bool isNotSyncing = !canSyncAgain || !isOnline || AppSettingService.AppInDemoMode;

            if (isNotSyncing)
            {
                // The message depends only on canSyncAgain, so once the delay is met any other
                // blocking reason, demo mode included, is logged with the connection message.
                string notSyncingLogMsg = canSyncAgain ? "No internet connection detected" : $"Skipping {entityName} sync due to {syncDelaySeconds} second delay not being met yet";
                Logger.Log(notSyncingLogMsg);
                // Listeners get NotSyncingEvent for every refused attempt, whatever the reason.
                EventAggregator.GetEvent<NotSyncingEvent>().Publish();
                return false;
            }

            return true;
        }

        protected async Task<SyncIdentifier<TEntity>> TryFetchRemoteEntities<TEntity>(string requestUri, string entityName, int syncDelaySeconds, CancellationToken cancellationToken, bool userRequested)
            where TEntity : class
        {

            // A cancellation already requested throws here, outside the try, and reaches the
            // caller; one seen after the request is caught below and becomes ErrorOccured.
            cancellationToken.ThrowIfCancellationRequested();
            var fetchResult = new SyncIdentifier<TEntity>();
            fetchResult.SyncModelType = typeof(TEntity);
            bool canSync = await CanSync(requestUri, entityName, syncDelaySeconds, userRequested)
                .ConfigureAwait(false);
            if (!canSync)
            {
                // Every CanSync refusal is reported as Offline with a null Result, even when the
                // cause was the delay or demo mode.
                fetchResult.Key = FailedSyncKey.Offline;
                fetchResult.Result = null;
                return fetchResult;
            }

            // This lookup, CanSync and the query building sit outside the try, so their exceptions
            // propagate to the caller instead of becoming ErrorOccured.
            DateTimeOffset? lastSyncServerDate = await SyncInfoService.GetServerSyncDateTimeForKey(requestUri, cancellationToken);
            var lastSyncUri = RequestUriBuilder.GetLastSyncQueryParam(requestUri, lastSyncServerDate);
            try
            {
                MobileResponse<TEntity> results;

                // Disposing the tracker at the end of the using block ends the timing of the
                // request; Properties may be null, hence the conditional Add.
                using (var timeTracker = Telemetry.TrackTime("Sync"))
                {
                    timeTracker.Properties?.Add("SyncUri", requestUri);
                    results = await RestService.GetMobileResponse<TEntity>(lastSyncUri, cancellationToken)
                .ConfigureAwait(false);
            }
                cancellationToken.ThrowIfCancellationRequested();

                // A null response leaves Key at its default and Result null.
                if (results != null)
                {
                    if (!results.HasError)
                    {
                        // Sync info is recorded only for an error-free response, stamped with the
                        // server's ResponseDate under the request URI as key.
                        await SyncInfoService.UpdateSyncInfoForSyncKey(requestUri, null, results.ResponseDate, cancellationToken)
                            .ConfigureAwait(false);
                        fetchResult.Result = results.Result;
                        fetchResult.Key = FailedSyncKey.None;
                    }
                    else
                    {
                        var eventLog = BuildRestErrorLog(results.ErrorMessage);
                        Telemetry.TrackEvent("Common", GetType().Name, nameof(TryFetchRemoteEntities), eventLog);
                    }

                    // The status switch runs after the error check and overrides its Key;
                    // PaymentRequired keeps the Key set above, which stays at its default when
                    // HasError was true; unlisted codes with an error are reported as ErrorOccured.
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
                        // OK clears the failure key only when the response has no error, and keeps
                        // Result as set above.
                        case HttpStatusCode.OK:
                            fetchResult.Key = results.HasError ? FailedSyncKey.ErrorOccured : FailedSyncKey.None;
                            break;
                        case HttpStatusCode.PaymentRequired:
                            break;
                        default:
                            if (results.HasError)
                            {
                                fetchResult.Key = FailedSyncKey.ErrorOccured;
                                fetchResult.Result = default;
                            }
                            break;
                    }
                }
            }
            catch (OperationCanceledException e)
            {
                Logger.Log("Task cancelled while fetching remote " + entityName + ": " + e.Message);
                fetchResult.Result = default;
                fetchResult.Key = FailedSyncKey.ErrorOccured;
            }
            catch (Exception e)
            {
                // Any other failure from the request or the sync-info update is logged and
                // tracked, then reported as ErrorOccured with a null Result.
                LogException(e);
                fetchResult.Result = default;
                fetchResult.Key = FailedSyncKey.ErrorOccured;
            }

            Logger.Log("Finished fetch for new " + entityName);

            return fetchResult;
        }

        /// <summary>
        /// Fetches one endpoint for each enterprise in turn, with a delay of 0 seconds, and
        /// concatenates the converted results. A refused or failed enterprise contributes nothing,
        /// so the list is never null and a failure looks the same as an empty answer; no
        /// enterprises give an empty list. Example: three enterprises where the second is forbidden
        /// and the others return 2 and 5 DTOs yield 7 entities.
        /// </summary>
        protected async Task<List<TEntity>> FetchEntitiesForEnterprises<TEntity, TDto>(string endpoint,
            IEnumerable<Enterprise> enterprises,
            string entityName, Func<TDto, TEntity> converter,
            CancellationToken ct,
            bool userRequested)
            where TEntity : class
            where TDto : class
        {
            var totalEntities = new List<TEntity>();

            foreach (var enterprise in enterprises)
            {
                ct.ThrowIfCancellationRequested();

                var requestUri = RequestUriBuilder.BuildEndpoint(enterprise.Id, endpoint);
                
                var response = await TryFetchRemoteEntities<List<TDto>>(requestUri, entityName, 0, ct, userRequested)
                    .ConfigureAwait(false);
                var result = response.Result ?? new List<TDto>();

                // Select is lazy, but AddRange enumerates it at once, so converter runs here for
                // each DTO.
                var entities = result.Select(converter);
                totalEntities.AddRange(entities);
            }

            return totalEntities;
        }

        /// <summary>
        /// Test and set happen under one lock, so two callers cannot both see the flag clear. A
        /// true result obliges the caller to release the flag later through FinishPush or
        /// ReleasePushLock.
        /// </summary>
        protected bool TryGetPushLock()
        {
            lock (PushLock)
            {
                if (_isPushing)
                {
                    return false;
                }

                _isPushing = true;
                return true;
            }
        }

        protected void ReleasePushLock()
        {
            lock (PushLock)
            {
                _isPushing = false;
            }
        }

        /// <summary>
        /// Runs a push that holds the lock; an exception releases the lock before it is rethrown,
        /// so later pushes are not refused.
        /// </summary>
        protected async Task<PushResult> ReleasePushLockOnException(Func<Task<PushResult>> push)
        {
            // A push that returns normally leaves the lock held unless it called FinishPush or
            // ReleasePushLock itself.
            try
            {
                return await push().ConfigureAwait(false);
            }
            catch
            {
                ReleasePushLock();
                throw;
            }
        }

        /// <summary>
        /// Releases the push lock before building the result, so returning this value ends the
        /// push.
        /// </summary>
        protected PushResult FinishPush(PushResultType resultType, string message)
        {
            ReleasePushLock();
            return new PushResult
            {
                PushResultType = resultType,
                Message = message
            };
        }

        /// <summary>
        /// Returns true when the caller should skip merging. For Offline, SyncFailedEvent is
        /// published only when the sync was not user-requested, and CanSync has already sent
        /// NotSyncingEvent. Each error or HTTP failure key publishes it. None and unlisted keys
        /// return false with no event.
        /// </summary>
        protected bool NotifyIfErrorOccured<TIdentifier>(FailedSyncKey syncKey, TIdentifier identifier, string endpoint, bool userRequested = false)
        {
            var result = false;
            switch (syncKey)
            {
                case FailedSyncKey.None:
                    break;
                case FailedSyncKey.Offline:
                    if (!userRequested)
                    {
                        var syncIdentifier = new SyncIdentifier<TIdentifier> { Result = identifier, Key = syncKey };
                        EventAggregator.GetEvent<SyncFailedEvent<SyncIdentifier<TIdentifier>>>().Publish(syncIdentifier);
                    }

                    Logger.Log($"Not merging results from {endpoint} fetch, offline");
                    result = true;
                    break;
                case FailedSyncKey.ErrorOccured:
                case FailedSyncKey.UnAuthorized:
                case FailedSyncKey.Forbidden:
                case FailedSyncKey.NotFound:
                    var syncIdentifierFailed = new SyncIdentifier<TIdentifier> { Result = identifier, Key = syncKey };
                    EventAggregator.GetEvent<SyncFailedEvent<SyncIdentifier<TIdentifier>>>().Publish(syncIdentifierFailed);
                    Logger.Log($"Not merging results from {endpoint} fetch since request failed");
                    result = true;
                    break;
                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// The returned endpoint also serves as the sync-info key that GetLastSyncTime reads.
        /// </summary>
        protected abstract string GetRequestUri(object identifier);
    }
}
