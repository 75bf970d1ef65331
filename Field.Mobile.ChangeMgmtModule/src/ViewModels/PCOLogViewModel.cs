/*
 * Drives the project change order (PCO) log list: Initialize reads the project identifier from the
 * navigation parameters, starts a background pull of PCOView data, reads the create feature flag
 * and loads the list. The overrides give the inherited list logic its item query
 * (GetCurrentItems), text search (FilterResults), row factory (CreateItemViewModel) and detail
 * navigation. Reloads happen after sync, post and display-setting events from the event
 * aggregator, and after returning from the filter or delete flows. Each row is a PCOViewCell whose
 * visible fields come from display views stored in settings. Commands push the filter, create and
 * detail pages through the change-management navigation service, and delete asks for confirmation
 * before removing through the PCO service.
 */
using Common.Events;
using Field.DTOs.Enums;
using Field.Models;
using Field.Models.Enums;
using Field.Mobile.ChangeMgmtModule.Services.Interfaces;
using Field.Mobile.ChangeMgmtModule.ViewModels.Controls;
using static Field.Mobile.Common.Constants;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Exceptions;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Settings;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using static Field.Mobile.Common.Views.Controls.TeamNavigationBar;
using Field.Strings;
using Prism.Events;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Unity;
using Xamarin.Forms;

