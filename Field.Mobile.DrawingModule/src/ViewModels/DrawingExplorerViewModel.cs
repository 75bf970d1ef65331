/*
 * Runs the drawings list page for one project. It reads the project from the navigation
 * parameters, pushes pending drawing versions, starts background pulls, and fills ItemList with a
 * DrawingCellViewModel for each drawing it shows. LoadDataAsync starts the pulls, reads local data
 * and calls UpdateListAsync. UpdateListAsync fetches drawings through GetCurrentItems on a worker
 * thread, then rebuilds the area list and merges the drawings on the main thread. Area support is
 * read again from the project settings on each fetch; when it is on, the list is narrowed to
 * CurrentArea. Sync events, pull-to-refresh and returning to the page reuse this update path. Cts
 * cancellation and _isLeaving stop the work once the page is left.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Unity;
using Common.Events;
using Field.DTOs.Enums;
using Field.Models.Drawings;
using Field.Strings;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.Sync.Interfaces;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Settings;
using Field.Mobile.DrawingModule.Helpers;
using Field.Mobile.DrawingModule.Services.Interfaces;
using Field.Mobile.DrawingModule.Sync.Processors;
using Prism.Events;
using Prism.Navigation;
using DralaRix.Telemetry;

namespace Field.Mobile.DrawingModule.ViewModels
{
    public class DrawingExplorerViewModel :
        ItemListBaseViewModel<DrawingItem, DrawingCellViewModel, IDrawingNavigationService>,
        IPageLifeCycleAware
    {
        private IDrawingService _drawingService;
        private IConnectionService _connectionService;
        private IHostedModuleService _hostedModuleService;
        private IProjectService projectService;
        private IProjectSyncProcessor _projectSyncProcessor;
        private IFeatureService _featureService;
        private IAuthorizationService _authorizationService;
        private IDrawingListStateService _drawingListStateService;
        private IListPageNavigationGuard _listPageNavigationGuard;
        private QuickNavigationFooterViewModel _quickNavFooterViewModel;
        private ProjectIdentifier _projectIdentifier;
        private string projectName;
        /// <summary>
        /// Drawing sets for the project, replaced by LoadDataAsync only when the service returns a
        /// non-null list, so a failed read keeps the previous sets.
        /// </summary>
        private List<DrawingSet> _drawingSets;
        private string _filterText;
        private Predicate<object> _drawingFilter;
        private bool _isEmptySearchResults;
        private bool _isNavigatingBack;
        private bool _isToolbarVisible;
        private bool _isRefreshing;
        private bool _isAreasAvailable;
        private bool _showAreaButton;
        private string _currentArea;
        /// <summary>
        /// Number of columns the view lays out. It starts at 1 in the constructor and SetSpan never
        /// lets it drop below 1.
        /// </summary>
        private int _listSpan;
        private string _title;
        private ICommand _tappedCommand;
        private ICommand _refreshingCommand;
        private ICommand _moreCommand;
        private ICommand _changeAreaCommand;
        private ICommand _recentDrawingsCommand;
        private ICommand _tabNavigationCommand;
        private Xamarin.Forms.Command _refreshItemList;
        private bool _hasLoaded;
        /// <summary>
        /// Defaults to grid, but Initialize overwrites it with the layout saved in
        /// AppSettingService.
        /// </summary>
        private bool _isGridView = true;
        /// <summary>
        /// Set by TabNavigationCommand and GoBack, and nothing in this class clears it. After that,
        /// MergeDrawings stops raising ItemList change notifications and OnSyncChanged stops
        /// touching IsFetchingData.
        /// </summary>
        private bool _isLeaving;
        /// <summary>
        /// Last positive width given to SetSpan, kept so a layout toggle can recompute the column
        /// count without a new measurement.
        /// </summary>
        private double _width;

        /// <summary>
        /// The Unity container sets this through the [Dependency] attribute after construction, so
        /// it is not yet set inside the constructor. The other injected properties below use the
        /// same setter, which raises PropertyChanged only when the value really changes.
        /// </summary>
        [Dependency]
        public IDrawingService DrawingService
        {
            get => _drawingService;
            set
            {
                if (Equals(_drawingService, value)) return;
                _drawingService = value;
                RaisePropertyChanged();
            }
        }

        [Dependency]
        public IConnectionService ConnectionService
        {
            get => _connectionService;
            set
            {
                if (Equals(_connectionService, value)) return;
                _connectionService = value;
                RaisePropertyChanged();
            }
        }

        [Dependency]
        public IHostedModuleService HostedModuleService
        {
            get => _hostedModuleService;
            set
            {
                if (Equals(_hostedModuleService, value)) return;
                _hostedModuleService = value;
                RaisePropertyChanged();
            }
        }


        /// <summary>
        /// The constructor's projectService parameter shadows this backing field and is only handed
        /// to the footer, so this property gets its value from injection alone.
        /// </summary>
        [Dependency]
        public IProjectService ProjectService
        {
            get => projectService;
            set
            {
                if (Equals(projectService, value)) return;
                projectService = value;
                RaisePropertyChanged();
            }
        }

        [Dependency]
        public IProjectSyncProcessor ProjectSyncProcessor
        {
            get => _projectSyncProcessor;
            set
            {
                if (Equals(_projectSyncProcessor, value)) return;
                _projectSyncProcessor = value;
                RaisePropertyChanged();
            }
        }
        [Dependency]
        public IFeatureService FeatureService
        {
            get => _featureService;
            set
            {
                if (Equals(_featureService, value)) return;
                _featureService = value;
                RaisePropertyChanged();
            }
        }

        [Dependency]
        public IAuthorizationService AuthorizationService
        {
            get => _authorizationService;
            set
            {
                if (Equals(_authorizationService, value)) return;
                _authorizationService = value;
                RaisePropertyChanged();
            }
        }

        [Dependency]
        public IDrawingListStateService DrawingListStateService
        {
            get => _drawingListStateService;
            set
            {
                if (Equals(_drawingListStateService, value)) return;
                _drawingListStateService = value;
                RaisePropertyChanged();
            }
        }

        [Dependency]
        public IListPageNavigationGuard ListPageNavigationGuard
        {
            get => _listPageNavigationGuard;
            set
            {
                if (Equals(_listPageNavigationGuard, value)) return;
                _listPageNavigationGuard = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Built in the constructor for the Drawings tab. AddEventSubscriptions regenerates its
        /// tabs whenever a QuickNavChangedEvent arrives.
        /// </summary>
        public QuickNavigationFooterViewModel QuickNavFooterViewModel
        {
            get => _quickNavFooterViewModel;
            set
            {
                if (Equals(_quickNavFooterViewModel, value)) return;
                _quickNavFooterViewModel = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Compared with the default equality comparer. Initialize sets it from the navigation
        /// parameters, and LoadDataAsync refuses to load while it equals ProjectIdentifier.Empty.
        /// </summary>
        public ProjectIdentifier ProjectIdentifier
        {
            get => _projectIdentifier;
            set
            {
                if (EqualityComparer<ProjectIdentifier>.Default.Equals(_projectIdentifier, value)) return;
                _projectIdentifier = value;
                RaisePropertyChanged();
            }
        }

        public string ProjectName
        {
            get => projectName;
            set
            {
                if (string.Equals(projectName, value, StringComparison.Ordinal)) return;
                projectName = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Distinct area labels from the latest fetch, rebuilt on the main thread by
        /// UpdateListAsync. ChangeArea opens the picker, and OnNavigatedTo accepts a returned area,
        /// only while this list has entries.
        /// </summary>
        private List<string> _areas = new List<string>();
        /// <summary>
        /// Search text read by FilterList, where null or whitespace lets every cell through. It is
        /// also passed to the PDF viewer carousel when a drawing opens.
        /// </summary>
        public string FilterText
        {
            get => _filterText;
            set
            {
                if (string.Equals(_filterText, value, StringComparison.Ordinal)) return;
                _filterText = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Assigned FilterList in the constructor. The setter compares the new value with the
        /// current one through the property getter.
        /// </summary>
        public Predicate<object> DrawingFilter
        {
            get => _drawingFilter;
            set
            {
                if (Equals(DrawingFilter, value)) return;
                _drawingFilter = value;
                RaisePropertyChanged();
            }
        }


        public bool IsEmptySearchResults
        {
            get => _isEmptySearchResults;
            set
            {
                if (_isEmptySearchResults == value) return;
                _isEmptySearchResults = value;
                RaisePropertyChanged();
            }
        }
        

        public bool IsNavigatingBack
        {
            get => _isNavigatingBack;
            set
            {
                if (_isNavigatingBack == value) return;
                _isNavigatingBack = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Set from the DrawingMarkupEnabled feature flag in Initialize and forwarded to the viewer
        /// when a drawing is opened.
        /// </summary>
        public bool IsToolbarVisible
        {
            get => _isToolbarVisible;
            set
            {
                if (_isToolbarVisible == value) return;
                _isToolbarVisible = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// True while a pull-to-refresh runs. SetFinishedState clears it, or the offline branch of
        /// Refresh clears it after showing its snackbar.
        /// </summary>
        public bool IsRefreshing
        {
            get => _isRefreshing;
            set
            {
                if (_isRefreshing == value) return;
                _isRefreshing = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Whether the project's drawing settings include the Areas feature. GetCurrentItems checks
        /// it again on every call. It picks which drawing query runs, whether _areas is rebuilt,
        /// and whether MergeDrawings narrows by area.
        /// </summary>
        public bool IsAreasAvailable
        {
            get => _isAreasAvailable;
            set
            {
                if (_isAreasAvailable == value) return;
                _isAreasAvailable = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// True only when areas are available and the last fetch returned at least one drawing.
        /// </summary>
        public bool ShowAreaButton
        {
            get => _showAreaButton;
            set
            {
                if (_showAreaButton == value) return;
                _showAreaButton = value;
                RaisePropertyChanged();
            }
        }
        /// <summary>
        /// Selected area label, restored from AppSettingService in Initialize. When it is empty,
        /// UpdateListAsync defaults it to the first entry of _areas. It is also the key, together
        /// with the project, for the expanded-group state.
        /// </summary>
        public string CurrentArea
        {
            get => _currentArea;
            set
            {
                if (string.Equals(_currentArea, value, StringComparison.Ordinal)) return;
                _currentArea = value;
                RaisePropertyChanged();
            }
        }

        public int ListSpan
        {
            get => _listSpan;
            set
            {
                if (_listSpan == value) return;
                _listSpan = value;
                RaisePropertyChanged();
            }
        }

        public string Title
        {
            get => _title;
            set
            {
                if (string.Equals(_title, value, StringComparison.Ordinal)) return;
                _title = value;
                RaisePropertyChanged();
            }
        }


        public ICommand TappedCommand
        {
            get => _tappedCommand;
            set
            {
                if (Equals(_tappedCommand, value)) return;
                _tappedCommand = value;
                RaisePropertyChanged();
            }
        }
        public ICommand RefreshingCommand
        {
            get => _refreshingCommand;
            set
            {
                if (Equals(_refreshingCommand, value)) return;
                _refreshingCommand = value;
                RaisePropertyChanged();
            }
        }

        public ICommand MoreCommand
        {
            get => _moreCommand;
            set
            {
                if (Equals(_moreCommand, value)) return;
                _moreCommand = value;
                RaisePropertyChanged();
            }
        }

        public ICommand ChangeAreaCommand
        {
            get => _changeAreaCommand;
            set
            {
                if (Equals(_changeAreaCommand, value)) return;
                _changeAreaCommand = value;
                RaisePropertyChanged();
            }
        }

        public ICommand RecentDrawingsCommand
        {
            get => _recentDrawingsCommand;
            set
            {
                if (Equals(_recentDrawingsCommand, value)) return;
                _recentDrawingsCommand = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Created on first use. Running it only marks the page as leaving, so list and sync
        /// updates that arrive during the tab switch stop changing bound state.
        /// </summary>
        public ICommand TabNavigationCommand =>
            _tabNavigationCommand ?? (_tabNavigationCommand = new Command(() => { _isLeaving = true; }));

        /// <summary>
        /// Created on first use and bound to RefreshItems, which pushes and reloads without the
        /// IsRefreshing spinner that Refresh uses.
        /// </summary>
        public Xamarin.Forms.Command RefreshItemList =>
            _refreshItemList ?? (_refreshItemList = new Xamarin.Forms.Command(RefreshItems));

        /// <summary>
        /// Set to true by SetFinishedState and never set back to false in this class.
        /// </summary>
        public bool HasLoaded
        {
            get => _hasLoaded;
            set
            {
                if (_hasLoaded == value) return;
                _hasLoaded = value;
                RaisePropertyChanged();
            }
        }

        public bool IsLeaving => _isLeaving;

        public bool IsGridView
        {
            get => _isGridView;
            set
            {
                if (_isGridView == value) return;
                _isGridView = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Invoked on the main thread after each merge in UpdateListAsync, once _areas and ItemList
        /// both reflect the new fetch.
        /// </summary>
        public event RefreshAreas RefreshAreasEvent;
        public delegate void RefreshAreas();

        /// <summary>
        /// Tells the base list view model which synced entity type this page follows.
        /// </summary>
        protected override Type SyncingContentType =>
            typeof(DrawingItem);

        /// <summary>
        /// Takes the services that the base class and the footer need. The remaining services
        /// arrive later through the [Dependency] properties. teamNavigationService becomes the
        /// typed TeamNavigationService used for all page pushes here.
        /// </summary>
        public DrawingExplorerViewModel(
            INavigationService navigationService,
            IDrawingNavigationService teamNavigationService,
            IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel,
            ILogger logger, 
            IRuntimePlatformService runtimePlatformService, 
            ICustomResourceStringService customResourceStringService,
            IAppSettingService appSettingService, 
            IProjectService projectService,
            IHostedModuleService hostedModuleService) :
            base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger, true)
        {
            RuntimePlatformService = runtimePlatformService;

            // Each async handler is wrapped in a lambda, so the command returns to the UI at once.
            // The tapped object arrives untyped and is checked in TappedCommandMethod.
            TappedCommand =
                new Command<object>(async obj => await TappedCommandMethod(obj));
            RefreshingCommand =
                new Command<object>(Refresh);
            MoreCommand =
                new Command(async () => await ShowOptionsMenuAsync());
            ChangeAreaCommand =
                new Command(async () => await ChangeArea());
            RecentDrawingsCommand = 
                new Command(async () => await ViewRecentDrawings());
            _drawingSets = new List<DrawingSet>();

            QuickNavFooterViewModel = new QuickNavigationFooterViewModel(TeamNavigationService,
                customResourceStringService, appSettingService, projectService, hostedModuleService,
                ProjectNavigationItem.Drawings);

            // Filtering goes through FilterList, so changing FilterText changes the result once
            // the view applies the predicate again.
            DrawingFilter = FilterList;

            ListSpan = 1;
        }
    
        /// <summary>
        /// Shows an action sheet with one entry that names the layout the list would switch to.
        /// Because the result is compared with both localized labels, cancel or any other result
        /// leaves the layout unchanged.
        /// </summary>
        private async Task ShowOptionsMenuAsync()
        {
            var rightButtonOptions = new List<string>
            {
                IsGridView
                    ? DrawingLocalization.ChangeToListView
                    : DrawingLocalization.ChangeToGridView
            };

            var action = await PageDialogService.DisplayActionSheetAsync(
                "More",
                FieldLocalization.Cancel,
                null,
                rightButtonOptions.ToArray());

            if (action == DrawingLocalization.ChangeToListView || action == DrawingLocalization.ChangeToGridView)
            {
                ChangeItemLayout();
            }
        }
    
        /// <summary>
        /// Asks the state service for the expanded group keys stored for this project and the
        /// current area. The service decides whether stored keys still apply.
        /// </summary>
        public List<string> GetExpandedGroups()
        {
            return DrawingListStateService.GetExpandedOrClear(ProjectIdentifier, CurrentArea);
        }

        /// <summary>
        /// Records a group the view expanded, so that a later GetExpandedGroups can restore it.
        /// </summary>
        public void AddExpandedGroupToStateService(string groupKey)
        {
            DrawingListStateService.AddGroup(groupKey);
        }

        public void RemoveExpandedGroupFromStateService(string groupKey)
        {
            DrawingListStateService.RemoveGroup(groupKey);
        }

        /// <summary>
        /// Works out the column count from the available width. Grid cells are 180 wide on phones
        /// and 200 elsewhere; list cells are 350. For example, a phone grid at width 400 gives
        /// floor(400/180) = 2 columns, and a tablet grid at 1024 gives floor(1024/200) = 5. A list
        /// at 300 gives 0, which is raised to 1.
        /// </summary>
        public void SetSpan(double width)
        {
            // A zero or negative width, such as a page not yet measured, is ignored, so ListSpan
            // and _width keep their last valid values.
            if (width <= 0)
            {
                return;
            }

            var adjustWidth = Device.Idiom == TargetIdiom.Phone ? 180 : 200;

            var span = IsGridView ? (int) Math.Floor(width / adjustWidth) : (int) Math.Floor(width / 350.0);

            ListSpan = span < 1 ? 1 : span;

            // Stored only after a valid width, so ChangeItemLayout can reuse it.
            _width = width;
        }

        private async Task ViewRecentDrawings()
        {
            await TeamNavigationService.PushRecentDrawingsPage(ProjectIdentifier);
        }

        /// <summary>
        /// Opens the area picker only when areas are on and at least one label was collected,
        /// passing the current area along. OnNavigatedTo handles the SelectedArea parameter when
        /// navigation comes back.
        /// </summary>
        private async Task ChangeArea()
        {
            if (IsAreasAvailable && _areas != null && _areas.Any())
            {
                await TeamNavigationService.PushDrawingAreaSelectionPage(_areas, CurrentArea);
            }
        }

        private void ChangeItemLayout()
        {
            TelemetryHelper.AddTelemetryEvent(ProjectIdentifier, "ItemList", "DrawingListViewLayoutToggled");
            // Flips the layout and saves it in one chained assignment, so the next Initialize
            // restores the same choice.
            AppSettingService.IsDrawingLayoutGrid = IsGridView = !IsGridView;
            // Grid and list use different cell widths, so the span must be recomputed from the
            // stored width after every toggle.
            SetSpan(_width);
        }

        /// <summary>
        /// Handler for RefreshingCommand; the argument is ignored. Online, it pushes pending
        /// drawing versions before starting the general push and reloading, and SetFinishedState
        /// later clears IsRefreshing. Offline, nothing is reloaded: a snackbar is shown and
        /// IsRefreshing is cleared on the main thread.
        /// </summary>
        private async void Refresh(object obj)
        {
            IsRefreshing = true;
            if (ConnectionService.IsOnline())
            {
                await SyncManager.ProcessorPush(typeof(DrawingVersionSyncProcessor));
                // Try to push out pending changes to the drawings
                SyncManager.StartBackgroundPush(true);
                // Update the list to include local and pulled changes from our background sync attempts
                await LoadDataAsync();
            }
            else
            {
                
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await DialogService.DisplaySnackbar(
                        FieldLocalization.Offline_Toast_Message,
                        2750,
                        AppSettingService.FavoriteNavigationItems.Any());
                    IsRefreshing = false;

                });
            }

        }

        /// <summary>
        /// Only DrawingCellViewModel arguments are handled. The selection flags are set on the main
        /// thread because they drive bound UI. Exactly the cells whose drawing equals the tapped
        /// one end up selected, and then the carousel opens.
        /// </summary>
        private async Task TappedCommandMethod(object obj)
        {
            if (obj is DrawingCellViewModel item)
            {
                await Xamarin.Forms.Device.InvokeOnMainThreadAsync(() =>
                {
                    foreach (var drawing in ItemList)
                    {
                        if (drawing.Drawing.Equals(item.Drawing))
                        {
                            drawing.IsSelected = true;
                        }
                        else
                        {
                            drawing.IsSelected = false;
                        }
                    }

                    // Raised for the whole list so bindings that watch ItemList itself also see
                    // the new selection.
                    RaisePropertyChanged(nameof(ItemList));
                });

                await OpenPdfViewerCarousel(item);
            }
        }

        /// <summary>
        /// Predicate behind DrawingFilter. Objects that are not cells are excluded, blank search
        /// text keeps every cell, and otherwise DrawingListHelper.MatchesSearch decides.
        /// </summary>
        private bool FilterList(object obj)
        {
            if (obj is DrawingCellViewModel drawing)
            {
                if (String.IsNullOrWhiteSpace(FilterText) || drawing == null) return true;
                return DrawingListHelper.MatchesSearch(drawing, FilterText);
            }

            return false;
        }
        
        /// <summary>
        /// The page lifecycle hooks here only write a trace line to the console.
        /// </summary>
        public void OnAppearing()
        {
            Console.WriteLine("OnAppearing");
        }

        public void OnDisappearing()
        {
            Console.WriteLine("OnDisappearing");
        }


        protected override void OnAppSuspending()
        {
            Console.WriteLine("OnAppSuspending");
            base.OnAppSuspending();
        }

        /// <summary>
        /// Ends the loading state before leaving, so HasLoaded is set and any refresh spinner is
        /// cleared.
        /// </summary>
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            Console.WriteLine("OnNavigatedFrom");

            SetFinishedState();
            base.OnNavigatedFrom(parameters);
        }

        /// <summary>
        /// Runs when the page is created. It resolves the project, pulls it when it is missing
        /// locally, and lets the navigation guard stop the load. Then it starts the background
        /// fetch and push, restores area and layout, checks access and loads. It is async void, so
        /// every failure is caught and logged here instead of reaching the caller.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            try
            {
                Console.WriteLine("Initialize");

                base.Initialize(parameters);

                ProjectIdentifier = parameters.GetProjectIdentifierFromParams();
                // A project missing from local storage is pulled first, with IsFetchingData raised
                // while it loads, so the guard and later steps can read it.
                var project = await ProjectService.GetProject(ProjectIdentifier.ProjectId, Cts.Token);
                if (project == null)
                {
                    IsFetchingData = true;
                    await ProjectSyncProcessor.PullItem(ProjectIdentifier, false, Cts.Token);
                }

                var prevalidateProjectSettingsNavigation = await ListPageNavigationGuard.TriggeredDuringStart(
                    ProjectIdentifier,
                    TeamNavigationService,
                    this,
                    WorkItemEntityType.Drawing);

                // When the guard returns true, initialization ends here: nothing is pushed, pulled
                // or loaded.
                if (prevalidateProjectSettingsNavigation)
                {
                    return;
                }
                
                ProjectService.StartBackgroundFetch(ProjectIdentifier, false);

                // The awaited push does not capture the context, so the rest of this method can
                // continue on a thread-pool thread.
                await SyncManager.ProcessorPush(typeof(DrawingVersionSyncProcessor)).ConfigureAwait(false);
                SyncManager.StartBackgroundPush(true);

                SetEnterpriseModuleNames(ProjectIdentifier.EnterpriseId);

                #region init filtering state

                // May be empty. In that case UpdateListAsync later selects the first collected
                // area.
                CurrentArea = AppSettingService.CurrentDrawingArea;

                #endregion

                IsGridView = AppSettingService.IsDrawingLayoutGrid;
                // Before the first layout the page width may not be positive, and SetSpan then
                // keeps ListSpan at 1 until the view reports a real width.
                SetSpan(Xamarin.Forms.Application.Current.MainPage.Width);

                // For example, a stored area "Level 2" gives the title "LEVEL 2"; with no area the
                // module name for drawings is used.
                Title = string.IsNullOrEmpty(CurrentArea) ? ModuleNames.Drawings : CurrentArea.ToUpper();
                ProjectName = await ProjectService.GetProjectName(ProjectIdentifier.ProjectId).ConfigureAwait(false);

                if (parameters.ContainsKey(DrawingNavParams.LastVisitedDrawing))
                {
                    var lastVisitedDrawingItemId = parameters.GetParameter<long>(DrawingNavParams.LastVisitedDrawing);
                }

                var hasAccess = await AuthorizationService.HasProjectAccess(ProjectIdentifier, Cts.Token);
                (bool hasProjectAccess, var result) = hasAccess;

                // The && binds tighter than ||, so InvalidProjectIdentifier always ends loading with
                // zero content, whatever the hasProjectAccess value. Unauthorized ends loading only
                // when access is false.
                if (!hasProjectAccess && result == AuthorizationResult.Unauthorized ||
                    result == AuthorizationResult.InvalidProjectIdentifier)
                {
                    // Reports disk and network loading as finished with no content, so the loading
                    // state ends without any drawings being read.
                    await LoadingState.DiskFinishedZeroContent();
                    await LoadingState.NetworkFinished();
                }
                else
                {
                    // Areas are checked first so that LoadDataAsync picks the area-based query.
                    // LoadDataAsync already calls UpdateListAsync when local drawings load, and
                    // the explicit call after it runs one more full update.
                    await CheckIfAreasIsAvailable();
                    await LoadDataAsync();
                    await UpdateListAsync("Initial list update");

                    // Uses CancellationToken.None, so cancelling the page token does not stop this
                    // lookup.
                    var arePreviewButtonsVisibleInToolbar = await FeatureService.IsFeatureEnabled(ProjectIdentifier.EnterpriseId,
                            "DrawingMarkupEnabled", CancellationToken.None);

                    IsToolbarVisible = arePreviewButtonsVisibleInToolbar;
                }
            }
            catch (Exception ex)
            {
               Logger.Log($"[EXCEPTION] - [DrawingExplorerViewModel-OnNavigatedTo] - {ex.Message}");
            }      
        }

        /// <summary>
        /// Sets IsAreasAvailable to true only when drawing settings exist for the project and their
        /// Features contain "Areas". Missing settings count as false.
        /// </summary>
        private async Task CheckIfAreasIsAvailable()
        {
            var _settings = await DrawingService.GetDrawingProjectSettings(ProjectIdentifier.ProjectId, Cts.Token);
            if (_settings == null)
            {
                IsAreasAvailable = false;
                return;
            }

            if (!_settings.Features.Contains("Areas"))
            {
                IsAreasAvailable = false;
            }
            else
            {
                IsAreasAvailable = true;
            }
        }
        

        /// <summary>
        /// Runs on every navigation to the page. A new navigation stops after the feature alert,
        /// because Initialize does its loading. On a return, a SelectedArea parameter switches the
        /// area, saves it and rebuilds the list. Pending versions are then pushed, and data is
        /// reloaded only if the list is still empty.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            await TeamDialogService.AlertNewFeatures(TeamNavigationService);

            if (this.IsNewNavigation(parameters)) return;

            if (parameters.ContainsKey(DrawingNavParams.SelectedArea))
            {
                if (_areas != null && _areas.Any())
                {
                    var selectedArea = parameters.GetValue<string>(DrawingNavParams.SelectedArea);
                    // A null area, or the area already shown, is ignored, so leaving the picker
                    // without a change does not reload.
                    if (selectedArea != null && CurrentArea != selectedArea)
                    {
                        CurrentArea = selectedArea;
                        Title = CurrentArea.ToUpper();
                        AppSettingService.CurrentDrawingArea = CurrentArea;
                        await UpdateListAsync("ChangeArea");
                    }
                }
            }

            await SyncManager.ProcessorPush(typeof(DrawingVersionSyncProcessor));
            SyncManager.StartBackgroundPush(true);


            // A full reload runs only when nothing is listed yet; a filled list is left to sync
            // events to keep current.
            if (ItemList.IsNullOrEmpty())
            {
                await LoadDataAsync();
            }
        }

        protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            base.AddEventSubscriptions(subscriber);

            // Drawing sync results go to DrawingSyncEventComplete, which decides from the key
            // whether to rebuild the list.
            subscriber.Subscribe<DrawingSyncSuccessfulEvent, DrawingSyncKey>(DrawingSyncEventComplete);
            subscriber.Subscribe<SyncFailedEvent<SyncIdentifier<ProjectIdentifier>>, SyncIdentifier<ProjectIdentifier>>(DrawingSyncFailed);
            
            subscriber.Subscribe<QuickNavChangedEvent>(() =>
                QuickNavFooterViewModel.GenerateQuickTabs(ProjectNavigationItem.Drawings));
        }

        private void DrawingSyncFailed(SyncIdentifier<ProjectIdentifier> syncIdentifier)
        {
            var projectId = syncIdentifier.Result;
        }

        /// <summary>
        /// Events arriving after Cts is cancelled, for example after GoBack, are dropped. Drawings,
        /// ChangesRejected and PushedVersion each start a list update on the thread pool without
        /// awaiting it, so the subscriber returns at once. Any other key only ends the loading
        /// state.
        /// </summary>
        private void DrawingSyncEventComplete(DrawingSyncKey drawingSyncKey)
        {
            if (Cts.IsCancellationRequested)
            {
                Debug.WriteLine("Task cancelled while completing drawing management sync event.");
                return;
            }

            switch (drawingSyncKey)
            {
                case DrawingSyncKey.Drawings:
                    Task.Run(async () => { await UpdateListAsync("Drawings List Sync Done - Updating list"); });
                    break;
                case DrawingSyncKey.ChangesRejected:
                    Task.Run(async () => { await UpdateListAsync("Sync failed - Updating local list"); });
                    break;
                case DrawingSyncKey.PushedVersion:
                    Task.Run(async () =>
                        {
                            await UpdateListAsync("Drawing updated - Updating local list");
                        }
                    );
                    break;
                default:
                    SetFinishedState();
                    break;
            }
        }

        /// <summary>
        /// Raises IsFetchingData and starts background pulls for disciplines, sets, areas (when
        /// enabled) and items. It reads local sets and drawings, and runs UpdateListAsync once
        /// local drawings are found. An empty project identifier logs and returns before any pull
        /// starts.
        /// </summary>
        private async Task LoadDataAsync()
        {
            IsFetchingData = true;

            if (ProjectIdentifier.Equals(ProjectIdentifier.Empty))
            {
                Logger.Log("DrawingExplorerViewModel - ProjectIdentifier is empty.");
                return;
            }

            SyncManager.StartBackgroundPull<DrawingDiscipline>(false, ProjectIdentifier);

            List<DrawingSet> projectDrawingSets =
                await DrawingService.GetDrawingSetsAsync(ProjectIdentifier.ProjectId, Cts.Token);

            if (projectDrawingSets == null)
            {
                Logger.Log("[DrawingExplorerViewModel] - Failed to load local drawing Sets");
            }
            else
            {
                _drawingSets = projectDrawingSets;
            }

            SyncManager.StartBackgroundPull<DrawingSet>(false, ProjectIdentifier);

            // These local reads only decide whether UpdateListAsync runs. The drawings it shows
            // are fetched again through GetCurrentItems.
            var localDrawings = new List<DrawingItem>();
            if (IsAreasAvailable)
            {
                SyncManager.StartBackgroundPull<DrawingArea>(false, ProjectIdentifier);
                localDrawings = await DrawingService.GetDrawingByAreasListAsync(ProjectIdentifier.ProjectId, Cts.Token);
                if (localDrawings == null)
                {
                    Logger.Log("[DrawingExplorerViewModel] - Failed to load local drawings");
                }
                else
                {
                    await UpdateListAsync("Updating drawings list from DrawingExplorerViewModel.LoadDataAsync");
                }
            }
            else
            {
                localDrawings = await DrawingService.GetDrawingListAsync(ProjectIdentifier.ProjectId, Cts.Token);
                if (localDrawings == null)
                {
                    Logger.Log("[DrawingExplorerViewModel] - Failed to load local drawings");
                }
                else
                {
                    await UpdateListAsync("Updating drawings list from DrawingExplorerViewModel.LoadDataAsync");
                }
            }

            SyncManager.StartBackgroundPull<DrawingItem>(true, ProjectIdentifier);

            // With no DrawingItem sync running, the loading state ends here. Otherwise it ends
            // from a later sync event or list update.
            if (!SyncManager.IsSyncingItem<DrawingItem>())
            {
                SetFinishedState();
            }

        }

        /// <summary>
        /// Counts send errors only among drawings not pending delete. For example, with 5 drawings
        /// where one pending-delete drawing and two others have send errors, SyncErrorCount is 2.
        /// </summary>
        private async Task SetSyncLabel(List<DrawingItem> localDrawings)
        {
            var validDrawings = localDrawings.Where(x => !x.IsPendingDelete).ToList();

            SyncErrorCount = validDrawings.Count(x => x.HasSendError);
            LastSyncDate = await SyncManager.GetLastSyncDate<DrawingItem>(ProjectIdentifier);
        }

        
        /// <summary>
        /// Same push-then-reload sequence as an online Refresh, but without a connection check or
        /// the IsRefreshing spinner.
        /// </summary>
        public async void RefreshItems()
        {
            await SyncManager.ProcessorPush(typeof(DrawingVersionSyncProcessor));
            SyncManager.StartBackgroundPush(true);
            await LoadDataAsync();
        }

        /// <summary>
        /// Marks the page as leaving and cancels Cts before navigating. In-flight updates then
        /// throw OperationCanceledException or return early, and later sync events are ignored.
        /// Back goes to the to-do list page rather than popping the stack.
        /// </summary>
        protected override async void GoBack()
        {
            try
            {
                _isLeaving = true;
                Cts.Cancel();
                await TeamNavigationService.PushToDoList();
            }
            catch (Exception e)
            {
                Logger.Log(e.Message);
            }
        }

        protected override DrawingCellViewModel
            CreateItemViewModel(DrawingItem drawing)
        {
            return new DrawingCellViewModel(drawing);
        }
        /// <summary>
        /// Area support is checked again on every call, so a settings change takes effect at the
        /// next update. A null query result becomes an empty list, which also hides the area
        /// button.
        /// </summary>
        protected override async Task<List<DrawingItem>> GetCurrentItems(CancellationToken ct)
        {
            await CheckIfAreasIsAvailable();

            List<DrawingItem> drawings;

            if (IsAreasAvailable)
            {
                drawings = await DrawingService.GetDrawingByAreasListAsync(ProjectIdentifier.ProjectId, ct);
            }
            else
            {
                drawings = await DrawingService.GetDrawingListAsync(ProjectIdentifier.ProjectId, ct);
            }

            ShowAreaButton = IsAreasAvailable && drawings?.Any() == true;

            return drawings ?? new List<DrawingItem>();
        }

        /// <summary>
        /// A missing cell drawing or a null entity never matches. Otherwise the entity's own Equals
        /// decides.
        /// </summary>
        protected override bool IsEntityEqualToEntityViewModel(DrawingCellViewModel vmItem, DrawingItem drawing)
        {
            if (vmItem?.Drawing == null || drawing == null) return false;
            return drawing.Equals(vmItem.Drawing);
        }

        /// <summary>
        /// The fetch runs on a thread-pool worker, and the area rebuild and merge are posted to the
        /// main thread. BeginInvokeOnMainThread is not awaited, so SetSyncLabel and
        /// SetFinishedState can run before the posted merge has finished.
        /// </summary>
        protected override async Task UpdateListAsync(string callerMessage, bool willNavigate = false)
        {
            Debug.WriteLine(callerMessage);
            try
            {
                await Task.Run(async () =>
                {
                    // Stops before any work once the page has been left; the exception is handled
                    // by the catch below.
                    Cts.Token.ThrowIfCancellationRequested();
                    await LoadingState.DiskStarted();

                    var localDrawings = await GetCurrentItems(Cts.Token);

                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        if (IsAreasAvailable)
                        {
                            // Example: labels Roof, unassigned, Basement, Roof become the list
                            // unassigned, Basement, Roof. The unassigned label is matched
                            // case-insensitively, moved to the front and kept in its original
                            // casing; the rest are distinct and sorted.
                            _areas.Clear();
                            var areas = localDrawings.Select(x => x.DrawingAreaKey.Label).Distinct().ToList();
                            var unassigned = areas.FirstOrDefault(x => x.ToLower() == "unassigned");
                            if (!string.IsNullOrEmpty(unassigned))
                            {
                                areas.Remove(unassigned);
                                _areas.Add(unassigned);
                            }

                            _areas.AddRange(areas.OrderBy(x => x));
                            // Only fills CurrentArea when none is set, so an area chosen by the
                            // user or restored from settings is kept.
                            if (string.IsNullOrEmpty(CurrentArea) && _areas.Any())
                            {
                                CurrentArea = _areas.First();
                                Title = CurrentArea?.ToUpper();
                            }
                        }

                        MergeDrawings(localDrawings);
                        RefreshAreasEvent?.Invoke();

                        await NotifyLoadingStateOfDiskFinished(localDrawings);
                    });

                    await SetSyncLabel(localDrawings);
                    SetFinishedState();
                });
            }
            catch (OperationCanceledException oce)
            {
                Debug.WriteLine($"Task cancelled while updating list: {oce.Message}");
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
                Telemetry.TrackException($"{nameof(DrawingExplorerViewModel)}.{nameof(UpdateListAsync)}", ex);
            }
        }

        /// <summary>
        /// Reconciles ItemList with the fresh drawings in place, so the bound collection and the
        /// existing cell view models survive. Null input logs and changes nothing, and an empty
        /// input clears the list.
        /// </summary>
        private void MergeDrawings(ICollection<DrawingItem> newDrawingItems)
        {
            var anyChangesMade = false;

            if (ItemList == null || newDrawingItems == null)
            {
                Logger.Log("[MERGE] MergeDrawings failed, no logs to merge.");
                return;
            }

            if (!(newDrawingItems.Any()))
            {
                ItemList.Clear();
                return;
            }

            // Narrows to CurrentArea only when at least one drawing carries that label. For
            // example, with CurrentArea "Roof" and no Roof drawings, all drawings are merged
            // unfiltered.
            if (IsAreasAvailable && !string.IsNullOrEmpty(CurrentArea))
            {
                if (newDrawingItems.Any(x => x.DrawingAreaKey.Label == CurrentArea))
                {
                    newDrawingItems = newDrawingItems.Where(x => x.DrawingAreaKey.Label == CurrentArea).ToList();
                }
            }

            // Built lazily, so cell view models are created here only if the list is empty and
            // AddRange enumerates them.
            var areaModels = newDrawingItems.Select(x => CreateItemViewModel(x));

            if (!ItemList.Any())
            {
                ItemList.AddRange(areaModels);
                return;
            }

            // Iterates over a copy because removing from ItemList while enumerating it would
            // throw. Cells whose drawing is no longer present are dropped.
            foreach (var drawingCell in ItemList.ToList())
            {
                var _ = newDrawingItems.FirstOrDefault(x => x.Equals(drawingCell.Drawing));
                if (_ == null)
                {
                    ItemList.Remove(drawingCell);
                    anyChangesMade = true;
                }
            }

            foreach (var drawing in newDrawingItems)
            {
                var existing = ItemList.FirstOrDefault(x => x.Drawing.Equals(drawing));
                if (existing == null)
                {
                    ItemList.Add(CreateItemViewModel(drawing));
                    anyChangesMade = true;
                }
                else
                {
                    // Existing cells are updated by copying into their drawing rather than being
                    // replaced. Every match counts as a change, so any non-empty merge into a
                    // filled list raises a notification.
                    existing.Drawing.Copy(drawing);
                    existing.AnyRelatedItems = drawing.RelatedItemsCount > 0;
                    anyChangesMade = true;
                }
            }

            // No notification is raised once the page is leaving.
            if (anyChangesMade && !_isLeaving)
            {
                RaisePropertyChanged(nameof(ItemList));
            }
        }

        /// <summary>
        /// Detail navigation is not used; taps open the PDF viewer carousel through TappedCommand
        /// instead.
        /// </summary>
        protected override Task<DrawingItem> NavigateToDetailAsync(DrawingCellViewModel itemDetail)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Cells without a drawing are ignored. Otherwise the drawing's area and discipline ids,
        /// the toolbar flag and the current search text are passed to the viewer.
        /// </summary>
        private async Task OpenPdfViewerCarousel(DrawingCellViewModel item)
        {
            if (item.Drawing == null)
            {
                return;
            }

            var identifier = new ProjectItemIdentifier(item.Drawing);

            await TeamNavigationService.PushDrawingPdfViewerCarouselPage(identifier, item.Drawing.DrawingAreaId, item.Drawing.DrawingDisciplineId, IsToolbarVisible, FilterText);
        }

        /// <summary>
        /// Besides the base bookkeeping, it marks the page as loaded and ends any pull-to-refresh
        /// spinner.
        /// </summary>
        protected override void SetFinishedState()
        {
            base.SetFinishedState();

            HasLoaded = true;
            if (IsRefreshing) IsRefreshing = false;
        }

        /// <summary>
        /// For drawing item, discipline and area syncs that the user did not request,
        /// IsFetchingData follows IsBusy; user-requested syncs leave it unchanged. Nothing here
        /// changes once the page is leaving.
        /// </summary>
        protected override void OnSyncChanged(SyncStateChanged syncStateChange)
        {
            base.OnSyncChanged(syncStateChange);

            if (_isLeaving) return;

            if (syncStateChange.SyncType == typeof(DrawingItem)
               || syncStateChange.SyncType == typeof(DrawingDiscipline)
               || syncStateChange.SyncType == typeof(DrawingArea))
            {
                IsFetchingData = !syncStateChange.IsUserRequested ? syncStateChange.IsBusy : IsFetchingData;
            }
        }
    }
}
