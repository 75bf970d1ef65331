/*
 * Shows the activity history of one project item. Initialize reads the item from the navigation
 * parameters and, for items with a non-zero ItemId, starts a background pull of ActivityLog
 * records. It then loads the logs from ActivityLogService. When an ActivityLogSyncSuccessfulEvent
 * arrives for the same identifier, the list reloads. Each reload clears and refills the same
 * ObservableCollection on the main thread, turning a raw PropertyValue into a state name for RFIs,
 * submittals and issues. DropdownCommand flips IsSelected on a log that has change entries.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Common.Events;
using Field.DTOs.Enums;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Models;
using Field.Models.Enums;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using Unity;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;

namespace Field.Mobile.Common.ViewModels
{
    public class HistoryPageViewModel : BaseNavigationAwareViewModel<ITeamNavigationService>
    {
        private IActivityLogService _activityLogService;
       
        /// <summary>
        /// Created lazily through Cts and never cancelled or replaced here, so every load shares
        /// one token.
        /// </summary>
        private CancellationTokenSource _cts;
        private ProjectItemIdentifier _itemIdentifier;
        private WorkItemEntityType _entityType;
        private bool _isRefreshEnabled;
        private Command _closeCommand;
        /// <summary>
        /// The same instance is cleared and refilled on each reload, which is why
        /// AreActivityLogsVisible needs an explicit notification.
        /// </summary>
        private ObservableCollection<ActivityLog> _activityLogs = new ObservableCollection<ActivityLog>();
        private DelegateCommand<ActivityLog> _dropdownCommand;

        [Dependency]
        public IActivityLogService ActivityLogService
        {
            get => _activityLogService;
            set
            {
                if (Equals(_activityLogService, value))
                {
                    return;
                }

                _activityLogService = value;

                RaisePropertyChanged();
            }
        }

        public bool IsRefreshEnabled
        {
            get => _isRefreshEnabled;
            set
            {
                if (_isRefreshEnabled == value)
                {
                    return;
                }

                _isRefreshEnabled = value;

                RaisePropertyChanged();
            }
        }

        public ObservableCollection<ActivityLog> ActivityLogs
        {
            get => _activityLogs;
            set
            {
                if (Equals(ActivityLogs, value))
                {
                    return;
                }

                _activityLogs = value;

                // We can only detect a collection case changes by explicitly saying so
                RaisePropertyChanged(nameof(AreActivityLogsVisible));
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Recomputed on each read. The collection's own change events do not cover this derived
        /// property.
        /// </summary>
        public bool AreActivityLogsVisible => ActivityLogs.Any();

        /// <summary>
        /// Lazy creation means the first load creates the source.
        /// </summary>
        private CancellationTokenSource Cts => _cts ?? (_cts = new CancellationTokenSource());

        public Command CloseCommand => _closeCommand ?? (_closeCommand = new Command(OnCancel));

        /// <summary>
        /// Created once on first access and reused after that.
        /// </summary>
        public ICommand DropdownCommand =>
            _dropdownCommand ?? (_dropdownCommand = new DelegateCommand<ActivityLog>(SetIsSelected));

        public HistoryPageViewModel(INavigationService navigationService,
            ITeamNavigationService teamNavigationService,
            IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel,
            ILogger logger)
            : base(navigationService,
                teamNavigationService,
                eventAggregator,
                navigationMenuViewModel,
                logger)
        {
        }

        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
            // Read before the identifier because GetProjectItemIdentifierFromParams takes the
            // entity type as input.
            _entityType = parameters.GetValue<WorkItemEntityType>("ItemEntityType");
            _itemIdentifier = parameters.GetProjectItemIdentifierFromParams(_entityType);

            //SKIP: if we are viewing a db only object like Manually added
            if (_itemIdentifier.ItemId != 0)
            {
                // The boolean arguments are passed through as-is to SyncManager.
                SyncManager.StartBackgroundPull<ActivityLog>(false, _itemIdentifier, true);
            }

            // Loads what the service has now without waiting for the pull; later data arrives
            // through OnUpdatedEvent.
            await UpdateActivityLogsAsync();
        }

        protected void SetIsSelected(ActivityLog activityLog)
        {
            // A null log, or one with no ChangeLogs, is left alone, so rows without details never
            // toggle.
            if (activityLog != null && activityLog.ChangeLogs.Any())
            {
                activityLog.IsSelected = !activityLog.IsSelected;
            }
        }

        protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            base.AddEventSubscriptions(subscriber);

            subscriber.Subscribe<ActivityLogSyncSuccessfulEvent, ProjectItemIdentifier>(async identifier =>
                   await OnUpdatedEvent(identifier));

            subscriber.Subscribe<BackgroundSyncChangedEvent, SyncStateChanged>(OnSyncChanged);
        }

        private async void OnCancel()
        {
            await TeamNavigationService.Pop(animate: true);
        }

        private async Task OnUpdatedEvent(ProjectItemIdentifier identifier)
        {
            // Events for other items are ignored, which matters when several history pages or
            // syncs run at once.
            if (identifier.Equals(_itemIdentifier))
            {
                await UpdateActivityLogsAsync();
            }
        }

        public async Task UpdateActivityLogsAsync()
        {
            // The filter list holds only this item's entity type, so logs of other types with the
            // same ItemId are not returned.
            List<ActivityLog> activityLogs = await ActivityLogService.GetActivityLogsAsync(_itemIdentifier.ItemId, new List<WorkItemEntityType>
            {
                _itemIdentifier.ItemEntityType
            }, Cts.Token);

            // A null result leaves the current list untouched. An empty list clears it and hides
            // the logs.
            if (activityLogs != null)
            {
                //This has to be on the UI thread and will also fire the RaisePropertyChanged event
                Device.BeginInvokeOnMainThread(() =>
                {
                    ActivityLogs.Clear();

                    foreach (var log in activityLogs)
                    {
                        // Enum.TryParse accepts names and numeric strings. For example, "Closed"
                        // for an issue yields "Closed" if IssueState defines it, and an unparsable
                        // value yields an empty string. Other entity types keep
                        // PropertyValueStateChange as returned.
                        switch (_itemIdentifier.ItemEntityType)
                        {
                            case WorkItemEntityType.Rfi:
                                log.PropertyValueStateChange = Enum.TryParse(log.PropertyValue,
                                    out WorkflowState workflowState)
                                    ? workflowState.ToString()
                                    : string.Empty;

                                break;

                            case WorkItemEntityType.Submittal:
                                log.PropertyValueStateChange =
                                    Enum.TryParse(log.PropertyValue, out SubmittalState submittalState)
                                        ? submittalState.ToString()
                                        : string.Empty;
                                break;

                            case WorkItemEntityType.Issue:
                                log.PropertyValueStateChange =
                                    Enum.TryParse(log.PropertyValue, out IssueState issueState)
                                        ? issueState.ToString()
                                        : string.Empty;
                                break;
                        }

                        ActivityLogs.Add(log);
                    }

                    // Raised once after the loop, because Clear and Add do not notify the derived
                    // visibility property.
                    RaisePropertyChanged(nameof(AreActivityLogsVisible));
                });
            }
        }
    }
}
