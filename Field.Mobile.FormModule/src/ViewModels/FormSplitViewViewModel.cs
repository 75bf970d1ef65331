using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Settings;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.FormModule.Services.Interfaces;
using Prism.Events;
using Prism.Navigation;
using Unity;

namespace Field.Mobile.FormModule.ViewModels
{
    /// <summary>
    /// Split view that pairs the form list with the form detail and adds a quick navigation footer
    /// for moving between project areas.
    /// </summary>
    public class FormSplitViewViewModel : SplitViewBaseViewModel<IFormNavigationService, FormListViewModel, FormDetailViewModel>
    {
        private QuickNavigationFooterViewModel _quickNavFooterViewModel;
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

        public FormSplitViewViewModel(
            INavigationService navigationService,
            IFormNavigationService teamNavigationService,
            IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel,
            ILogger logger,
            IUnityContainer container,
            ICustomResourceStringService customResourceStringService,
            IAppSettingService appSettingService,
            IProjectService projectService,
            IHostedModuleService hostedModuleService) : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger, container, DTOs.Enums.WorkItemEntityType.ProjectForm)
        {
            // A tapped row goes through the split view's own detail command, so the detail pane
            // is driven from here and not from the list.
            ListViewModel.NavigateToDetailCommand = NavigateDetailCommand;

            QuickNavFooterViewModel = new QuickNavigationFooterViewModel(TeamNavigationService, customResourceStringService,
                appSettingService, projectService, hostedModuleService, ProjectNavigationItem.Forms);
        }

        /// <summary>
        /// Sort order and direction are always saved; the search text only when there is one.
        /// </summary>
        protected override void AddNavigationParametersForSave(INavigationParameters navigationParams)
        {
            navigationParams.Add("SortBy", ListViewModel.CurrentSort);
            navigationParams.Add("IsDescendingSort", ListViewModel.IsDescendingSort);

            if (!string.IsNullOrEmpty(ListViewModel.Filter))
            {
                navigationParams.Add("Filter", ListViewModel.Filter);
            }
        }

        protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            base.AddEventSubscriptions(subscriber);
            subscriber.Subscribe<QuickNavChangedEvent>(() => QuickNavFooterViewModel.GenerateQuickTabs(ProjectNavigationItem.Forms));
        }
    }
}
