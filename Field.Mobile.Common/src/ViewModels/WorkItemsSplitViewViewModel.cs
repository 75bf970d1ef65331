/*
 * Drives a two-pane work item screen, with a WorkItemsViewModel list in one pane and a
 * module-provided detail view and view model in the other. Selecting a row runs NavigateToDetail
 * through the list's NavigateToDetailCommand. NavigateToDetail resolves the hosted module for the
 * item's type, builds and binds the detail view model and view, and writes the item into the
 * current page's navigation parameters. Initialize, OnNavigatedTo and Destroy are forwarded to
 * both panes. The right button is set up once a ViewModelInitializationCompletedEvent arrives, and
 * the back action prompts for sign-out instead of navigating.
 */
using System.Linq;
using System.Windows.Input;
using Common.Events;
using Field.DTOs;
using Field.DTOs.Enums;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels.Interfaces;
using Field.Models;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using Syncfusion.SfImageEditor.XForms;
using Unity;
using Xamarin.Forms;
using System.Threading.Tasks;
using Field.Mobile.Common.Services.Navigation;
using System;
using Prism.Common;
using Field.Strings;
using Field.Mobile.Common.Views.Controls;

namespace Field.Mobile.Common.ViewModels
{
    public class WorkItemsSplitViewViewModel : BaseNavigationAwareViewModel<ITeamNavigationService>
    {
        private INavigationService _navigationService;
        private IUnityContainer _container;
        private ICommand _changeDetailCommand;
        private IHostedModuleService _hostedModuleService;
        private WorkItemsViewModel _logViewModel;
        private ISwipeableViewModel _detailViewModel;
        private ContentView _detailView;
        private WorkItemEntityType _selectedEntityType;
        /// <summary>
        /// Incremented on each detail request. An awaited result is applied only while its captured
        /// id still equals this value, so only the latest selection lands.
        /// </summary>
        private int _detailRequestId;
        private readonly INavigationMenuViewModel _navigationMenuViewModel;
        private readonly IProjectService _projectService;
        private readonly IHandleAppLifecycle _handleAppLifecycle;

        [Dependency]
        public IHostedModuleService HostedModuleService
        {
            get => _hostedModuleService;
            set
            {
                if (Equals(_hostedModuleService, value)) return;
                _hostedModuleService = value;
                RaisePropertyChanged(nameof(HostedModuleService));
            }
        }

        public WorkItemsViewModel LogViewModel
        {
            get => _logViewModel;
            set
            {
                if (Equals(_logViewModel, value)) return;
                _logViewModel = value;
                RaisePropertyChanged(nameof(LogViewModel));
            }
        }

        public ISwipeableViewModel DetailViewModel
        {
            get => _detailViewModel;
            set
            {
                if (Equals(_detailViewModel, value)) return;
                _detailViewModel = value;
                RaisePropertyChanged(nameof(DetailViewModel));
            }
        }

        public ContentView DetailView
        {
            get => _detailView;
            set
            {
                if (Equals(_detailView, value)) return;
                _detailView = value;
                RaisePropertyChanged(nameof(DetailView));
            }
        }

        public WorkItemEntityType SelectedEntityType
        {
            get => _selectedEntityType;
            set
            {
                if (_selectedEntityType == value) return;
                _selectedEntityType = value;
                RaisePropertyChanged(nameof(SelectedEntityType));
            }
        }

        public WorkItemsSplitViewViewModel(INavigationService navigationService,
                                           ITeamNavigationService teamNavigationService,
                                           IEventAggregator eventAggregator,
                                           INavigationMenuViewModel navigationMenuViewModel,
                                           ILogger logger,
                                           IUnityContainer container,
                                           IProjectService projectService,
                                           IHandleAppLifecycle handleAppLifecycle)
            : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
            _navigationMenuViewModel = navigationMenuViewModel;
            _navigationMenuViewModel.AssignedToMeSelected = true;
            _projectService = projectService;
            _handleAppLifecycle = handleAppLifecycle;
            _navigationService = navigationService;
            _container = container;
            // The same handler is given to detail view models through
            // module.GetWorkItemDetailViewModel, so a detail page can switch the detail pane to
            // another item.
            _changeDetailCommand = new DelegateCommand<ProjectItemIdentifier?>(NavigateToDetail);
            LogViewModel = _container.ResolveViewModel<WorkItemsViewModel>(_navigationService, navigationMenuViewModel);
            // Replaces the list's default navigation, so a row tap swaps the detail pane rather
            // than pushing a new page.
            LogViewModel.NavigateToDetailCommand = new DelegateCommand<ProjectItemIdentifier?>(NavigateToDetail);
        }

        protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            base.AddEventSubscriptions(subscriber);
            subscriber.Subscribe<LoginRequiredEvent>(OnLoginRequired, ThreadOption.UIThread);
            // The UIThread option only governs delivery. ViewModelInitializationCompleted still
            // queues its own work onto the main thread.
            subscriber.Subscribe<ViewModelInitializationCompletedEvent>(ViewModelInitializationCompleted, ThreadOption.UIThread);
        }

        public void ExecuteEntityRightButtonCommand()
        {
            // Forwards the bar's right button to whichever detail view model is currently shown;
            // does nothing when none is loaded.
            DetailViewModel?.RightButtonCommand?.Execute(null);
        }

        private async void NavigateToDetail(ProjectItemIdentifier? workItemIdentifier)
        {
            if (!workItemIdentifier.HasValue) return;
            // Example: a tap on A captures 1 and a tap on B captures 2. If A's view model arrives
            // after B's tap, the check below finds 1 != 2 and destroys A's result.
            var requestId = ++_detailRequestId;

            // The button stays hidden until the new detail reports completed initialization via
            // UpdateDetailNavigationBar.
            SetRightButtonVisibility(false);
            SelectedEntityType = workItemIdentifier.Value.ItemEntityType;
            var module = HostedModuleService.GetModuleItems().SingleOrDefault(x => x.WorkItemTypes.Contains(SelectedEntityType));

            // An unhandled type leaves the current detail, its right button hidden, in place.
            if (module == null) return;
            
            // The old detail is torn down before the await, so the pane is empty while the new one
            // loads.
            DetailViewModel?.Destroy();
            DetailViewModel = null;
            DetailView = null;
            var detailViewModel = await module.GetWorkItemDetailViewModel(workItemIdentifier.Value, _changeDetailCommand, _container, _navigationService);
            // A newer selection has started meanwhile. The view model just built is destroyed
            // because it will never be shown.
            if (requestId != _detailRequestId)
            {
                ((ISwipeableViewModel)detailViewModel).Destroy();
                return;
            }
            if (DetailView != null)
            {
                DetailView.BindingContext = null;
            }

            DetailViewModel = (ISwipeableViewModel)detailViewModel;

            var detailView = await module.GetWorkItemDetailView(workItemIdentifier.Value);
            // A newer request has started. The view is dropped, and that request replaces the view
            // model assigned above.
            if (requestId != _detailRequestId) return;
            DetailView = detailView;
            if (DetailView != null)
            {
                DetailView.BindingContext = DetailViewModel;
            }

            var navParams = new NavigationParameters()
                .AddProjectItemIdentifierParameters(workItemIdentifier.Value);
            navParams.Add("EntityTypeId", SelectedEntityType);
            navParams.Add("CanViewNextPrevious", false);
            // Records the item on the current page's parameters, presumably so state restore in
            // Initialize can reopen it. CanViewNextPrevious is false because the split view offers
            // no swiping between items.
            TeamNavigationService.UpdateCurrentPageNavParams(navParams);
            // Initialization runs last, after the view is bound, so anything it raises reaches the
            // bound view.
            detailViewModel.Initialize(navParams);
        }
        
        public void ViewModelInitializationCompleted()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                UpdateDetailNavigationBar(SelectedEntityType);
                RightButtonCommand = new Command(ExecuteEntityRightButtonCommand);
            });
        }
        
        /// <summary>
        /// The right button is shown only when the detail allows entity actions. The daily log type
        /// gets the glyph text and other types get the edit icon. Does nothing while no detail is
        /// loaded.
        /// </summary>
        public void UpdateDetailNavigationBar(WorkItemEntityType type)
        {
            if (DetailViewModel == null) return;

            if(DetailViewModel.IsEntityActionEnabled)
            {
                RightButtonText = type == WorkItemEntityType.DailyLog ? "🎙" : string.Empty;
                RightButtonImageSource = type != WorkItemEntityType.DailyLog ? SVGResourcePaths.Edit : null;
                SetRightButtonVisibility(true);
            }
            else 
            {
                SetRightButtonVisibility(false);
            }
        }

        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
            
            // Awaited on the calling context so the code below stays on the UI thread.
            await _navigationMenuViewModel.LoadNavItems();
            
            if (parameters.ShouldRestoreState() &&
                parameters.TryGetValue("EntityTypeId", out string entityTypeString) &&
                Enum.TryParse(entityTypeString, out WorkItemEntityType entityType))
            {
                // NavigateToDetail is not awaited. It returns at its first pending await, and the
                // detail it builds is initialized by NavigateToDetail itself with its own
                // parameters.
                NavigateToDetail(parameters.GetProjectItemIdentifierFromParams(entityType));
            }
            
            LogViewModel?.Initialize(parameters);
            DetailViewModel?.Initialize(parameters);
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            LogViewModel?.OnNavigatedTo(parameters);
            DetailViewModel?.OnNavigatedTo(parameters);
        }

        public void OnLoginRequired()
        {
            // The detail pane is cleared without calling Destroy on its view model.
            DetailView = null;
            DetailViewModel = null;
        }

        public override void Destroy()
        {
            base.Destroy();
            LogViewModel?.Destroy();
            DetailViewModel?.Destroy();
            NavigationMenuViewModel?.Destroy();
        }

        /// <summary>
        /// The cached projects are cleared before logout. After the first ConfigureAwait(false),
        /// OnLogout may run off the UI thread.
        /// </summary>
        public async Task AskUserIfTheyWantToSignOut()
        {
            var wantToLogOut = await TeamDialogService.AskUserIfTheyWantToSignOut();
            if (wantToLogOut)
            {
                await _projectService.ClearCachedProjects().ConfigureAwait(false);
                await _handleAppLifecycle.OnLogout().ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Back on this screen never navigates; it only offers to sign out.
        /// </summary>
        protected override async void GoBack()
        {
            await AskUserIfTheyWantToSignOut();
        }
    }
}