namespace Field.Mobile.ChangeMgmtModule.ViewModels
{
    /// <summary>
    /// List screen view model over PCOView entities shown as PCOViewCell rows, navigating through
    /// IChangeMgmtNavigationService.
    /// </summary>
    public class PCOLogViewModel : Mobile.Common.ViewModels.ItemListBaseViewModel<PCOView,PCOViewCell,IChangeMgmtNavigationService>
    {
        /// <summary>
        /// Unity fills this through property injection after the constructor runs, so it cannot be
        /// used inside the constructor; the setter raises PropertyChanged only when a different
        /// instance is assigned.
        /// </summary>
        [Dependency]
        public IPCOViewService PCOViewService
        {
            get => pcoViewService;
            set
            {
                if (object.Equals(pcoViewService, value))
                {
                    return;
                }

                pcoViewService = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Injected separately from the constructor's projectService argument, which only goes to
        /// the quick-navigation footer; GetCurrentItems loads the project through this property.
        /// </summary>
        [Dependency]
        public Common.Services.Interfaces.IProjectService ProjectService
        {
            get => projectService;
            set
            {
                if (object.Equals(projectService, value))
                {
                    return;
                }

                projectService = value;
                RaisePropertyChanged();
            }
        }

        [Dependency]
        public Common.Services.Interfaces.IListFilterService FilterService
        {
            get => filterService;
            set
            {
                if (object.Equals(filterService, value))
                {
                    return;
                }

                filterService = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Queried once in Initialize for the flag that decides whether create and delete are
        /// offered.
        /// </summary>
        [Dependency]
        public Common.Services.Interfaces.IFeatureService FeatureService
        {
            get => featureService;
            set
            {
                if (object.Equals(featureService, value))
                {
                    return;
                }

                featureService = value;
                RaisePropertyChanged();
            }
        }

        [Dependency]
        public IPCOService PCOService
        {
            get => pcoService;
            set
            {
                if (object.Equals(pcoService, value))
                {
                    return;
                }

                pcoService = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Source of the display views that choose which fields each row shows.
        /// </summary>
        [Dependency]
        public Common.Services.Interfaces.ISettingsService SettingsService
        {
            get => settingsService;
            set
            {
                if (object.Equals(settingsService, value))
                {
                    return;
                }

                settingsService = value;
                RaisePropertyChanged();
            }
        }
        
        
        /// <summary>
        /// Set in Initialize from the enterprise feature flag; stays false until that await
        /// completes.
        /// </summary>
        public bool CanCreateEntity
        {
            get { return canCreateEntity; }
            set
            {
                if (canCreateEntity == value) return;
                canCreateEntity = value;
                RaisePropertyChanged();
            }
        }
        
        /// <summary>
        /// Set to the same value as CanCreateEntity, so create and delete are enabled or disabled
        /// together.
        /// </summary>
        public bool CanDeleteEntity
        {
            get { return canDeleteEntity; }
            set
            {
                if (canDeleteEntity == value) return;
                canDeleteEntity = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Read from the navigation parameters in Initialize; every pull, query and pushed page is
        /// scoped by it.
        /// </summary>
        public Mobile.Common.Sync.ProjectIdentifier ProjectIdentifier
        {
            get { return projectIdentifier; }
            set
            {
                // The default comparer handles the identifier whether it is a value or a reference
                // type, so assigning an equal identifier raises no notification.
                if (EqualityComparer<ProjectIdentifier>.Default.Equals(projectIdentifier, value)) return;
                projectIdentifier = value;
                RaisePropertyChanged();
            }
        }
        
        public Mobile.Common.ViewModels.QuickNavigationFooterViewModel QuickNavFooterViewModel
        {
            get { return quickNavFooterViewModel; }
            set
            {
                if (object.Equals(quickNavFooterViewModel, value))
                {
                    return;
                }

                quickNavFooterViewModel = value;
                RaisePropertyChanged();
            }
        }
        
        public Project Project
        {
            get { return project; }
            set
            {
                if (object.Equals(project, value))
                {
                    return;
                }

                project = value;
                RaisePropertyChanged();
            }
        }

        public string ProjectName
        {
            get { return projectName; }
            set
            {
                if (string.Equals(projectName, value, StringComparison.Ordinal))
                {
                    return;
                }

                projectName = value;
                RaisePropertyChanged();
            }
        }

        public ICommand NavigateToDetailCommand
        {
            get { return navigateToDetailCommand; }
            set
            {
                if (object.Equals(navigateToDetailCommand, value))
                {
                    return;
                }

                navigateToDetailCommand = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Saved filter for this project's PCO sub-list, reloaded on every list load; null means no
        /// filter is saved, and IsFilterActive is derived from that.
        /// </summary>
        public PCOListFilter CurrentFilter
        {
            get { return currentFilter; }
            set
            {
                if (object.Equals(currentFilter, value))
                {
                    return;
                }

                currentFilter = value;
                RaisePropertyChanged();
            }
        }

        public ICommand ChangeFilterCommand
        {
            // Built lazily on first read and reused afterwards.
            get { return _changeFilterCommand ?? (_changeFilterCommand = new Command(GoToFilterPage)); }
        }

        public ICommand CreateCommand
        {
            get { return _createCommand ?? (_createCommand = new Command(GoToCreatePage)); }
        }

        public ICommand DeleteCommand
        {
            // The command parameter is the row to delete; the async lambda lets the Command call
            // DeletePCO without awaiting it.
            get { return _deleteCommand ?? (_deleteCommand = new Command<PCOViewCell>(async (x) => await DeletePCO(x))); }
        }
        
        public ICommand RefreshCommand
        {
            get { return refreshCommand; }
            set
            {
                if (object.Equals(refreshCommand, value))
                {
                    return;
                }

                refreshCommand = value;
                RaisePropertyChanged();
            }
        }

        public PCOLogViewModel(
            INavigationService navigationService,
            IChangeMgmtNavigationService teamNavigationService,
            IEventAggregator eventAggregator,
            Mobile.Common.ViewModels.INavigationMenuViewModel navigationMenuViewModel,
            ILogger logger,
            ICustomResourceStringService customResourceStringService,
            IAppSettingService appSettingService,
            Common.Services.Interfaces.IProjectService projectService,
            Common.Services.Interfaces.IHostedModuleService hostedModuleService)
            : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger, false)
        {
            // Pull-to-refresh binds here; RefreshLog decides whether a new pull is started.
            RefreshCommand = new Command(async () => await RefreshLog());
            // The footer marks the PCO log as the current item and gets the constructor's service
            // instances.
            QuickNavFooterViewModel = new Mobile.Common.ViewModels.QuickNavigationFooterViewModel(
                TeamNavigationService, customResourceStringService, appSettingService, projectService, hostedModuleService, ProjectNavigationItem.PCOLog);
            SetupTeamNavigationBar(LeftButtonType.Menu, false, false, false, string.Empty, true);
        }

        /// <summary>
        /// Ties the inherited sync tracking to PCOView, the same type OnSyncChanged filters on.
        /// </summary>
        protected override Type SyncingContentType => typeof(PCOView);

        /// <summary>
        /// Order matters: display views are read before any rows are built, and ProjectIdentifier
        /// must be set before the pull, the feature check and the list load, all of which use it.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            UpdateDisplayViews();

            ProjectIdentifier = parameters.GetProjectIdentifierFromParams();
            SetEnterpriseModuleNames(ProjectIdentifier.EnterpriseId);
            SyncManager.StartBackgroundPull<PCOView>(false, ProjectIdentifier);
            CanCreateEntity = await FeatureService.IsFeatureEnabled(ProjectIdentifier.EnterpriseId, "PCOCreateEnabled");
            // Mirrors the create flag so both actions follow one feature switch.
            CanDeleteEntity = CanCreateEntity;
            await UpdateListAsync("initialize");
        }

        /// <summary>
        /// Handles only returns to an existing page; a fresh navigation is left to Initialize. The
        /// keys are checked in order, so a PCODeleted return reloads without also logging the
        /// filter telemetry.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            
            if (!IsNewNavigation(parameters))
            {
                if (parameters.ContainsKey("PCODeleted"))
                {
                    await UpdateListAsync("OnNavigatingTo, PCODeleted");
                }
                else if (parameters.ContainsKey("FilterChanged"))
                {
                    Project?.AddTelemetryEvent("PCOModule", "ItemList", PCOConstants.FilteredPCOList);
                    await UpdateListAsync("OnNavigatingTo, FilterChanged");
                }
                else if (parameters.TryGetValue("CreatedItemIdentifier", out ProjectItemIdentifier itemIdentifier))
                {
                    var pcoView = await PCOViewService.GetPCOViewById(itemIdentifier.ItemClientId);
                    if (pcoView != null)
                    {
                        var pcoViewCell = CreateItemViewModel(pcoView);
                        await NavigateToDetailAsync(pcoViewCell);
                    }
                }
            }
        }

        /// <summary>
        /// Each handler filters on its own key or entity type, so only PCO-related notifications
        /// reach UpdateListAsync.
        /// </summary>
        protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            base.AddEventSubscriptions(subscriber);

            // Only the PCOLog key reloads here; other keys are ignored.
            subscriber.Subscribe<ChangeSyncSuccessfulEvent, ChangeSyncKey>(async (ChangeSyncKey changeSyncKey) => await TryUpdateFromSyncChange(changeSyncKey));

            subscriber.Subscribe<PCOItemSyncSuccessfulEvent,ProjectItemIdentifier>(async (ProjectItemIdentifier projectItemIdentifier) => await TryUpdateFromItemSyncChange(projectItemIdentifier));

            subscriber.Subscribe<PostProjectItemEvent, ProjectItemPostStateChanged>(async (p) => await ProjectItemPostStateChanged(p));

            subscriber.Subscribe<PCODisplayViewChangedEvent>(async () => await UpdateViewAndRefreshLog());
            
            // This second handler for the same event refreshes only on PCOCoreData, so the two
            // handlers never both react to the same key.
            subscriber.Subscribe<ChangeSyncSuccessfulEvent, ChangeSyncKey>(async (ChangeSyncKey syncKey) => await OnPCOUpdatedEvent(syncKey));
        }

        /// <summary>
        /// Reloads for the PCOCoreData key only; every other key returns without work.
        /// </summary>
        private async Task OnPCOUpdatedEvent(ChangeSyncKey syncKey)
        {
            switch (syncKey)
            {
                case ChangeSyncKey.PCOCoreData:
                    await UpdateListAsync("item updated", false);
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// A user-requested sync drives IsRequestedRefresh, while a background sync drives
        /// IsFetchingData; the flag for the other kind keeps its value. Example: IsUserRequested
        /// true and IsBusy false set IsRequestedRefresh to false and leave IsFetchingData
        /// unchanged.
        /// </summary>
        protected override void OnSyncChanged(SyncStateChanged syncStateChange)
        {
            base.OnSyncChanged(syncStateChange);
            // State changes for other content types are passed to the base only.
            if (syncStateChange.SyncType == typeof(PCOView))
            {
                IsRequestedRefresh = syncStateChange.IsUserRequested ? syncStateChange.IsBusy : IsRequestedRefresh;
                IsFetchingData = !syncStateChange.IsUserRequested ? syncStateChange.IsBusy : IsFetchingData;
                SetFinishedState();
            }
        }

        /// <summary>
        /// The display views must be refreshed before the reload, because CreateItemViewModel reads
        /// them when rebuilding rows.
        /// </summary>
        private async Task UpdateViewAndRefreshLog()
        {
            UpdateDisplayViews();
            await UpdateListAsync("pco view changed", false);
        }

        /// <summary>
        /// Converts each stored setting to PCOCellView; a null setting yields an empty list, which
        /// CreateItemViewModel treats as the default field set.
        /// </summary>
        private void UpdateDisplayViews()
        {
            var displayableViews = SettingsService.GetPCODisplayView();
            _displayViews = displayableViews?.Select(x => (PCOCellView)x).ToList() ?? new List<PCOCellView>();
        }

        /// <summary>
        /// The refresh flag is set on the main thread because bound UI reads it.
        /// </summary>
        private async Task RefreshLog()
        {
            Device.BeginInvokeOnMainThread(() => IsRequestedRefresh = true);

            // When a PCOView sync is already running, no second pull starts; the flag is cleared
            // and the running sync's state changes arrive through OnSyncChanged.
            if (SyncManager.IsSyncingItem<PCOView>())
            {
                Device.BeginInvokeOnMainThread(() => IsRequestedRefresh = false);
                return;
            }

            // Passes true here, where Initialize passes false, then reloads from local data
            // straight away without waiting for the pull.
            SyncManager.StartBackgroundPull<PCOView>(true, ProjectIdentifier);
            await UpdateListAsync("Pull to refresh");
        }

        /// <summary>
        /// Post-state changes of other entity types are ignored.
        /// </summary>
        private async Task ProjectItemPostStateChanged(ProjectItemPostStateChanged arg)
        {
            if (arg.ProjectItemIdentifier.ItemEntityType != WorkItemEntityType.PCO)
            {
                return;
            }
            await UpdateListAsync("Change post finished");
        }

        private async Task TryUpdateFromItemSyncChange(ProjectItemIdentifier projectItemIdentifier)
        {
            if (projectItemIdentifier.ItemEntityType == WorkItemEntityType.PCO)
            {
                // ConfigureAwait(false) lets the continuation resume on any thread.
                await UpdateListAsync("Change Item sync finished").ConfigureAwait(false);
            }
        }

        private async Task TryUpdateFromSyncChange(ChangeSyncKey changeSyncKey)
        {
            if (changeSyncKey != ChangeSyncKey.PCOLog)
            {
                return;
            }
            await UpdateListAsync("Change sync finished");
        }

        private async void GoToFilterPage()
        {
            Project?.AddTelemetryEvent("PCOModule", "ItemList", PCOConstants.FilteringPCOList);
            await TeamNavigationService.PushPCOFilters(ProjectIdentifier);
        }

        private async void GoToCreatePage()
        {
            await TeamNavigationService.PushPCOCreate(ProjectIdentifier);
        }

        /// <summary>
        /// Rows not managed by the team only get an alert naming the enterprise ERP, and nothing is
        /// deleted. Otherwise the user confirms, the entity is re-read by client id and removed; a
        /// new CancellationToken is never cancelled, so neither call can be aborted.
        /// </summary>
        private async Task DeletePCO(PCOViewCell cell)
        {
            if (!(cell.IsManagedByTeam))
            {
                await PageDialogService.DisplayAlertAsync(
                    ChangeMgmtLocalization.UnableToDelete,
                    string.Format(ChangeMgmtLocalization.ManagedByERP, AppSettingService.EnterpriseERPName),
                    FieldLocalization.OK);
                return;
            }
            // DisplayAlertAsync returns true only when the Delete button is chosen; Cancel leaves
            // the item untouched.
            var shouldDelete = await PageDialogService.DisplayAlertAsync(string.Empty,
                        string.Format(FieldLocalization.DeleteConfirmation_Format,
                            ChangeMgmtLocalization.PCO),
                        FieldLocalization.Delete,
                        FieldLocalization.Cancel);
            if (shouldDelete)
            {
                var pcoView = await PCOService.GetPCOViewByClientId(cell.Item.ClientId, new System.Threading.CancellationToken());
                await PCOService.RemovePCO(pcoView, new System.Threading.CancellationToken());
            }
        }

        /// <summary>
        /// An empty or null display view list falls back to the Subject, ContractChange and Status
        /// fields. Example: settings with no saved views give rows showing those three fields.
        /// </summary>
        protected override PCOViewCell CreateItemViewModel(PCOView item)
        {
            var cellViews = _displayViews != null && _displayViews.Any() ? _displayViews.ToArray() : new[] { PCOCellView.Subject, PCOCellView.ContractChange, PCOCellView.Status };
            return new PCOViewCell(item, PCOService, cellViews);
        }

        /// <summary>
        /// Each load also refreshes the project, its name, the saved filter and the last sync date
        /// before querying, so a filter changed on the filter page is applied on the next reload.
        /// Only the final query receives the cancellation token.
        /// </summary>
        protected override async Task<List<PCOView>> GetCurrentItems(System.Threading.CancellationToken ct)
        {
            Project = await ProjectService.GetProject(ProjectIdentifier.ProjectId).ConfigureAwait(false);
            ProjectName = Project?.ProjectDescription;
            CurrentFilter = await FilterService.GetFilterForSubList<PCOListFilter>(ProjectIdentifier.ProjectId, SubListType.PCO, WorkItemEntityType.PCO).ConfigureAwait(false);
            IsFilterActive = CurrentFilter != null;
            LastSyncDate = await SyncManager.GetLastSyncDate<PCOView>(ProjectIdentifier).ConfigureAwait(false);
            return await PCOViewService.GetPCOViewsByProjectIdWithFilter(ProjectIdentifier.ProjectId, CurrentFilter, ct);
        }

        /// <summary>
        /// Case-insensitive substring search on Number, Subject and Type through ToLower; a row
        /// matches when any non-null field contains the text. Example: a filter of "wall" keeps a
        /// PCO whose Subject is "Wall Repair". With an empty filter every row that has at least one
        /// of those fields non-null is kept; null results give null.
        /// </summary>
        protected override List<PCOView> FilterResults(List<PCOView> results)
        {
            var filter = Filter.ToLower();
            return results?.Where(pcoView =>
                (pcoView?.Number != null && pcoView.Number.ToLower().Contains(filter)) ||
                (pcoView?.Subject != null && pcoView.Subject.ToLower().Contains(filter)) ||
                (pcoView?.Type != null && pcoView.Type.ToLower().Contains(filter))).ToList();
        }

        /// <summary>
        /// Rows and entities are paired by ClientId, so a reloaded entity with the same ClientId
        /// matches its existing row.
        /// </summary>
        protected override bool IsEntityEqualToEntityViewModel(PCOViewCell vmItem, PCOView entity)
        {
            return vmItem?.Item.ClientId == entity.ClientId;
        }

        /// <summary>
        /// Opens the detail page by client id and returns the item, which is null when the row or
        /// its item is null, in which case no page is pushed.
        /// </summary>
        protected override async Task<PCOView> NavigateToDetailAsync(PCOViewCell itemDetail)
        {
            var pco = itemDetail?.Item;
            if (pco != null)
            {
                var identifier = new ProjectItemIdentifier(0, pco.ClientId, WorkItemEntityType.PCO, ProjectIdentifier);
                await TeamNavigationService.PushPCODetailPage(identifier);
            }
            return pco;
        }

        /// <summary>
        /// Backing fields for the notifying properties above.
        /// </summary>
        private IPCOViewService pcoViewService;
        private Common.Services.Interfaces.IProjectService projectService;
        private Common.Services.Interfaces.IListFilterService filterService;
        private Common.Services.Interfaces.IFeatureService featureService;
        private IPCOService pcoService;
        private Common.Services.Interfaces.ISettingsService settingsService;
        private bool canCreateEntity;
        private bool canDeleteEntity;
        private Project project;
        private string projectName;
        private Mobile.Common.Sync.ProjectIdentifier projectIdentifier;
        private Mobile.Common.ViewModels.QuickNavigationFooterViewModel quickNavFooterViewModel;
        private ICommand navigateToDetailCommand;
        private PCOListFilter currentFilter;
        private ICommand _changeFilterCommand;
        private ICommand _createCommand;
        private ICommand _deleteCommand;
        private ICommand refreshCommand;

        /// <summary>
        /// Null until UpdateDisplayViews first runs in Initialize, then replaced whenever the PCO
        /// display setting changes.
        /// </summary>
        private System.Collections.Generic.List<PCOCellView> _displayViews;
    }
}
