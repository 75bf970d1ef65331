/*
 * Hosts the submittal log and submittal detail side by side through the shared split-view base,
 * configured for the submittal entity type. The constructor routes the list's detail navigation to
 * the split view's own command. It also builds a quick-navigation footer for the Submittals item,
 * whose tabs are rebuilt whenever a QuickNavChangedEvent arrives. When navigation state is saved,
 * the list's sort column, sort direction and filter go into the parameters so the list can be
 * restored.
 */
using Common.Events;
using Field.DTOs.Enums;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Settings;
using Field.Mobile.Common.Style;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.Common.Views;
using Field.Mobile.SubmittalModule.Services.Interfaces;
using Field.Mobile.SubmittalModule.Views;
using Field.Models;
using Prism.Events;
using Prism.Navigation;
using Unity;
using Xamarin.Forms;

namespace Field.Mobile.SubmittalModule.ViewModels
{
    public class SubmittalSplitViewViewModel : SplitViewBaseViewModel<ISubmittalNavigationService, SubmittalPaginatedLogViewModel, SubmittalDetailViewModel>
    {
        private QuickNavigationFooterViewModel _quickNavFooterViewModel;
        public QuickNavigationFooterViewModel QuickNavFooterViewModel
        {
            get => _quickNavFooterViewModel;
            set
            {
                if (Equals(_quickNavFooterViewModel, value)) { return; }

                _quickNavFooterViewModel = value;
                RaisePropertyChanged();
            }
        }

        public SubmittalSplitViewViewModel(INavigationService navigationService, ISubmittalNavigationService teamNavigationService,
            IEventAggregator eventAggregator, INavigationMenuViewModel navigationMenuViewModel,
            ILogger logger, IUnityContainer container, ICustomResourceStringService customResourceStringService,
            IAppSettingService appSettingService, IProjectService projectService, IHostedModuleService hostedModuleService)
            : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger, container, WorkItemEntityType.Submittal)
        {
            // A tap in the list then goes through the split view's detail command instead of the
            // list's own navigation.
            ListViewModel.NavigateToDetailCommand = NavigateDetailCommand;

            // The footer gets the navigation service and the settings, project and module services
            // it needs to build its tabs.
            QuickNavFooterViewModel = new QuickNavigationFooterViewModel(TeamNavigationService, customResourceStringService, appSettingService, projectService,
                hostedModuleService, ProjectNavigationItem.Submittals);
        }

        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
        }

        protected override void AddNavigationParametersForSave(INavigationParameters navigationParams)
        {
            // Sort column and direction are always saved, even when they are defaults.
            navigationParams.Add("SortBy", ListViewModel.CurrentSort);
            navigationParams.Add("IsDescendingSort", ListViewModel.IsDescendingSort);

            // The filter is added only when non-empty, so an empty filter leaves no "Filter" key
            // at all rather than an empty value.
            if (!string.IsNullOrEmpty(ListViewModel.Filter))
            {
                navigationParams.Add("Filter", ListViewModel.Filter);
            }
        }

        protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            base.AddEventSubscriptions(subscriber);
            // Rebuilds with the same Submittals item the constructor used, so the highlighted tab
            // stays the same.
            subscriber.Subscribe<QuickNavChangedEvent>(() => 
                QuickNavFooterViewModel.GenerateQuickTabs(ProjectNavigationItem.Submittals));
        }
    }
}
