/*
 * Hosts a list view model and a detail view model on one page, resolving both from the container
 * at construction. Each lifecycle call (Initialize, OnNavigatedTo, OnNavigatedFrom, Destroy) runs
 * the base handling first and is then forwarded to both children. The current item identifier is
 * shared state: Initialize reads it from the navigation parameters, NavigateDetail replaces it
 * when a different non-empty item is chosen, and SaveCurrentNavigationParameters writes it back to
 * the current page's parameters together with the subclass's own entries. When the
 * initialization-completed event arrives, the detail's right button is shown or hidden according
 * to whether entity actions are enabled.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Field.DTOs.Enums;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels.Interfaces;
using Microsoft.AspNetCore.SignalR.Client;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using Unity;
using Xamarin.Forms;

namespace Field.Mobile.Common.ViewModels
{
    public abstract class SplitViewBaseViewModel<TNavigation, TListViewModel, TDetailViewModel> :
        BaseNavigationAwareViewModel<TNavigation>
        where TNavigation : class, ITeamNavigationService
        where TListViewModel : class, ITeamNavigationViewModel
        where TDetailViewModel : class, ISwipeableViewModel
    {
        private IHostedModuleService _hostedModuleService;
        private IProjectService _projectService;
        private TListViewModel _listViewModel;
        private TDetailViewModel _detailViewModel;
        private ProjectIdentifier _projectIdentifier;

        [Unity.Dependency]
        public IHostedModuleService HostedModuleService
        {
            get => _hostedModuleService;
            set => SetProperty(ref _hostedModuleService, value);
        }

        [Unity.Dependency]
        public IProjectService ProjectService
        {
            get => _projectService;
            set => SetProperty(ref _projectService, value);
        }

        public TListViewModel ListViewModel
        {
            get => _listViewModel;
            set => SetProperty(ref _listViewModel, value);
        }

        public TDetailViewModel DetailViewModel
        {
            get => _detailViewModel;
            set => SetProperty(ref _detailViewModel, value);
        }

        public ProjectIdentifier ProjectIdentifier
        {
            get => _projectIdentifier;
            set => SetProperty(ref _projectIdentifier, value);
        }

        /// <summary>
        /// Identifier of the item shown in the detail pane, kept so that reselecting the same item
        /// can be ignored.
        /// </summary>
        private ProjectItemIdentifier _currentItem;
        private readonly WorkItemEntityType _entityType;

        /// <summary>
        /// Takes a nullable identifier, so a command parameter of null is accepted and
        /// NavigateDetail ignores it.
        /// </summary>
        protected DelegateCommand<ProjectItemIdentifier?> NavigateDetailCommand;

        private ICommand _saveCurrentNavigationParametersCommand;

        private INavigationMenuViewModel _navigationMenuViewModel;

        /// <summary>
        /// Created on first read and reused afterwards.
        /// </summary>
        public ICommand SaveCurrentNavigationParametersCommand =>
            _saveCurrentNavigationParametersCommand ??
            (_saveCurrentNavigationParametersCommand = new Command(SaveCurrentNavigationParameters));

        protected SplitViewBaseViewModel(INavigationService navigationService, TNavigation teamNavigationService,
            IEventAggregator eventAggregator, INavigationMenuViewModel navigationMenuViewModel, ILogger logger,
            IUnityContainer container, WorkItemEntityType entityType)
            : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
            NavigateDetailCommand = new DelegateCommand<ProjectItemIdentifier?>(NavigateDetail);

            ListViewModel = container.ResolveViewModel<TListViewModel>(navigationService, navigationMenuViewModel);
            DetailViewModel = container.ResolveViewModel<TDetailViewModel>(navigationService, navigationMenuViewModel);

            _entityType = entityType;
            _navigationMenuViewModel = navigationMenuViewModel;
            // The right button gets the edit icon here. Whether it is visible and enabled is
            // decided later by UpdateDetailNavigationBar.
            DetailViewModel.RightButtonImageSource = SVGResourcePaths.Edit;
        }

        private void NavigateDetail(ProjectItemIdentifier? identifier)
        {
            // Null, empty, or already-shown identifiers are skipped. Reselecting the current item
            // therefore neither re-initializes the detail nor rewrites the page parameters.
            if (identifier.HasValue && !identifier.Value.IsEmpty() && !identifier.Value.Equals(_currentItem))
            {
                _currentItem = identifier.Value;

                var navParams = new NavigationParameters().AddProjectItemIdentifierParameters(_currentItem);

                // Keeps the current page's parameters in step with the item now shown.
                TeamNavigationService.UpdateCurrentPageNavParams(navParams);

                DetailViewModel?.Initialize(navParams);
            }
        }

        /// <summary>
        /// Called by SaveCurrentNavigationParameters after the project item identifier entries are
        /// added, so subclasses append only their own values.
        /// </summary>
        protected abstract void AddNavigationParametersForSave(INavigationParameters navParams);

        /// <summary>
        /// Because the method is async void, the caller does not wait for it. Detail and list
        /// initialization happen only after LoadNavItems completes.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            await _navigationMenuViewModel.LoadNavItems();

            // The identifier is read for this page's entity type, as given to the constructor.
            _currentItem = parameters.GetProjectItemIdentifierFromParams(_entityType);

            SetEnterpriseModuleNames(_currentItem.EnterpriseId);

            // The detail is initialized only when state is being restored, or when the identifier
            // has a nonzero ItemId or a non-empty client Guid. For example, ItemId 0 with
            // Guid.Empty and no restore flag leaves the detail uninitialized until NavigateDetail
            // selects an item.
            if (parameters.ShouldRestoreState() || _currentItem.ItemId != 0 ||
                _currentItem.ItemClientId != Guid.Empty)
            {
               DetailViewModel?.Initialize(parameters);
            }

            // ProjectIdentifier is assigned before the list is initialized.
            ProjectIdentifier = _currentItem.ProjectIdentifier;

            ListViewModel?.Initialize(parameters);
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            ListViewModel?.OnNavigatedTo(parameters);
            DetailViewModel?.OnNavigatedTo(parameters);
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);

            ListViewModel?.OnNavigatedFrom(parameters);
            DetailViewModel?.OnNavigatedFrom(parameters);
        }

        protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            base.AddEventSubscriptions(subscriber);

            // The handler is delivered on the UI thread.
            subscriber.Subscribe<ViewModelInitializationCompletedEvent>(ViewModelInitializationCompleted, ThreadOption.UIThread);
        }

        public void ViewModelInitializationCompleted()
        {
            // Queues the navigation bar update on the main thread.
            Device.BeginInvokeOnMainThread(() => { UpdateDetailNavigationBar(); });
        }

        public void UpdateDetailNavigationBar()
        {
            // Enabled and visible are both driven by IsEntityActionEnabled, so the button is never
            // shown disabled.
            if (DetailViewModel.IsEntityActionEnabled)
            {
                SetDetailViewRightButtonVisibility(true);
            }
            else
            {
                SetDetailViewRightButtonVisibility(false);
            }
        }

        public void SetDetailViewRightButtonVisibility(bool isVisible)
        {
            DetailViewModel.IsRightButtonEnabled = isVisible;
            DetailViewModel.IsRightButtonVisible = isVisible;
        }

        public void ExecuteEntityRightButtonCommand()
        {
            // Executes the detail's right-button command with a null parameter. Nothing happens if
            // either the detail or its command is null.
            DetailViewModel?.RightButtonCommand?.Execute(null);
        }

        public override void Destroy()
        {
            base.Destroy();

            ListViewModel?.Destroy();
            DetailViewModel?.Destroy();
        }

        public void SaveCurrentNavigationParameters()
        {
            // Uses _currentItem, which is either the identifier read in Initialize or the last
            // item chosen through NavigateDetail.
            var navParams = new NavigationParameters().AddProjectItemIdentifierParameters(_currentItem);

            AddNavigationParametersForSave(navParams);

            TeamNavigationService.UpdateCurrentPageNavParams(navParams);
        }

        /// <summary>
        /// Back navigation goes to the to-do list instead of returning to the previous page.
        /// </summary>
        protected override void GoBack()
        {
            TeamNavigationService.PushToDoList();
        }
    }
}
