/*
 * Hosts the RFI list and detail panes in one split view, with the base class given the RFI work
 * item type. The constructor routes the list's detail-navigation command through the split view
 * and builds a quick-navigation footer anchored on the RFIs section. When state is saved for
 * navigation, the list's sort and filter go into the parameters. A quick-navigation change event
 * rebuilds the footer tabs.
 */
using System;
using Field.Models;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.RfiModule.Services.Interfaces;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using Unity;


namespace Field.Mobile.RfiModule.ViewModels
{
    public class RfiSplitViewViewModel : SplitViewBaseViewModel<IRfiNavigationService, RfiPaginatedLogViewModel, RfiDetailViewModel>
    {
        private QuickNavigationFooterViewModel _quickNavFooterViewModel;
        public QuickNavigationFooterViewModel QuickNavFooterViewModel
        {
            get => _quickNavFooterViewModel;
            set
            {
                // The equality guard raises PropertyChanged only on a real change, so assigning
                // the same footer instance again does not make bindings refresh.
                if (Equals(_quickNavFooterViewModel, value)) return;
                _quickNavFooterViewModel = value;
                RaisePropertyChanged();
            }
        }


        public RfiSplitViewViewModel(
            INavigationService navigationService,
            IRfiNavigationService teamNavigationService,
            IEventAggregator eventAggregator,
            Common.ViewModels.INavigationMenuViewModel navigationMenuViewModel,
            Common.Services.Interfaces.ILogger logger,
            IUnityContainer container,
            Common.Services.Interfaces.ICustomResourceStringService customResourceStringService,
            Common.Settings.IAppSettingService appSettingService,
            Common.Services.Interfaces.IProjectService projectService,
            Common.Services.Interfaces.IHostedModuleService hostedModuleService) : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger, container, DTOs.Enums.WorkItemEntityType.Rfi)
        {
            // List taps run the base class's NavigateDetailCommand instead of a command of the
            // list's own, so the split view decides how the detail pane is shown.
            ListViewModel.NavigateToDetailCommand = NavigateDetailCommand;

            // The footer takes the RFI navigation service, so tabs it builds navigate within this
            // module, and RFIs is passed as the item it is built around.
            QuickNavFooterViewModel = new QuickNavigationFooterViewModel(TeamNavigationService, customResourceStringService,
                appSettingService, projectService, hostedModuleService, Common.Enums.ProjectNavigationItem.RFIs, default);
        }

        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
        }

        protected override void AddNavigationParametersForSave(INavigationParameters navigationParams)
        {
            // The keys "SortBy", "IsDescendingSort" and "Filter" must match whatever reads these
            // parameters back, or the restored list loses its ordering or filter.
            navigationParams.Add("SortBy", ListViewModel.CurrentSort);
            navigationParams.Add("IsDescendingSort", ListViewModel.IsDescendingSort);

            // A null or empty filter adds no "Filter" entry at all, so a reader sees the key only
            // when there is filter text.
            if (!string.IsNullOrEmpty(ListViewModel.Filter))
            {
                navigationParams.Add("Filter", ListViewModel.Filter);
            }
        }

        protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            base.AddEventSubscriptions(subscriber);
            // The tabs are rebuilt with RFIs as the current item each time the event arrives, so
            // the footer follows any change to the quick-navigation setup while this view is
            // subscribed.
            subscriber.Subscribe<QuickNavChangedEvent>(() => QuickNavFooterViewModel.GenerateQuickTabs(Common.Enums.ProjectNavigationItem.RFIs));
        }
    }
}
