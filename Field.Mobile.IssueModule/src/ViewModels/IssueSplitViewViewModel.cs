/*
 * Hosts the issue screens in a split view, pairing a paginated issue log with an issue detail view
 * through the shared split-view base, set up for the Issue entity type. The constructor gives the
 * list the base's detail navigation command and builds a quick-navigation footer for the Issues
 * item. The list's text filter is carried into saved navigation parameters, and each
 * quick-navigation change event rebuilds the footer tabs.
 */
using System;
using Xamarin.Forms;
using Unity;
using Prism.Events;
using Prism.Navigation;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Settings;
using Field.Mobile.Common.Enums;
using Field.Models.Enums;
using Field.DTOs.Enums;
using Field.Mobile.IssueModule.Services.Interfaces;
using Field.Models;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Helpers;

namespace Field.Mobile.IssueModule.ViewModels
{
    public class IssueSplitViewViewModel : SplitViewBaseViewModel<IIssueNavigationService, IssuePaginatedLogViewModel, IssueDetailViewModel>
    {
        private QuickNavigationFooterViewModel _quickNavFooterViewModel;
        public QuickNavigationFooterViewModel QuickNavFooterViewModel
        {
            get => _quickNavFooterViewModel;
            set => SetProperty(ref _quickNavFooterViewModel, value);
        }

        public IssueSplitViewViewModel(
            INavigationService navigationService,
            IIssueNavigationService teamNavigationService,
            IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel,
            ILogger logger,
            IUnityContainer container,
            ICustomResourceStringService customResourceStringService,
            IAppSettingService appSettingService,
            IProjectService projectService,
            IHostedModuleService hostedModuleService) :
            base(navigationService,
                teamNavigationService,
                eventAggregator,
                navigationMenuViewModel,
                logger,
                container,
                WorkItemEntityType.Issue)
        {
            // Choosing an item in the log runs the base's detail navigation command; without this
            // assignment the list would have no command to open a detail.
            ListViewModel.NavigateToDetailCommand = NavigateDetailCommand;
            // The footer is built with the issue navigation service and the Issues item, the same
            // value passed again when its tabs are regenerated below.
            QuickNavFooterViewModel = new QuickNavigationFooterViewModel(
                TeamNavigationService, customResourceStringService, appSettingService, projectService, hostedModuleService, ProjectNavigationItem.Issues);

        }
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
        }
        protected override void AddNavigationParametersForSave(INavigationParameters navParams)
        {
            // The filter is stored under the key "Filter" only when it has text, so a null or
            // empty filter adds no entry.
            if(!string.IsNullOrEmpty(ListViewModel.Filter))
            {
                navParams.Add(nameof(ListViewModel.Filter), ListViewModel.Filter);
            }
            
        }

        protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            base.AddEventSubscriptions(subscriber);

            // Base subscriptions are registered first; after that, every QuickNavChangedEvent
            // rebuilds the footer tabs for Issues.
            subscriber.Subscribe<QuickNavChangedEvent>(() =>
                QuickNavFooterViewModel.GenerateQuickTabs(ProjectNavigationItem.Issues));
        }
    }
}
