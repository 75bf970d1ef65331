/*
 * Base view model for document-control screens. It holds the injected sync, logging, connection
 * and event-aggregator services, and during construction it subscribes itself to sync, posting,
 * not-syncing and app-suspending events. Every subscription goes through its own Subscribe
 * overloads, which collect the returned tokens so that Destroy can dispose them together. The busy
 * flags raise change notifications only when their value actually changes. The post handler drives
 * IsSendingData, while NotSyncing and Destroy reset the fetching and refresh flags.
 */
using Common.Events;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Mobile.Common.ViewModels;
using Prism.Events;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Threading;

namespace Field.Mobile.DocControlModule.ViewModels
{
    public abstract class DocControlBaseViewModel : Prism.Mvvm.BindableBase, IEventSubscriber, IDestructible
    {
        #region Properties and Fields
        private ISyncManager _syncManager;
        protected ISyncManager SyncManager
        {
            get => _syncManager;
            private set
            {
                if (Equals(_syncManager, value)) return;
                _syncManager = value;
                OnPropertyChanged();
            }
        }
        private ILogger _logger;
        protected ILogger Logger
        {
            get => _logger;
            private set
            {
                if (Equals(_logger, value)) return;
                _logger = value;
                OnPropertyChanged();
            }
        }
        private IConnectionService _connectionService;
        protected IConnectionService ConnectionService
        {
            get => _connectionService;
            private set
            {
                if (Equals(_connectionService, value)) return;
                _connectionService = value;
                OnPropertyChanged();
            }
        }
        private IEventAggregator _eventAggregator;
        protected IEventAggregator EventAggregator
        {
            get => _eventAggregator;
            private set
            {
                if (Equals(_eventAggregator, value)) return;
                _eventAggregator = value;
                OnPropertyChanged();
            }
        }

        private CancellationTokenSource _cts;
        /// <summary>
        /// Created on first access. Destroy sets the field back to null, so the next access yields
        /// a new, uncancelled source.
        /// </summary>
        protected CancellationTokenSource Cts => _cts ?? (_cts = new CancellationTokenSource());

        private bool _isFetchingData;
        public bool IsFetchingData
        {
            get => _isFetchingData;
            set
            {
                if (_isFetchingData == value)
                {
                    return;
                }
                _isFetchingData = value;
                OnPropertyChanged();
            }
        }

        private bool _isSendingData;
        public bool IsSendingData
        {
            get => _isSendingData;
            set
            {
                if(_isSendingData == value)
                {
                    return;
                }
                _isSendingData = value;
                OnPropertyChanged();
            }
        }

        private bool _isRequestedRefresh;
        public bool IsRequestedRefresh
        {
            get => _isRequestedRefresh;
            set
            {
                if (_isRequestedRefresh == value)
                {
                    return;
                }
                _isRequestedRefresh = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Holds the tokens from every subscription that returned one; disposing them is what
        /// detaches the handlers.
        /// </summary>
        private readonly List<SubscriptionToken> _subscriptionTokens;
        #endregion // Properties and Fields

        #region Constructor
        /// <summary>
        /// The services must be assigned before AddEventSubscriptions runs, because it logs through
        /// Logger and subscribes through EventAggregator. The token list must also exist first. An
        /// override of AddEventSubscriptions runs before the derived class's constructor body, so
        /// it cannot rely on fields that body sets.
        /// </summary>
        public DocControlBaseViewModel(ISyncManager syncManager, IEventAggregator eventAggregator, IConnectionService connectionService, ILogger logger)
        {
            SyncManager = syncManager;
            EventAggregator = eventAggregator;
            ConnectionService = connectionService;
            Logger = logger;
            _subscriptionTokens = new List<SubscriptionToken>();
            AddEventSubscriptions(this);
        }
        #endregion // Constructor
        #region Event Subscriptions

        /// <summary>
        /// The constructor passes this as the subscriber. Overrides that add subscriptions should
        /// call the base method to keep these four.
        /// </summary>
        protected virtual void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            Logger.Log($"{GetType().Name}: AddEventSubscriptions");
            subscriber.Subscribe<BackgroundSyncChangedEvent, SyncStateChanged>(OnSyncChanged);
            subscriber.Subscribe<PostProjectItemEvent, ProjectItemPostStateChanged>(OnPostStateChanged);
            subscriber.Subscribe<NotSyncingEvent>(NotSyncing);
            subscriber.Subscribe<AppSuspendingEvent>(OnAppSuspending);
        }

        /// <summary>
        /// Disposing each token unsubscribes its handler, and clearing the list means a second
        /// Destroy has nothing left to dispose. IsSendingData is not reset here.
        /// </summary>
        public virtual void Destroy()
        {
            Logger.Log($"{GetType().Name}: Destroyed");
            _subscriptionTokens.ForEach(token => token.Dispose());
            _subscriptionTokens.Clear();
            IsFetchingData = false;
            IsRequestedRefresh = false;
            // Cancel signals any work holding Cts's token before the source is disposed. The
            // null-conditionals make Destroy a no-op for the source if Cts was never read.
            _cts?.Cancel();
            _cts?.Dispose();
            _cts = null;
        }

        protected virtual void OnSyncChanged(SyncStateChanged syncStateChanged)
        {

        }

        protected virtual void OnPostStateChanged(ProjectItemPostStateChanged postStateChanged)
        {
            // Sending shows only while a post is in progress and the device is connected; for
            // example, IsPosting true while offline yields false.
            IsSendingData = postStateChanged.IsPosting && ConnectionService.IsConnected;
        }

        /// <summary>
        /// Private and non-virtual, so subclasses cannot change how the not-syncing event clears
        /// the fetching and refresh flags.
        /// </summary>
        private void NotSyncing()
        {
            IsFetchingData = false;
            IsRequestedRefresh = false;
        }

        protected virtual void OnAppSuspending()
        {
            Logger?.Log($"[OnAppSuspending]: {GetType()}");
        }

        #endregion //Event Subscriptions

        #region IEventSubscriber Interface
        /// <summary>
        /// When option has a value, the handler subscribes on that ThreadOption; otherwise it uses
        /// the default overload. If the event instance is null, token is null and the list stays
        /// unchanged.
        /// </summary>
        public void Subscribe<TEvent, TPayload>(Action<TPayload> action, ThreadOption? option = null) where TEvent : PubSubEvent<TPayload>, new()
        {
            TEvent eventInstance = EventAggregator.GetEvent<TEvent>();

            SubscriptionToken token = option.HasValue ?
               eventInstance?.Subscribe(action, option.Value) :
               eventInstance?.Subscribe(action);

            if (token != null)
            {
                _subscriptionTokens.Add(token);
            }
        }

        /// <summary>
        /// Same flow as the payload overload, for events that carry no payload.
        /// </summary>
        public void Subscribe<TEvent>(Action action, ThreadOption? option = null) where TEvent : PubSubEvent, new()
        {
            TEvent eventInstance = EventAggregator.GetEvent<TEvent>();

            SubscriptionToken token = option.HasValue ?
               eventInstance?.Subscribe(action, option.Value) :
               eventInstance?.Subscribe(action);

            if (token != null)
            {
                _subscriptionTokens.Add(token);
            }
        }
        #endregion // IEventSubscriber Interface
    }
}
