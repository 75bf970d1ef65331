/*
 * Base for record pushers that share one flow: take a push flag, fetch the records pending push,
 * stop early when there are none or the device is offline, then hand the list to the subclass's
 * PushRecordCollection. The flag is a static field of a generic class, so it is shared by all
 * pushers with the same T but separate for each T. It is cleared on the early exits through
 * FinishPush, after PushRecordCollection returns or throws, and before a fetch exception is
 * rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync.Interfaces;
using Newtonsoft.Json;
using Prism.Events;
using Unity;
using DralaRix.Storage;
using DralaRix.Telemetry;

namespace Field.Mobile.Common.Sync.Processors
{
    public abstract class GuardedSyncPusher<T> : IPushRecords
    {
        /// <summary>
        /// PushLock only guards reads and writes of _isPushing; the flag itself stays set across
        /// the awaits of a whole push.
        /// </summary>
        private static readonly object PushLock = new object();
        private static bool _isPushing;

        [Dependency]
        public ILogger Logger { get; set; }

        [Dependency]
        public IRestService RestService { get; set; }

        [Dependency]
        public IConnectionService TeamConnectionService { get; set; }

        [Dependency]
        public IEventAggregator EventAggregator { get; set; }

        protected abstract string MessageTag { get; }

        public async Task<PushResult> Push(CancellationToken token)
        {
            var pushLockObtained = TryGetPushLock();

            if (pushLockObtained)
            {
                return await StartPushAsync(token);
            }

            return CreatePushResult(PushResultType.NotAttempted,
                FormatTaggedMessage("PUSH", "Push already running. Ignoring new push request."));
        }

        /// <summary>
        /// Subclasses receive a non-empty list and build their own PushResult; exceptions they
        /// throw become Failed results here.
        /// </summary>
        protected abstract Task<PushResult> PushRecordCollection(List<T> dirtyRecords, CancellationToken token);

        protected PushResult CreatePushResult(PushResultType type, string message)
        {
            return new PushResult { PushResultType = type, Message = message };
        }

        /// <summary>
        /// Example: a MessageTag of EQUIPMENT with sub-tag PUSH gives "[EQUIPMENT.PUSH] " followed
        /// by the message.
        /// </summary>
        protected string FormatTaggedMessage(string subTag, string message)
        {
            return $"[{MessageTag}.{subTag}] {message}";
        }

        private async Task<PushResult> StartPushAsync(CancellationToken token)
        {
            // Get a list of items dirty and not sent, yet
            List<T> dirtyEntities;
            try
            {
                // If fetching throws, the flag is cleared before the exception propagates;
                // otherwise no later push could start.
                dirtyEntities = await CheckedGetRecordsPendingPush(token).ConfigureAwait(false);
            }
            catch
            {
                ReleasePushLock();
                throw;
            }

            if (!dirtyEntities.Any())
            {
                return FinishPush(PushResultType.NotAttempted, FormatTaggedMessage("PUSH", "No dirty entities to push"));
            }

            // Ensure that we are connected
            bool isOnline = TeamConnectionService.CheckConnection(CancellationToken.None);
            if (!isOnline)
            {
                return FinishPush(PushResultType.NotAttempted, FormatTaggedMessage("PUSH", "Offline. Push aborted."));
            }

            // Upload entities
            PushResult pushResult;
            try
            {
                // The subclass's result is returned unchanged, and the flag is released only after
                // it returns.
                pushResult = await PushRecordCollection(dirtyEntities, token);
                ReleasePushLock();
            }
            catch (OperationCanceledException e)
            {
                // Cancellation becomes Failed without logging; other exceptions go to the logger
                // and telemetry first.
                pushResult = FinishPush(PushResultType.Failed, e.Message);
            }
            catch (Exception e)
            {
                LogException("StartPushAsync", e);
                pushResult = FinishPush(PushResultType.Failed, e.Message);
            }

            return pushResult;
        }

        private async Task<List<T>> CheckedGetRecordsPendingPush(CancellationToken token)
        {
            // This guard shouldn't really need testing because it is specific to keeping the mocks from
            // returning null when they should be lists of size 0
            var dirtyRecords = await GetRecordsPendingPush(token) ?? Enumerable.Empty<T>().ToList();
            return dirtyRecords;
        }

        private bool TryGetPushLock()
        {
            // Testing and setting _isPushing inside one lock makes them a single step, so two
            // concurrent callers cannot both get true.
            lock (PushLock)
            {
                if (_isPushing) return false;
                _isPushing = true;

                return true;
            }
        }

        private PushResult FinishPush(PushResultType resultType, string message)
        {
            ReleasePushLock();
            return CreatePushResult(resultType, message);
        }

        private void ReleasePushLock()
        {
            lock (PushLock)
            {
                _isPushing = false;
            }
        }

        protected abstract Task<List<T>> GetRecordsPendingPush(CancellationToken token);

        public abstract Task<List<SyncingEntity>> GetCurrentlyPushingAndErrored(CancellationToken token);

        /// <summary>
        /// Logs the exception message and reports the exception to telemetry under the action name
        /// with no extra properties.
        /// </summary>
        protected void LogException(string action, Exception e)
        {
            var message = $"Exception fetching remote data: {e.Message}";

            Logger.Log(message);

            var properties = new Dictionary<string, string>();
            Telemetry.TrackException(action, e, properties);
        }

        /// <summary>
        /// Uses the same null-safe fetch as a push but does not take the push flag.
        /// </summary>
        public async Task<bool> HasPendingPush(CancellationToken token)
        {
            var dirtyRecords = await CheckedGetRecordsPendingPush(token);
            return dirtyRecords.Any();
        }
    }
}
