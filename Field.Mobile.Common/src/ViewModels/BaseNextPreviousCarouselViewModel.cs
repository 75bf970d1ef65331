/*
 * Runs a carousel of detail pages that shows one entity at a time and moves to the next or
 * previous entity. Subclasses load the entity list, pick the starting entity and wrap each entity
 * in a swipeable child view model. Initialization reads project, filter and item parameters, loads
 * the list, finds the start index and builds the first child. Moving forwards or backwards shifts
 * EntityCurrentIndex, destroys the current child and builds a new one. Navigation events and going
 * back are passed on to the current child.
 */
using Field.DTOs.Enums;
using Field.Models;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels.Interfaces;
using Prism.Common;
using Prism.Events;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Unity;
using Xamarin.Forms;

namespace Field.Mobile.Common.ViewModels
{
    public abstract class BaseNextPreviousCarouselViewModel<TEntity, TNavigation> : BaseNavigationAwareViewModel<TNavigation>
        where TEntity : ModelBase
        where TNavigation : class, ITeamNavigationService
    {
        private IHostedModuleService hostedModuleService;
        private CancellationTokenSource _cts;
        private ProjectIdentifier projectIdentifier;
        private string searchTextFilter;
        private List<TEntity> entities = new List<TEntity>();
        private ISwipeableViewModel currentItem;
        private bool isSwipingEnabled = true;
        private int entityCurrentIndex;

        [Dependency]
        public IHostedModuleService HostedModuleService { get => hostedModuleService; set => SetProperty(ref hostedModuleService, value); }
        /// <summary>
        /// Created on first use and then reused, so every entity load through Cts.Token shares one
        /// token source.
        /// </summary>
        protected CancellationTokenSource Cts => _cts ?? (_cts = new CancellationTokenSource());
        public INavigationService _navigationService;
        public IUnityContainer _unityContainer;
        public ProjectIdentifier ProjectIdentifier { get => projectIdentifier; set => SetProperty(ref projectIdentifier, value); }
        public string SearchTextFilter { get => searchTextFilter; set => SetProperty(ref searchTextFilter, value); }
        public List<TEntity> Entities
        {
            get => entities;
            set
            {
                // SetProperty returns true only when the list reference actually changes, and
                // NumberOfEntities is computed from the list, so it is raised by hand here.
                if (SetProperty(ref entities, value))
                {
                    RaisePropertyChanged("NumberOfEntities");
                }
            }
        }
        public int NumberOfEntities => Entities.Count;
        public ISwipeableViewModel CurrentItem { get => currentItem; set => SetProperty(ref currentItem, value); }
        public bool IsSwipingEnabled { get => isSwipingEnabled; set => SetProperty(ref isSwipingEnabled, value); }
        public int EntityCurrentIndex { get => entityCurrentIndex; set => SetProperty(ref entityCurrentIndex, value); }

        protected abstract Task<List<TEntity>> GetEntities(CancellationToken ct);
        protected abstract TEntity GetSelectedItem(ProjectItemIdentifier currentProjectItemIdentifier);
        protected abstract Task<ISwipeableViewModel> EntityToSwipeableViewModel(TEntity entity);

        public BaseNextPreviousCarouselViewModel(
            INavigationService navigationService,
            TNavigation teamNavigationService,
            IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel,
            IUnityContainer unityContainer,
            ILogger logger) : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
            _navigationService = navigationService;
            _unityContainer = unityContainer;
        }

