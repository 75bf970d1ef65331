/*
 * Shows a page for a module the user cannot open, and builds a quick navigation footer around it.
 * Initialize reads the desired module from the navigation parameters, stores it, and builds a
 * footer with NoAccess as the current item. It then loads the navigation menu items. Each
 * QuickNavChangedEvent regenerates the footer tabs from the same two items.
 */
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Prism.Events;
using Prism.Navigation;
using System;
using Unity;

namespace Field.Mobile.Common.ViewModels
{
    public class NoAccessToModulePageViewModel : BaseNavigationAwareViewModel<ITeamNavigationService>
    {
        /// <summary>
        /// Unity sets this property after the constructor runs, so the footer must be built only
        /// after injection, since it captures the service reference at that point.
        /// </summary>
        [Dependency]
        public IProjectService ProjectService
        {
            get => _projectService;
            set
            {
                // Setting the same instance again causes no reassignment and no change
                // notification.
                if (Equals(_projectService, value))
                    return;

                _projectService = value;
                RaisePropertyChanged(nameof(ProjectService));
            }
        }
        private IProjectService _projectService;

        [Dependency]
        public IHostedModuleService HostedModuleService
        {
            get => _hostedModuleService;
            set
            {
                if (Equals(_hostedModuleService, value))
                    return;

                _hostedModuleService = value;
                RaisePropertyChanged(nameof(HostedModuleService));
            }
        }
        private IHostedModuleService _hostedModuleService;

        /// <summary>
        /// This stays null unless Initialize receives the desired module parameter, so every use
        /// guards with the null-conditional operator.
        /// </summary>
        public QuickNavigationFooterViewModel QuickNavFooterViewModel
        {
            get => _quickNavFooterViewModel;
            set
            {
                if (Equals(_quickNavFooterViewModel, value))
                    return;

                _quickNavFooterViewModel = value;
                RaisePropertyChanged(nameof(QuickNavFooterViewModel));
            }
        }
        private QuickNavigationFooterViewModel _quickNavFooterViewModel;

        private readonly INavigationMenuViewModel _navigationMenuViewModel;

        /// <summary>
        /// This is null when no desired module was passed, and it is handed unchanged to the
        /// footer.
        /// </summary>
        private ProjectNavigationItem? LastDesiredProjectNavigationItem
        {
            get => _desiredProjectNavigationItem;
            set
            {
                if (Equals(_desiredProjectNavigationItem, value))
                    return;

                _desiredProjectNavigationItem = value;
                RaisePropertyChanged(nameof(LastDesiredProjectNavigationItem));
            }
        }
        private ProjectNavigationItem? _desiredProjectNavigationItem;

        public NoAccessToModulePageViewModel(INavigationService navigationService, ITeamNavigationService teamNavigationService, IEventAggregator eventAggregator, 
            INavigationMenuViewModel navigationMenuViewModel, ILogger logger) : 
            base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
            _navigationMenuViewModel = navigationMenuViewModel;
        }

        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            // Without this parameter no footer is built, and the QuickNavChangedEvent handler then
            // does nothing.
            if (parameters.TryGetValue(NoAccessToModuleNavParams.DesiredNavModule, out ProjectNavigationItem desiredProjectNavigationItemYouDoNotHaveAccessTo))
            {
                // This must be set before InitQuickNavFooterViewModel, which reads it while
                // constructing the footer.
                LastDesiredProjectNavigationItem = desiredProjectNavigationItemYouDoNotHaveAccessTo;
                InitQuickNavFooterViewModel();
            }

            // The menu loads whether or not the parameter was present.
            await _navigationMenuViewModel.LoadNavItems().ConfigureAwait(false);
        }

        protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            base.AddEventSubscriptions(subscriber);

            // NoAccess is passed as the current item, so the footer's tabs are always rebuilt
            // relative to this page.
            subscriber.Subscribe<QuickNavChangedEvent>(() => QuickNavFooterViewModel?.GenerateQuickTabs(ProjectNavigationItem.NoAccess, LastDesiredProjectNavigationItem));
        }

        public void InitQuickNavFooterViewModel()
        {
            // This replaces any existing footer, and the setter's notification lets a bound view
            // pick up the new instance.
            QuickNavFooterViewModel = new QuickNavigationFooterViewModel(TeamNavigationService, CustomResourceStringService, AppSettingService, ProjectService,
                                                                         HostedModuleService, ProjectNavigationItem.NoAccess, LastDesiredProjectNavigationItem);
        }
    }
}
