/*
 * Shows the metrics for one work item type within one project: a summary, an on-track count and
 * three grouped breakdowns (by organization, state and impact). Initialize reads the project
 * identifier and entity type from the navigation parameters, loads the metrics through the service
 * and then starts a background pull. A later ProjectSyncSuccessfulEvent with the Metrics key
 * reloads the data. Sync state changes drive the busy flags. Selecting chart data pushes a
 * filtered list page, and NavCount guards that push.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Common.Events;
using Field.DTOs.Enums;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Models;
using Field.Models.Enums;
using Field.Strings;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using Unity;
using Xamarin.Forms;

namespace Field.Mobile.Common.ViewModels
{
	public class ProjectMetricsDetailViewModel : BaseNavigationAwareViewModel<ITeamNavigationService>
	{
		private IProjectMetricsService _projectMetricsService;
		private Sync.ProjectIdentifier _projectIdentifier;
		private WorkItemEntityType _entityType;
		private string _title;
		private string _customModuleName;
		private ProjectEntityMetrics _entityMetrics;

		private int _totalOnTrack;

		private ObservableRangeCollection<ProjectEntitySubMetrics> _orgSubMetrics =
			new ObservableRangeCollection<ProjectEntitySubMetrics>();
		private bool _hasOrgMetrics;

		private ObservableRangeCollection<ProjectEntitySubMetrics> _stateSubMetrics =
			new ObservableRangeCollection<ProjectEntitySubMetrics>();
		private bool _hasStateMetrics;

		/// <summary>
		/// Unlike the other two breakdowns, this is a plain ObservableCollection, so UpdateMetrics
		/// clears it and appends to it instead of calling ReplaceRange.
		/// </summary>
		private ObservableCollection<ProjectEntitySubMetrics> _impactSubMetrics =
			new ObservableCollection<ProjectEntitySubMetrics>();
		private bool _hasImpactMetrics;

		private bool _isSyncing;
		private ICommand _refreshCommand;
		private ICommand _closeCommand;
		private ICommand _chartDataSelectedCommand;
		/// <summary>
		/// Starts at 1 so that one chart selection can navigate; ChartDataSelected decrements it
		/// before pushing and ignores any selection while it is below 1.
		/// </summary>
		private int _navCount = 1;

		[Dependency]
		public IProjectMetricsService ProjectMetricsService
		{
			get => _projectMetricsService;
			set => SetProperty(ref _projectMetricsService, value);
		}

		public WorkItemEntityType EntityType
		{
			get => _entityType;
			set => SetProperty(ref _entityType, value);
		}

		public string Title
		{
			get => _title;
			set => SetProperty(ref _title, value);
		}

		public string CustomModuleName
		{
			get => _customModuleName;
			set => SetProperty(ref _customModuleName, value);
		}

		public ProjectEntityMetrics EntityMetrics
		{
			get => _entityMetrics;
			set => SetProperty(ref _entityMetrics, value);
		}

		public int TotalOnTrack
		{
			get => _totalOnTrack;
			set => SetProperty(ref _totalOnTrack, value);
		}

		public ObservableRangeCollection<ProjectEntitySubMetrics> OrgSubMetrics
		{
			get => _orgSubMetrics;
			set => SetProperty(ref _orgSubMetrics, value);
		}

		public bool HasOrgMetrics
		{
			get => _hasOrgMetrics;
			set => SetProperty(ref _hasOrgMetrics, value);
		}

		public ObservableRangeCollection<ProjectEntitySubMetrics> StateSubMetrics
		{
			get => _stateSubMetrics;
			set => SetProperty(ref _stateSubMetrics, value);
		}

		public bool HasStateMetrics
		{
			get => _hasStateMetrics;
			set => SetProperty(ref _hasStateMetrics, value);
		}

		public ObservableCollection<ProjectEntitySubMetrics> ImpactSubMetrics
		{
			get => _impactSubMetrics;
			set => SetProperty(ref _impactSubMetrics, value);
		}

		public bool HasImpactMetrics
		{
			get => _hasImpactMetrics;
			set => SetProperty(ref _hasImpactMetrics, value);
		}

		public bool IsSyncing
		{
			get => _isSyncing;
			set => SetProperty(ref _isSyncing, value);
		}

		public int NavCount
		{
			get => _navCount;
			set => SetProperty(ref _navCount, value);
		}
		
		public ICommand RefreshCommand => _refreshCommand ??= new Command(RefreshMetrics);
		public ICommand CloseCommand => _closeCommand ??= new Command(GoBack);

		public ICommand ChartDataSelectedCommand =>
			_chartDataSelectedCommand ??= new DelegateCommand<FilterProperties>(async x => await ChartDataSelected(x));


		public ProjectMetricsDetailViewModel(INavigationService navigationService,
			ITeamNavigationService teamNavigationService, IEventAggregator eventAggregator,
			INavigationMenuViewModel navigationMenuViewModel, ILogger logger)
			: base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
		{
		}

		protected override void AddEventSubscriptions(IEventSubscriber subscriber)
		{
			base.AddEventSubscriptions(subscriber);
			// Reloads the metrics whenever a project sync succeeds; OnProjectSynced filters for
			// the Metrics key.
			subscriber.Subscribe<ProjectSyncSuccessfulEvent, ProjectSyncKey>(async x => await OnProjectSynced(x));
		}

		public override async void Initialize(INavigationParameters parameters)
		{
			base.Initialize(parameters);

			// The identifier must be read first, because SetEnterpriseModuleNames and
			// UpdateMetrics both depend on it.
			_projectIdentifier = parameters.GetProjectIdentifierFromParams();
			SetEnterpriseModuleNames(_projectIdentifier.EnterpriseId);
			EntityType = parameters.GetParameter<WorkItemEntityType>("EntityTypeId");

			CustomModuleName = ModuleNames.GetModuleName(EntityType, false);
			// The localized title format is filled with the module name derived from EntityType.
			Title = string.Format(FieldLocalization.ItemInProgress_Title, CustomModuleName);

			// The stored metrics are loaded before the sync state is read and the pull starts;
			// RefreshMetrics passes true for the pull's first argument, and this call passes
			// false.
			await UpdateMetrics().ConfigureAwait(false);

			// True if any metrics sync is running (no identifier is given) or a sync of this
			// particular project is running.
			IsSyncing = SyncManager.IsSyncingItem<ProjectEntityMetrics>() ||
			            SyncManager.IsSyncingItem<Project>(_projectIdentifier);
			SyncManager.StartBackgroundPull<ProjectEntityMetrics>(false, _projectIdentifier);
		}

		protected override void OnSyncChanged(SyncStateChanged syncStateChange)
		{
			base.OnSyncChanged(syncStateChange);

			// && binds tighter than ||, so this matches a Project sync whose Id equals this
			// project, or any ProjectEntityMetrics sync whatever its Id.
			if (syncStateChange.SyncType == typeof(Project) &&
			    syncStateChange.Id is Sync.ProjectIdentifier syncClassIdentifier &&
			    _projectIdentifier.Equals(syncClassIdentifier) ||
			    syncStateChange.SyncType == typeof(ProjectEntityMetrics))
			{
				// Background changes set IsSyncing and IsFetchingData to IsBusy, while
				// user-requested ones set only IsRequestedRefresh. IsFetchingData is read here
				// before the line below updates it, so a user-requested change leaves IsSyncing
				// with the prior IsFetchingData value.
				IsSyncing = !syncStateChange.IsUserRequested ? syncStateChange.IsBusy : IsFetchingData;
				IsRequestedRefresh = syncStateChange.IsUserRequested ? syncStateChange.IsBusy : IsRequestedRefresh;
				IsFetchingData = !syncStateChange.IsUserRequested ? syncStateChange.IsBusy : IsFetchingData;
			}
		}

		private async Task OnProjectSynced(ProjectSyncKey key)
		{
			// Sync keys other than Metrics are ignored.
			if (key == ProjectSyncKey.Metrics)
			{
				await UpdateMetrics().ConfigureAwait(false);
			}
		}

		private async Task UpdateMetrics()
		{
			// Both queries finish before anything bound to the view is touched, so the view never
			// shows totals from one load and breakdowns from another.
			var entityMetrics = await ProjectMetricsService.GetProjectMetricsForProjectAndEntity(_projectIdentifier.ProjectId, EntityType);
			var subMetrics = await ProjectMetricsService.GetSubMetricsForProjectAndEntity(_projectIdentifier.ProjectId, EntityType);

			// Callers await this with ConfigureAwait(false), so bound properties and collections
			// are changed on the main thread instead.
			Device.BeginInvokeOnMainThread(() =>
			{
				EntityMetrics = entityMetrics;
				// With a total of 20, 5 coming due and 3 overdue, the result is 20 - 5 - 3 = 12;
				// without metrics it is 0.
				TotalOnTrack = EntityMetrics != null ? EntityMetrics.NumberProjectWideTotal - EntityMetrics.NumberProjectWideComingDue - EntityMetrics.NumberProjectWideOverdue : 0;

				// Each breakdown is filtered from the same sub-metric list by MetricType, and its
				// Has flag is set only after the collection is refilled.
				OrgSubMetrics.ReplaceRange(subMetrics.Where(x => x.MetricType == ProjectMetricType.ByOrganization));
				HasOrgMetrics = OrgSubMetrics.Any();

				StateSubMetrics.ReplaceRange(subMetrics.Where(x => x.MetricType == ProjectMetricType.ByState));
				HasStateMetrics = StateSubMetrics.Any();

				ImpactSubMetrics.Clear();
				ImpactSubMetrics.AddRange(subMetrics.Where(x => x.MetricType == ProjectMetricType.ByImpact));
				HasImpactMetrics = ImpactSubMetrics.Any();
			});
		}

		private async Task ChartDataSelected(FilterProperties filterProperties)
		{
			//ignore if already transitioning
			if (NavCount < 1) return;

			// Decrementing before the await makes a second selection during the push return early.
			NavCount--;
			// Only these four entity types have a matching module; every other type navigates with
			// ModuleName.None.
			var moduleName = EntityType switch
			{
				WorkItemEntityType.Issue => ModuleName.Issue,
				WorkItemEntityType.Rfi => ModuleName.Rfi,
				WorkItemEntityType.Submittal => ModuleName.Submittal,
				WorkItemEntityType.DailyLog => ModuleName.DailyLog,
				_ => ModuleName.None
			};

			await TeamNavigationService.PushEntityListPageWithFilter(moduleName, filterProperties, _projectIdentifier);
		}

		private void RefreshMetrics()
		{
			var isRefreshing = false;
			// A pull starts only if a project id is set and no metrics pull for this project is
			// already running.
			if (_projectIdentifier.ProjectId != default && !SyncManager.IsSyncingItem<ProjectEntityMetrics>(_projectIdentifier))
			{
				isRefreshing = true;
				SyncManager.StartBackgroundPull<ProjectEntityMetrics>(true, _projectIdentifier);
			}
			
			// IsRequestedRefresh is true only when a pull was started; OnSyncChanged then follows
			// the busy state of that user-requested sync.
			Device.BeginInvokeOnMainThread(() => {
				IsRequestedRefresh = isRefreshing;
			});
		}
	}
}