        /// <summary>
        /// Initialize is async void, so failures in InitCarouselPageViewModel, including the
        /// missing-item exception below, are caught and written to debug output rather than
        /// propagated.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            try
            {
                await InitCarouselPageViewModel(parameters).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex);
            }
        }

        public async Task InitCarouselPageViewModel(INavigationParameters parameters)
        {
            ProjectIdentifier = parameters.GetProjectIdentifierFromParams();
            if (parameters.TryGetValue("Filter", out string filter))
            {
                SearchTextFilter = filter;
            }

            // With ConfigureAwait(false) the rest of the method may resume off the UI thread,
            // which is why CurrentItem is later assigned through Device on the main thread.
            Entities = await GetEntities(Cts.Token).ConfigureAwait(false);

            WorkItemEntityType currentItemEntityType = parameters.GetValue<WorkItemEntityType>("ItemEntityType");
            ProjectItemIdentifier currentProjectItemIdentifier = parameters.GetProjectItemIdentifierFromParams(currentItemEntityType);
            SetEnterpriseModuleNames(currentProjectItemIdentifier.EnterpriseId);

            // The subclass picks the entity matching the navigation identifier. IndexOf then
            // locates that same entity in Entities, for example 2 when it is the third entity in
            // the list.
            TEntity currentItem = GetSelectedItem(currentProjectItemIdentifier);

            if (currentItem != null)
            {
                EntityCurrentIndex = Entities.IndexOf(currentItem);
            }
            else
            {
                throw new Exception("Could not find index of desired carousel item.");
            }

            await GenerateInitialCarouselViewModels();
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // Only a return to this page is forwarded to the current child. On a fresh navigation
            // the child receives OnNavigatedTo through InitDetailViewModel instead.
            if (IsNewNavigation(parameters)) return;

            CurrentItem.OnNavigatedTo(parameters);
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);

            // CurrentItem may still be null here if initialization has not finished or has failed.
            CurrentItem?.OnNavigatedFrom(parameters);
        }

        public async Task GenerateInitialCarouselViewModels()
        {
            ISwipeableViewModel viewModel = await EntityToSwipeableViewModel(Entities[EntityCurrentIndex]);

            InitDetailViewModel(viewModel);

            // BeginInvokeOnMainThread does not wait, so this method can return before CurrentItem
            // is set.
            Device.BeginInvokeOnMainThread(() => CurrentItem = viewModel);
        }

        public void InitDetailViewModel(ISwipeableViewModel viewModel)
        {
            // Each child gets its own parameter set built only from the project item identifier of
            // its _currentItem.
            INavigationParameters detailParams = new NavigationParameters().AddProjectItemIdentifierParameters((viewModel)._currentItem);

            // Initialize runs before OnNavigatedTo, matching the order a real page navigation
            // would use.
            viewModel.Initialize(detailParams);
            viewModel.OnNavigatedTo(detailParams);
        }

        public async Task HandleNavigationForwards()
        {
            // The index is changed first because SetupNewEntityDetail reads the entity at the new
            // index. For example, index 2 becomes 3 and the fourth entity is loaded.
            EntityCurrentIndex++;

            await SetupNewEntityDetail();
        }

        public async Task SetupNewEntityDetail()
        {

            // The outgoing child is notified and destroyed before its replacement is built.
            // CurrentItem keeps pointing at it until the main-thread assignment below.
            CurrentItem.OnCarouselNavigatedFrom();
            CurrentItem.Destroy();

            TEntity newEntity = Entities[EntityCurrentIndex];

            ISwipeableViewModel newEntityViewModel = await
                EntityToSwipeableViewModel(newEntity);

            InitDetailViewModel(newEntityViewModel);

            // Unlike the initial build, this assignment is awaited, so callers resume only after
            // the new child is displayed.
            await Device.InvokeOnMainThreadAsync(() => CurrentItem = newEntityViewModel);
        }

        public async Task HandleNavigationBackwards()
        {
            // Mirrors HandleNavigationForwards. For example, index 3 becomes 2 before the swap.
            EntityCurrentIndex--;

            await SetupNewEntityDetail();
        }

        protected override void GoBack()
        {
            // The base navigation runs first, and only then is the current child destroyed.
            base.GoBack();

            CleanUpViewModel();
        }

        #region CleanUpViewModel
        public void CleanUpViewModel()
        {
            (CurrentItem).Destroy();
        }

        #endregion
    }
}
