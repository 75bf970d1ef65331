/*
 * Keeps an observable list of activity logs for the folder or document currently selected in a
 * project grid. UpdateSelectedGridItem stores that item, loads its logs from the local
 * activity-log service through RefreshLocalActivityLogsAsync, and then, when online, asks the sync
 * manager for a background pull. Sync-success, upload and folder-content events later re-run the
 * local refresh or the pull for the same stored item. On iOS the shown list is replaced wholesale;
 * on Android and UWP it is merged in place by MergeActivityLogs. Collection changes are posted to
 * the main thread, and the _isUpdating flag makes a refresh that starts while another is running
 * return at once.
 */
using Field.DTOs.Enums;
using Field.Mobile.Common;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.DocControlModule.Events;
using Field.Models;
using Field.Strings;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace Field.Mobile.DocControlModule.ViewModels
{
    public class DocActivityLogsViewModel : DocControlBaseViewModel
    {
        #region Properties

        /// <summary>
        /// Backs IsActivityLogVisible; starting at false keeps IsEmptyAndNotLoading false until the
        /// view shows the log panel.
        /// </summary>
        private bool isActivityLogVisible = false;

        private IActivityLogService _activityLogServiceValue;

        /// <summary>
        /// Public despite the underscore name; the constructor assigns it, and the setter raises a
        /// change notice only when a different instance is set.
        /// </summary>
        public IActivityLogService _activityLogService
        {
            get => _activityLogServiceValue;
            set
            {
                if (Equals(_activityLogServiceValue, value)) return;
                _activityLogServiceValue = value;
                OnPropertyChanged(nameof(_activityLogService));
            }
        }

        private ObservableRangeCollection<ActivityLog> _activityLogs;

        public ObservableRangeCollection<ActivityLog> ActivityLogs
        {
            get => _activityLogs;
            set
            {
                if (Equals(ActivityLogs, value)) return;
                _activityLogs = value;
                // IsEmptyAndNotLoading reads this collection, so replacing the collection must
                // notify it too; adding or removing items in the existing collection does not
                // raise it here.
                OnPropertyChanged(nameof(IsEmptyAndNotLoading));
                OnPropertyChanged(nameof(ActivityLogs));
            }
        }

        public bool IsActivityLogVisible
        {
            get => isActivityLogVisible;
            set
            {
                if (isActivityLogVisible == value) return;
                isActivityLogVisible = value;
                // IsEmptyAndNotLoading also depends on visibility, so it is re-notified alongside
                // this property.
                OnPropertyChanged(nameof(IsEmptyAndNotLoading));
                OnPropertyChanged(nameof(IsActivityLogVisible));
            }
        }

        private bool isRefreshEnabled = true;

        public bool IsRefreshEnabled
        {
            get => isRefreshEnabled;
            set
            {
                if (isRefreshEnabled == value) return;
                isRefreshEnabled = value;
                OnPropertyChanged(nameof(IsRefreshEnabled));
            }
        }

        private bool _isNotificationVisible = false;

        public bool IsNotificationVisible
        {
            get => _isNotificationVisible;
            set
            {
                if (_isNotificationVisible == value) return;
                _isNotificationVisible = value;
                OnPropertyChanged(nameof(IsNotificationVisible));
            }
        }

        /// <summary>
        /// Starts with the offline notice that PullToRefresh shows for three seconds when there is
        /// no connection.
        /// </summary>
        private string _notificationLabelText = DocLocalization.User_Offline_Notice;

        public string NotificationLabelText
        {
            get => _notificationLabelText;
            set
            {
                if (string.Equals(_notificationLabelText, value, StringComparison.Ordinal)) return;
                _notificationLabelText = value;
                OnPropertyChanged(nameof(NotificationLabelText));
            }
        }

        private ICommand dropdownCommand;

        public ICommand DropdownCommand
        {
            get => dropdownCommand;
            private set
            {
                if (Equals(dropdownCommand, value)) return;
                dropdownCommand = value;
                OnPropertyChanged(nameof(DropdownCommand));
            }
        }

        private ICommand pullRefreshCommand;

        public ICommand PullRefreshCommand
        {
            get => pullRefreshCommand;
            private set
            {
                if (Equals(pullRefreshCommand, value)) return;
                pullRefreshCommand = value;
                OnPropertyChanged(nameof(PullRefreshCommand));
            }
        }

        /// <summary>
        /// Hides the base SelectedItem and always reads as null, so a row tapped in the list never
        /// stays selected; assigning any non-null item fails the equality check and raises the
        /// notice that makes the view drop its highlight.
        /// </summary>
        public new ActivityLog SelectedItem
        {
            get => null;
            set
            {
                if (Equals(SelectedItem, value)) return;
                RaisePropertyChanged(nameof(SelectedItem));
            }
        }

        private ProjectIdentifier _projectDetails;

        /// <summary>
        /// The grid item whose logs are shown, set only by UpdateSelectedGridItem; while it is
        /// null, events and sync requests are ignored.
        /// </summary>
        private FolderContentItem _currentGridItem;

        public ProjectIdentifier SelectedProjectItem
        {
            get => _projectDetails;
            set
            {
                if (EqualityComparer<ProjectIdentifier>.Default.Equals(_projectDetails, value)) return;
                _projectDetails = value;
                RaisePropertyChanged(nameof(SelectedProjectItem));
            }
        }

        /// <summary>
        /// Set while RefreshLocalActivityLogsAsync runs, so a second call in that window only logs
        /// and returns.
        /// </summary>
        private bool _isUpdating = false;

        /// <summary>
        /// True only when the panel is visible, the list is null or empty and no fetch is running,
        /// for example after a sync that found no logs for the item.
        /// </summary>
        public bool IsEmptyAndNotLoading => IsActivityLogVisible && ActivityLogs.IsNullOrEmpty() && !IsFetchingData;

        #endregion

        #region Constructor

        public DocActivityLogsViewModel(
            IActivityLogService activityLogService,
            ISyncManager syncManager,
            IEventAggregator eventAggregator,
            IConnectionService connectionService,
            ILogger logger)
            : base(syncManager, eventAggregator, connectionService, logger)
        {
            _activityLogService = activityLogService;
            ActivityLogs = new ObservableRangeCollection<ActivityLog>();
            // Rows bind their expand toggle to this command, which receives the tapped
            // ActivityLog.
            DropdownCommand = new Command<ActivityLog>(SetIsSelected);
            PullRefreshCommand = new Command(async () => await PullToRefresh());
        }

        /// <summary>
        /// Toggles a row's expanded state, but only for logs that have change logs and only on
        /// Android and UWP; on iOS rows are expanded during the refresh instead.
        /// </summary>
        private void SetIsSelected(ActivityLog activityLog)
        {
            if (activityLog == null) return;
            // The null-conditional compared with true rejects both a null and an empty ChangeLogs
            // collection.
            if (activityLog.ChangeLogs?.Any() != true) return;
            switch (Xamarin.Forms.Device.RuntimePlatform)
            {
                case Device.Android:
                case Device.UWP:
                    activityLog.IsSelected = !activityLog.IsSelected;
                    break;
            }            
        }

        #endregion

        #region Event Handling        

        protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            base.AddEventSubscriptions(subscriber);
            // New documents and new document versions share one handler, which reacts only when
            // the upload matches the shown item.
            subscriber.Subscribe<PostDocumentEvent, ClientIdPostStateChanged>(OnDocumentUploadEvent);
            subscriber.Subscribe<PostDocumentVersionEvent, ClientIdPostStateChanged>(OnDocumentUploadEvent);
            subscriber.Subscribe<global::Common.Events.FolderContentItemsSyncCompleteEvent, global::Common.Events.DocumentControlSyncKey>(OnFolderContentUpdatedEvent);
            // ActivityLogUpdatedEvent continues with ConfigureAwait(false), so the refresh may
            // finish off the UI thread; it posts its collection changes to the main thread itself.
            subscriber.Subscribe<global::Common.Events.ActivityLogSyncSuccessfulEvent, ProjectItemIdentifier>(async itemIdentifier => { await ActivityLogUpdatedEvent(itemIdentifier).ConfigureAwait(false); });
            subscriber.Subscribe<BackgroundSyncChangedEvent, SyncStateChanged>(OnSyncChanged);
        }

        private void OnFolderContentUpdatedEvent(global::Common.Events.DocumentControlSyncKey syncKey)
        {
            // Only a contents or folder-metadata sync triggers a pull, and only once a grid item
            // has been selected.
            if ((syncKey == global::Common.Events.DocumentControlSyncKey.Contents
                 || syncKey == global::Common.Events.DocumentControlSyncKey.FolderMetaData)
                && _currentGridItem != null)
            {
                SyncActivityLogs(true);
            }
        }

        private void OnDocumentUploadEvent(ClientIdPostStateChanged documentChanged)
        {
            // Uploads are matched by ClientId, so posting any other item does not reload this
            // list.
            if (_currentGridItem != null && documentChanged.ClientId == _currentGridItem.ClientId)
            {
                SyncActivityLogs(true);
            }
        }

        protected override void OnSyncChanged(SyncStateChanged syncStateChanged)
        {
            // The base handler runs first; this override only adds the activity-log spinner.
            base.OnSyncChanged(syncStateChanged);
            // A busy state is only taken from activity-log syncs while online, but a not-busy state
            // is always taken, so an offline sync event cannot leave the spinner showing.
            if ((ConnectionService.IsOnline() || !syncStateChanged.IsBusy) && syncStateChanged.SyncType == typeof(ActivityLog))
            {
                IsFetchingData = syncStateChanged.IsBusy;
            }
        }

        #endregion

        #region Private and Protected Methods

        private async Task PullToRefresh()
        {            
            // Offline: the spinner is cleared and the notice is shown for three seconds; the
            // visibility changes are marshalled back to the main thread while the delay runs on a
            // pool thread.
            if (!ConnectionService.IsOnline())
            {
                IsFetchingData = false;
                await Task.Run(async () =>
                {
                    Device.BeginInvokeOnMainThread(() => IsNotificationVisible = true);
                    await Task.Delay(3000);
                    Device.BeginInvokeOnMainThread(() => IsNotificationVisible = false);
                });
                return;
            }
            // Going online again hides a notice still showing from an earlier offline attempt.
            if (IsNotificationVisible)
            {
                IsNotificationVisible = false;
            }
            // Runs the pull request on a pool thread, flagged as user requested.
            await Task.Run(() => SyncActivityLogs(userRequested: true));
        }

        private void SyncActivityLogs(bool userRequested = false)
        {
            // A pull needs both a real project and a selected item; otherwise it only logs.
            if (SelectedProjectItem.Equals(ProjectIdentifier.Empty) || _currentGridItem == null)
            {
                Logger.Log("[DOCACTIVITYLOG.PULL] - ProjectId empty or selected item null.");
                return;
            }

            // Checked once by item id and again by the full project-item identifier below; a
            // background pull starts only when neither reports an activity-log sync already in
            // progress.
            if (SyncManager.IsSyncingItem<ActivityLog>(_currentGridItem.ItemId))
            {
                Logger.Log("[DOCACTIVITYLOG.PULL] - Already syncing logs for selected item.");
                return;
            }
            var identifier = new ProjectItemIdentifier(SelectedProjectItem, _currentGridItem);

            if (!SyncManager.IsSyncingItem<ActivityLog>(identifier))
            {
                SyncManager.StartBackgroundPull<ActivityLog>(userRequested, identifier, true);
            }
        }

        /// <summary>
        /// Only folder and document entity types reload the list, and the reload uses the stored
        /// grid item rather than the item carried by the event.
        /// </summary>
        private async Task ActivityLogUpdatedEvent(ProjectItemIdentifier itemIdentifier)
        {
            var entityType = itemIdentifier.ItemEntityType;
            switch (entityType) {
                case WorkItemEntityType.ChildFolder:
                case WorkItemEntityType.Folder:
                case WorkItemEntityType.Document:
                case WorkItemEntityType.DocumentVersion:
                    await RefreshLocalActivityLogsAsync(_currentGridItem).ConfigureAwait(false);
                    break;
            }            
        }

        protected async Task RefreshLocalActivityLogsAsync(FolderContentItem _navigationGridItem)
        {
            // Both guards log and return without touching the list or the flag.
            if (_navigationGridItem == null || _isUpdating)
            {
                var message = _navigationGridItem == null ? "[DocActivityLogsViewModel.RefreshLocalActivityLogsAsync] - Failed - No navigation item is selected." : "[DocActivityLogsViewModel.RefreshLocalActivityLogsAsync] - In progress - Already updating.";
                Logger.Log(message);
                return;
            }
            _isUpdating = true;
            // Stays 0 when the item has no DocumentId or FolderId.
            long entityId = 0;
            var entityTypes = new List<WorkItemEntityType>();
            // Documents query document and document-version entries, folders query child-folder
            // and folder entries; any other object type resets the flag and leaves the list as it
            // is.
            switch ((DocControlObjectType)_navigationGridItem.ObjectTypeId)
            {
                case DocControlObjectType.DOCUMENTS:
                    entityId = _navigationGridItem.DocumentId ?? 0;
                    entityTypes.Add(WorkItemEntityType.Document);
                    entityTypes.Add(WorkItemEntityType.DocumentVersion);
                    entityTypes.Add(WorkItemEntityType.Document);
                    break;
                case DocControlObjectType.FOLDERS:
                    entityId = _navigationGridItem.FolderId ?? 0;
                    entityTypes.Add(WorkItemEntityType.ChildFolder);
                    entityTypes.Add(WorkItemEntityType.Folder);
                    entityTypes.Add(WorkItemEntityType.Folder);
                    break;
                default:
                    _isUpdating = false;
                    return;
            }

            var latestActivityLogs = await _activityLogService.GetActivityLogsAsync(entityId, entityTypes, Cts.Token, true, false).ConfigureAwait(false);

            if (latestActivityLogs == null)
            {
                Logger.Log("[DocActivityLogsViewModel.RefreshLocalActivityLogsAsync] - Failed - Null returned when updating activity logs.");
                _isUpdating = false;
                return;
            }                     

            // Clears the list when its first log belongs to another entity, e.g. moving from
            // document 12 to 40; for an empty list FirstOrDefault yields null, which never equals
            // a long, so Clear runs harmlessly. It is posted ahead of the replace or merge below.
            if (entityId != ActivityLogs.FirstOrDefault()?.EntityId)
            {
                Device.BeginInvokeOnMainThread(ActivityLogs.Clear);
            }
                        
            
            switch(Xamarin.Forms.Device.RuntimePlatform)
            {
                case Device.iOS:
                    // iOS has no row toggle, so every log with change logs is marked expanded
                    // before the list is replaced.
                    latestActivityLogs.ForEach(x => x.IsSelected = !x.ChangeLogs.IsNullOrEmpty());
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        ActivityLogs.ReplaceRange(latestActivityLogs);
                    });
                    break;
                case Device.Android:
                case Device.UWP:
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        // Merging keeps the existing row objects, so rows the user expanded stay
                        // expanded after a refresh.
                        MergeActivityLogs(ActivityLogs, latestActivityLogs);
                    });
                    break;
            }            
            
            // Cleared once the UI work is posted, which may be before that work has run on the
            // main thread.
            _isUpdating = false;
        }

        /// <summary>
        /// Brings currentLogs in line with latestLogs while keeping matching row objects: a null
        /// argument only logs, an empty latest list clears, an empty current list takes everything,
        /// and otherwise rows are removed, updated in place or added. Matching uses
        /// ActivityLog.Equals.
        /// </summary>
        public void MergeActivityLogs(ObservableRangeCollection<ActivityLog> currentLogs, ICollection<ActivityLog> latestLogs)
        {
            if (currentLogs == null || latestLogs == null)
            {
                Logger.Log("[MERGE] MergeActivityLogs failed. No logs to merge.");
            }
            else if (!latestLogs.Any())
            {                
                currentLogs.Clear();
            }
            else if (!currentLogs.Any())
            {                
                currentLogs.AddRange(latestLogs, NotifyCollectionChangedAction.Add);                
            }
            else
            {                
                // Iterates over a snapshot because rows are removed from currentLogs inside the
                // loop.
                foreach (var activityLog in currentLogs.ToList())
                {
                    if (latestLogs.FirstOrDefault(x => x.Equals(activityLog)) == null)
                    {                        
                        currentLogs.Remove(activityLog);
                    }
                }

                var itemsToAdd = new List<ActivityLog>();    // collect new logs to add to the existing observable collection

                foreach (var activityLog in latestLogs)
                {
                    var logExists = currentLogs.FirstOrDefault(x => x.Equals(activityLog));

                    if (logExists == null)
                    {                        
                        itemsToAdd.Add(activityLog);
                    }
                    else
                    {
                        // Updates the existing instance instead of replacing it, so the row and
                        // its bindings remain in place.
                        logExists.CopyFrom(activityLog);
                    }
                }

                // add new logs to the top
                for (int i = itemsToAdd.Count; i > 0; i--) {
                    // Inserting from the end at index 0 keeps the new logs in their latest order:
                    // for A, B, C it inserts C, then B, then A, giving A, B, C above the rows
                    // already shown.
                    currentLogs.Insert(0, itemsToAdd[i - 1]);
                }                
            }
        }

        public override void Destroy()
        {
            // Empties the list before the base teardown so the view no longer holds the logs.
            ActivityLogs.Clear();
            base.Destroy();
        }

        public async void UpdateSelectedGridItem(FolderContentItem selectedItem)
        {
            // The same instance is ignored by reference, so reselecting the shown item neither
            // reloads nor pulls.
            if (selectedItem == null || _currentGridItem == selectedItem) return;
            _currentGridItem = selectedItem;
            // Local logs are shown first; the server pull that follows raises
            // ActivityLogSyncSuccessfulEvent, which refreshes the list again.
            await RefreshLocalActivityLogsAsync(_currentGridItem);
            if (ConnectionService.IsOnline())
            {
                await Task.Run(() => SyncActivityLogs(false));
            }
            else
            {
                Logger.Log("[FolderContentItem.PULL] - Not Attempted - Offline");
            }
        }

        #endregion       
    }
}
