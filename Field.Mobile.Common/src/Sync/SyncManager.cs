/*
 * Coordinates background pulls and pushes of syncable models for the app. The public start methods
 * queue fire-and-forget work on the thread pool and return at once. That work first rejects
 * duplicates using the active type lists and the active item dictionary, then waits on a
 * semaphore: seven slots shared by whole-type and single-item pulls, and three for push passes.
 * Start and finish of each pull are broadcast through BackgroundSyncChangedEvent. Processors are
 * resolved from the Unity container by matching registrations, and pushes walk the static
 * ProcessorsThatPush list. All work shares one lazily created cancellation source, which
 * CancelAllRequests cancels, discards and follows by clearing the tracking collections.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Models;
using Prism.Events;
using Unity;
using Xamarin.Essentials;
using System.Linq;
using Field.Mobile.Common.Models;
using DralaRix.Telemetry;

namespace Field.Mobile.Common.Sync
{
    public class SyncManager : ISyncManager
    {
        /// <summary>
        /// The locks are static while the collections they guard belong to each instance, so every
        /// SyncManager instance contends on the same three locks.
        /// </summary>
        private static readonly object PullLock = new object();
        private static readonly object PushLock = new object();
        private static readonly object ItemPullLock = new object();

        /// <summary>
        /// Shared by all instances. Push passes, pending checks and entity queries each iterate
        /// over a copy of it, so types added during an iteration are picked up on the next one.
        /// </summary>
        public static readonly List<Type> ProcessorsThatPush = new List<Type>();

        private CancellationTokenSource _cts;

        [Dependency]
        public IEventAggregator EventAggregator { get; set; }

        [Dependency]
        public IConnectionService ConnectionService { get; set; }

        [Dependency]
        public IEnterpriseRepository EnterpriseRepository { get; set; }
        public IUnityContainer UnityContainer { get; set; }
        public ILogger Logger { get; set; }

        /// <summary>
        /// Created on first read. After CancelAllRequests sets the field to null, the next read
        /// builds a fresh, uncancelled source, so requests started later are not cancelled on
        /// arrival.
        /// </summary>
        private CancellationTokenSource Cts => _cts ?? (_cts = new CancellationTokenSource());

        /// <summary>
        /// A single semaphore sized by this value serves both PullAsync and PullItemAsync, so up to
        /// seven pulls of either kind run at once.
        /// </summary>
        private const int MaxPullRequests = 7;
        private const int MaxPushRequests = 3;

        private readonly List<Type> _activePullTypes = new List<Type>();
        private readonly List<Type> _activePushTypes = new List<Type>();
        /// <summary>
        /// Keyed by the item value alone, so the same key pulled under two different model types
        /// counts as one active item and the second request is ignored.
        /// </summary>
        private readonly ConcurrentDictionary<object, Type> _activePullItems = new ConcurrentDictionary<object, Type>();

        private readonly SemaphoreSlim _pullThrottler = new SemaphoreSlim(MaxPullRequests);
        private readonly SemaphoreSlim _pushThrottler = new SemaphoreSlim(MaxPushRequests);

        /// <summary>
        /// Only the logger and container come through the constructor. EventAggregator,
        /// ConnectionService and EnterpriseRepository are filled by Unity property injection and
        /// must be set before any start method runs.
        /// </summary>
        public SyncManager(ILogger logger, IUnityContainer unityContainer)
        {
            Logger = logger;
            UnityContainer = unityContainer;
        }

        public void CancelAllRequests()
        {
            // Reset the CTS so if the app goes into the background and then back into the foreground
            // we don't get stuck with calls that never sync.
            Cts.Cancel();
            _cts = null;

            // Clear cancelled requests from queue
            ClearPullQueue();
            // Clearing the tracking collections lets later requests for the same types and items
            // start instead of being rejected as duplicates. Tasks already running still finish,
            // and their later removals from the cleared collections do nothing.
            ClearPullItemQueue();
            ClearPushQueue();
        }

        /// <summary>
        /// Returns immediately. The item pull runs on a thread-pool thread, where the processor is
        /// resolved, so a missing processor is only logged there. The push is queued separately
        /// whether or not the pull was accepted.
        /// </summary>
        public void StartBackgroundPull<TSyncableModel, TKey>(
            TKey item,
            bool userRequestedRefresh,
            bool shouldPush = true,
            bool forceIgnoreSyncTimer = false)
            where TSyncableModel : ISyncableModel
        {
            Logger.Log($"Start background pull for item {typeof(TSyncableModel)} : {item}");

            // Start the background threads
            ThreadPool.QueueUserWorkItem(
                async callback => await PullItemAsync<TSyncableModel, TKey>(item, userRequestedRefresh, forceIgnoreSyncTimer).ConfigureAwait(false));

            // The push runs independently of the pull just queued; nothing orders the two, and
            // they may overlap.
            StartBackgroundPush(shouldPush);
        }

        /// <summary>
        /// Unlike the item overload, the processor is resolved on the caller's thread before
        /// anything is queued.
        /// </summary>
        public void StartBackgroundPull<TSyncableModel>(bool userRequested, object parameter, bool shouldPush = true)
            where TSyncableModel : ISyncableModel
        {
            Logger.Log($"Start background pull for all {typeof(TSyncableModel)}");

            // Fetch the process to use
            var syncProcessor = GetSyncProcessorByModel<TSyncableModel>();
            // With no processor, neither the pull nor the push is started, even when shouldPush is
            // true.
            if (syncProcessor == null)
            {
                return;
            }

            // Start the background threads
            ThreadPool.QueueUserWorkItem(
                async callback =>
                await
                    PullAsync(syncProcessor, parameter, Cts.Token, userRequested).ConfigureAwait(false));

            StartBackgroundPush(shouldPush);
        }

        /// <summary>
        /// Yields null when no processor is registered or the lookup is cancelled; any other
        /// exception from the processor reaches the caller.
        /// </summary>
        public async Task<DateTimeOffset?> GetLastSyncDate<TSyncableModel>(object parameter)
            where TSyncableModel : ISyncableModel
        {
            var processor = GetSyncProcessorByModel<TSyncableModel>();
            DateTimeOffset? lastSync = null;
            try
            {
                if (processor != null)
                {
                    lastSync = await processor.GetLastSyncTime(parameter, Cts.Token).ConfigureAwait(false);
                }
            }
            catch (OperationCanceledException)
            {
            }

            return lastSync;
        }

        /// <summary>
        /// Flow: reserve the item key, wait for a pull slot, resolve the processor, publish start,
        /// pull, publish finish, release the key, then release the slot in the finally block.
        /// </summary>
        private async Task PullItemAsync<TSyncableModel, TKey>(TKey item,
            bool userRequestedRefresh,
            bool forceIgnoreSyncTimer)
            where TSyncableModel : ISyncableModel
        {
            // If there are too many active pull requests, block until our turn
            var added = TryAddToPullItemQueue(item, typeof(TSyncableModel));
            if (!added)
            {
                Logger.Log($"Already syncing item {typeof(TSyncableModel)} : {item}. Ignoring new request.");
                return;
            }

            // If this wait is cancelled the request is dropped before the try block, so the item
            // stays marked as syncing until the queues are cleared.
            try
            {
                await _pullThrottler.WaitAsync(Cts.Token);
            }
            catch (OperationCanceledException)
            {
                return;
            }

            try
            {
                //Resolve and use processor based on interface and type of syncable model
                IPullIndividualRecords<TSyncableModel, TKey> syncProcessor;
                try
                {
                    // Resolution can throw, for instance when SingleOrDefault finds more than one
                    // matching registration; that is logged and handled like a missing processor.
                    syncProcessor = GetPullSyncProcessorByModel<TSyncableModel, TKey>();
                }
                catch (Exception ex)
                {
                    syncProcessor = null;
                    Logger.Log($"Exception occurred while trying to resolve {typeof(TSyncableModel)}: {ex}");
                }

                if (syncProcessor != null)
                {
                    // Send out sync start event
                    EventAggregator
                        .GetEvent<BackgroundSyncChangedEvent>()
                        .Publish(new SyncStateChanged(true, typeof(TSyncableModel), userRequestedRefresh, item));

                    try
                    {
                        // The two flags are ORed into one: userRequestedRefresh false with
                        // forceIgnoreSyncTimer true passes true, so the processor is told to
                        // ignore its sync timer.
                        await syncProcessor.PullItem(item, userRequestedRefresh || forceIgnoreSyncTimer, Cts.Token)
                            .ConfigureAwait(false);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log($"Exception occurred while tyring to pull item {typeof(TSyncableModel)}: {ex}");
                    }

                    // Reached even when the pull threw, because the exception is caught above, so
                    // listeners always see a finish event after a start.
                    EventAggregator
                        .GetEvent<BackgroundSyncChangedEvent>()
                        .Publish(new SyncStateChanged(false, typeof(TSyncableModel), userRequestedRefresh, item));
                }
                else
                {
                    // Without a processor no events are published, but the item key is still
                    // released below so a later request can retry.
                    Logger.Log($"Failed to find sync processor for type {typeof(TSyncableModel)}");
                }

                // Remove request from the queue in case we do a manual pull and try
                // to pull the same thing
                RemoveFromPullItemQueue(item);
            }
            finally
            {
                // Release the semaphore after we have left the try
                _pullThrottler.Release();
            }
        }

        /// <summary>
        /// Pulls Enterprise data once at start-up. The pull is forced, passed as userRequested,
        /// whenever the value stored by the repository differs from VersionTracking.CurrentVersion,
        /// including when nothing has been stored yet.
        /// </summary>
        public void StartInitialBackgroundPull()
        {
            Logger.Log("Start Initial Data Sync");

            var enterpriseSyncProcessor = GetSyncProcessorByModel<Enterprise>();
            ThreadPool.QueueUserWorkItem(
                async callback =>
                {
                    bool forceRefresh = false;
                    var version = VersionTracking.CurrentVersion;
                    // Awaited on the captured context without ConfigureAwait(false), unlike the
                    // PullAsync call below.
                    var lastBuildNumber = await EnterpriseRepository.GetLastSyncAppBuildNumber(Cts.Token);

                    if (lastBuildNumber != version) {
                        forceRefresh = true;
                    }

                    await PullAsync(enterpriseSyncProcessor, null, Cts.Token, forceRefresh).ConfigureAwait(false);
                });
        }

        /// <summary>
        /// Only the key is looked up; TSyncableModel does not narrow the check, so an active pull
        /// of the same key under any model type answers true.
        /// </summary>
        public bool IsSyncingItem<TSyncableModel>(object itemId) where TSyncableModel : ISyncableModel
        {
            lock (ItemPullLock)
            {
                return _activePullItems.ContainsKey(itemId);
            }
        }

        /// <summary>
        /// True from the moment the type is reserved, including while the request still waits for a
        /// pull slot.
        /// </summary>
        public bool IsSyncingItem<TSyncableModel>() where TSyncableModel : ISyncableModel
        {
            lock (PullLock)
            {
                return _activePullTypes.Any(t => t == typeof(TSyncableModel));
            }
        }

        /// <summary>
        /// Two tokens are used: the slot wait observes the shared Cts.Token, while the pull itself
        /// observes the token passed in, which callers capture from Cts when their work starts.
        /// </summary>
        private async Task PullAsync<TSyncableModel>(ISyncProcessor<TSyncableModel> syncProcessor, object parameter,
            CancellationToken cancellationToken, bool userRequested = false)
            where TSyncableModel : ISyncableModel
        {
            // If there are too many active pull requests, block until our turn
            var added = TryAddToPullQueue(typeof(TSyncableModel));
            if (!added)
            {
                Logger.Log($"Already syncing {typeof(TSyncableModel)}. Ignoring new request.");
                return;
            }

            try
            {
                await _pullThrottler.WaitAsync(Cts.Token);
            }
            catch (OperationCanceledException)
            {
                // The type was already reserved above, so it stays marked as syncing until the
                // pull queue is cleared.
                return;
            }

            try
            {
                // Send out sync start event
                EventAggregator
                    .GetEvent<BackgroundSyncChangedEvent>()
                    .Publish(new SyncStateChanged(true, typeof(TSyncableModel), userRequested, null));

                try
                {
                    await syncProcessor.Pull(userRequested, parameter, cancellationToken)
                        .ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    Logger.Log($"Exception occurred while tyring to pull {typeof(TSyncableModel)}: {ex}");
                    // Failures are logged and sent to telemetry, and the finish event and type
                    // removal below still run.
                    Telemetry.TrackException("SyncManager.PullAsync", ex);
                }

                EventAggregator
                    .GetEvent<BackgroundSyncChangedEvent>()
                    .Publish(new SyncStateChanged(false, typeof(TSyncableModel), userRequested, null));

                // Remove request from the queue in case we do a manual pull and try
                // to pull the same thing
                RemoveFromPullQueue(typeof(TSyncableModel));
            }
            finally
            {
                // Release the semaphore after we have left the try
                _pullThrottler.Release();
            }
        }

        /// <summary>
        /// Each call queues its own pass; several passes can overlap, up to the push semaphore's
        /// three slots.
        /// </summary>
        public void StartBackgroundPush(bool shouldPush = true)
        {
            if (shouldPush)
            {
                // Add push to background threads
                ThreadPool.QueueUserWorkItem(async callback => await ProcessPushQueue().ConfigureAwait(false));
            }
        }

        /// <summary>
        /// Each pass pushes the processors one at a time in list order. When passes overlap, a
        /// processor already being pushed by another pass is skipped by ProcessorPush, so every
        /// pass goes on to the next processor.
        /// </summary>
        private async Task ProcessPushQueue()
        {
            try
            {
                await _pushThrottler.WaitAsync(Cts.Token);
            }
            catch (OperationCanceledException)
            {
                // A pass cancelled while waiting returns without logging either the start or the
                // finish message.
                return;
            }
            try
            {
                Logger.Log($"[PUSH] Starting processing the push queue");

                //Copy the list so more processors can get added while iterating.
                var pushers = ProcessorsThatPush.ToArray();
                foreach (var pushProcessor in pushers)
                {
                    await ProcessorPush(pushProcessor);
                }
            }
            finally
            {
                _pushThrottler.Release();
            }

            // Reached only after the slot is released; TryPush catches exceptions from resolving
            // and pushing, so one failing processor does not stop the rest.
            Logger.Log($"[PUSH] Finished processing push queue");
        }


        /// <summary>
        /// Resolved types that do not implement IPushRecords are skipped without a log entry. Any
        /// exception, cancellation included, is logged by message only and reported to telemetry.
        /// </summary>
        private async Task TryPush(Type type)
        {
            Logger.Log($"[PUSH] Starting TryPush for {type}");
            try
            {
                var processor = UnityContainer.Resolve(type);
                if (processor is IPushRecords p)
                {
                    var result = await p.Push(Cts.Token).ConfigureAwait(false);
                    Logger.Log($"[PUSH] TryPush for {type} reported: {result.PushResultType} - {result.Message}");
                }
            }
            catch (Exception e)
            {
                Logger.Log(e.Message);
                Telemetry.TrackException("TryPush", e, new Dictionary<string, string>());
            }
        }

        /// <summary>
        /// The check and the add happen under one lock, so two concurrent requests for the same
        /// type cannot both be accepted.
        /// </summary>
        private bool TryAddToPullQueue(Type type)
        {
            lock (PullLock)
            {
                // Make sure no one else is pulling the type, return false if they are
                if (_activePullTypes.Any(t => t == type))
                {
                    return false;
                }

                _activePullTypes.Add(type);
                return true;
            }
        }

        /// <summary>
        /// Same check-then-add pattern as the pull list, under its own lock.
        /// </summary>
        private bool TryAddToPushQueue(Type type)
        {
            lock (PushLock)
            {
                // Make sure no one else is pushing the type, return false if they are
                if (_activePushTypes.Any(t => t == type))
                {
                    return false;
                }

                _activePushTypes.Add(type);
                return true;
            }
        }

        private void RemoveFromPushQueue(Type type)
        {
            lock (PushLock)
            {
                _activePushTypes.Remove(type);
            }
        }

        private void ClearPushQueue()
        {
            Logger.Log("Cancelling all push requests");
            lock (PushLock)
            {
                _activePushTypes.Clear();
            }
        }

        private void RemoveFromPullQueue(Type type)
        {
            lock (PullLock)
            {
                _activePullTypes.Remove(type);
            }
        }

        private void ClearPullQueue()
        {
            Logger.Log("Cancelling all pull requests");
            lock (PullLock)
            {
                _activePullTypes.Clear();
            }
        }

        // item queue
        private bool TryAddToPullItemQueue(object itemId, Type type)
        {
            // TryAdd already rejects an existing key; taking the lock as well keeps this check
            // ordered with IsSyncingItem, removal and clearing.
            lock (ItemPullLock)
            {
                if (_activePullItems.ContainsKey(itemId))
                {
                    return false;
                }

                return _activePullItems.TryAdd(itemId, type);
            }
        }

        private void RemoveFromPullItemQueue(object itemId)
        {
            lock (ItemPullLock)
            {
                Type itemType;
                // Removing a key that is not present, such as one already cleared by
                // CancelAllRequests, just returns false and changes nothing.
                _activePullItems.TryRemove(itemId, out itemType);
            }
        }

        private void ClearPullItemQueue()
        {
            Logger.Log("Cancelling all push item requests");
            lock (ItemPullLock)
            {
                _activePullItems.Clear();
            }
        }

        /// <summary>
        /// Stops at the first processor that reports pending data: with three processors where the
        /// second has work, the third is never queried. Any exception, cancellation included, is
        /// swallowed and reported as false.
        /// </summary>
        public async Task<bool> CheckIfAnyPending()
        {
            try
            {
                // we clone the processor list to not cause unsync issues

                var processors = new List<Type>( ProcessorsThatPush);
                foreach (var pushTypes in processors )
                {
                    var processor = UnityContainer.Resolve(pushTypes);
                    if (processor is IPushRecords p)
                    {
                        if (await p.HasPendingPush(Cts.Token)) return true;
                    }
                }
            }
            catch (Exception)
            {
            }

            return false;
        }

        public async Task<bool> CheckAnyPendingSendAndOnline()
        {
            try
            {
                // The && short-circuits, so when offline no processor is resolved or queried.
                var continueProcessing = ConnectionService.IsConnected && await CheckIfAnyPending();

                return continueProcessing; 
            }
            catch (OperationCanceledException)
            {
                return false;
            }
        }

        /// <summary>
        /// A null result from a processor counts as an empty list. Cancellation at any point drops
        /// the entities gathered so far and returns an empty list, while other exceptions reach the
        /// caller.
        /// </summary>
        public async Task<List<SyncingEntity>> GetAllCurrentlyPushingAndErroredEntities()
        {
            try
            {
                var syncingEntities = new List<SyncingEntity>();

                var processors = new List<Type>(ProcessorsThatPush);
                foreach (var pushTypes in processors)
                {
                    var processor = UnityContainer.Resolve(pushTypes);
                    if (processor is IPushRecords p)
                    {
                        var pushingEntities = await p.GetCurrentlyPushingAndErrored(Cts.Token)
                                                       .ConfigureAwait(false) ?? new List<SyncingEntity>();

                        syncingEntities.AddRange(pushingEntities);
                    }
                }

                return syncingEntities;
            }
            catch (OperationCanceledException)
            {
                return new List<SyncingEntity>();
            }
        }

        private IPullIndividualRecords<TSyncableModel,TKey> GetPullSyncProcessorByModel<TSyncableModel, TKey>() where TSyncableModel : ISyncableModel
        {
            IPullIndividualRecords<TSyncableModel, TKey> pullProcessor = null;
            // IsAssignableFrom matches any registration whose registered type implements the
            // interface, whether it was registered under the interface or a concrete class.
            // SingleOrDefault throws when more than one registration matches.
            var registration = UnityContainer.Registrations.SingleOrDefault(
                s => typeof(IPullIndividualRecords<TSyncableModel, TKey>).IsAssignableFrom(s.RegisteredType));

            if (registration != null)
            {
                // The as cast yields null if the resolved object does not implement the interface,
                // which callers treat the same as no registration.
                pullProcessor = UnityContainer.Resolve(registration.RegisteredType) as IPullIndividualRecords<TSyncableModel, TKey>;
            }
            else
            {
                Logger.Log($"GetPullSyncProcessorByModel Not Registered '{typeof(IPullIndividualRecords<TSyncableModel, TKey>)}'");
            }

            return pullProcessor;
        }

        private ISyncProcessor<TSyncableModel> GetSyncProcessorByModel<TSyncableModel>() where TSyncableModel : ISyncableModel
        {
            ISyncProcessor<TSyncableModel> processor = null;
            // Same matching rule as the item lookup, and it also throws on more than one match;
            // neither StartBackgroundPull nor StartInitialBackgroundPull catches that.
            var registration = UnityContainer.Registrations.SingleOrDefault(
                s => typeof(ISyncProcessor<TSyncableModel>).IsAssignableFrom(s.RegisteredType));

            if (registration != null)
            {
                processor = UnityContainer.Resolve(registration.RegisteredType) as ISyncProcessor<TSyncableModel>;
            }
            else
            {
                Logger.Log($"GetSyncProcessorByModel Not Registered '{typeof(ISyncProcessor<TSyncableModel>)}'");
            }

            return processor;
        }

        /// <summary>
        /// Public entry for pushing a single processor type, outside the semaphore-limited pass. If
        /// the type is already being pushed, the call returns without doing anything.
        /// </summary>
        public async Task ProcessorPush(Type processor)
        {
            var canPush = TryAddToPushQueue(processor);

            if (canPush)
            {
                await TryPush(processor).ConfigureAwait(false);
                // TryPush catches exceptions from resolving and pushing, so the type is released
                // afterwards and does not stay blocked for later passes.
                RemoveFromPushQueue(processor);
            }
        }
    }
}
