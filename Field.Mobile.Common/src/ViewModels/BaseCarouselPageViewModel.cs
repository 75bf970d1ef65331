using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Field.DTOs.Enums;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels.Interfaces;
using Field.Models;

using Prism.Events;
using Prism.Navigation;

using Unity;

using Xamarin.Forms;

namespace Field.Mobile.Common.ViewModels
{
    /// <summary>
    /// This view model class is intended to be subclassed by other view models that need reusable carousel-related logic. The class exposes a number of fields and properties to be used
    /// at the leisure of extending classes. In addition, there are a few key methods that are intended to be overridden to support the common functionality that is shared amongst view
    /// models that need carousel functionality.   
    /// </summary>
    public abstract class BaseCarouselPageViewModel<TEntity, TNavigation> : BaseNavigationAwareViewModel<TNavigation>
        where TEntity : ModelBase
        where TNavigation : class, ITeamNavigationService
    {
        #region Init

        private IHostedModuleService _hostedModuleService;
        [Dependency]
        public IHostedModuleService HostedModuleService
        {
            get => _hostedModuleService;
            set
            {
                if (Equals(_hostedModuleService, value))
                {
                    return;
                }

                _hostedModuleService = value;
                RaisePropertyChanged();
            }
        }

        private CancellationTokenSource _cts;

        /// <summary>
        /// Created lazily on first access; the same source is then reused for every later
        /// GetEntities call.
        /// </summary>
        protected CancellationTokenSource Cts => _cts ?? (_cts = new CancellationTokenSource());

        public INavigationService _navigationService;
        public IUnityContainer _unityContainer;

        private ProjectIdentifier _projectIdentifier;
        public ProjectIdentifier ProjectIdentifier
        {
            get => _projectIdentifier;
            set
            {
                if (EqualityComparer<ProjectIdentifier>.Default.Equals(_projectIdentifier, value))
                {
                    return;
                }

                _projectIdentifier = value;
                RaisePropertyChanged();
            }
        }

        private string _searchTextFilter;
        public string SearchTextFilter
        {
            get => _searchTextFilter;
            set
            {
                if (string.Equals(_searchTextFilter, value, StringComparison.Ordinal))
                {
                    return;
                }

                _searchTextFilter = value;
                RaisePropertyChanged();
            }
        }

        private EntityViewSelector _entityViewSelector;
        public EntityViewSelector EntityViewSelector
        {
            get => _entityViewSelector;
            set
            {
                if (Equals(_entityViewSelector, value))
                {
                    return;
                }

                _entityViewSelector = value;
                RaisePropertyChanged();
            }
        }

        public BaseCarouselPageViewModel(
            INavigationService navigationService,
            TNavigation teamNavigationService,
            IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel,
            IUnityContainer unityContainer,
            IHostedModuleService hostedModuleService,
            ILogger logger)
            : base(
                navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, logger)
        {
            _navigationService = navigationService;
            _unityContainer = unityContainer;
            EntityViewSelector = new EntityViewSelector(hostedModuleService);
        }


        /// <summary>
        /// async void: the caller cannot await carousel setup, so other members may run before
        /// Entities and CarouselViewModels are filled.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            try
            {
                await InitCarouselPageViewModel(parameters).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // The carousel cannot be built for this item, so leave the page.
                Device.BeginInvokeOnMainThread(GoBack);
            }
        }

        public async Task InitCarouselPageViewModel(INavigationParameters parameters)
        {
            ProjectIdentifier = parameters.GetProjectIdentifierFromParams();

            if (parameters.TryGetValue("Filter", out string _filter))
            {
                SearchTextFilter = _filter;
            }

            // Entities must be loaded before the selected item is looked up and its index taken,
            // since both read from this list.
            Entities = await GetEntities(Cts.Token).ConfigureAwait(false);

            var currentItemEntityType = parameters.GetValue<WorkItemEntityType>("ItemEntityType");
            var currentProjectItemIdentifier = parameters.GetProjectItemIdentifierFromParams(currentItemEntityType);
            
            // SetEnterpriseModuleNames runs before the initial view models are built from the
            // selected item's EnterpriseId.
            SetEnterpriseModuleNames(currentProjectItemIdentifier.EnterpriseId);

            var currentItem = GetSelectedItem(currentProjectItemIdentifier);
            // If the requested item is not among the loaded entities there is no valid start
            // index, so initialization stops with an exception.
            if (currentItem != null)
            {
                // The index of the very instance found: an entity's equality may be its server Id
                // alone (Rfi), which every unsent record shares.
                WorkItemsCurrentIndex = Entities.FindIndex(x => ReferenceEquals(x, currentItem));
            }
            else
            {
                throw new Exception($"Could not find index of desired carousel item.");
            }

            await GenerateInitialCarouselViewModels();
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // On a new navigation, Initialize builds the carousel. Otherwise the return is
            // forwarded to the visible child view model.
            var isNewNavigation = IsNewNavigation(parameters);

            if (isNewNavigation)
            {
                return;
            }

            CurrentItem.OnNavigatedTo(parameters);
        }

        protected override void AddEventSubscriptions(IEventSubscriber subscriber)
        {
            base.AddEventSubscriptions(subscriber);

            subscriber.Subscribe<ViewModelInitializationCompletedEvent>(ViewModelInitializationCompleted, ThreadOption.UIThread);
            subscriber.Subscribe<RefreshCarouselPageNavigationBarEvent>(RefreshNavigationBar, ThreadOption.UIThread);
        }

        public void ViewModelInitializationCompleted()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                UpdateNavigationBar();
            });
        }

        public void RefreshNavigationBar()
        {
            Device.BeginInvokeOnMainThread(() => UpdateNavigationBar());
        }

        #endregion Init

        #region Carousel Specific Functionality

        // these fields should be used as a source of truth internally. the database-fetched entities must also be kept around as the
        // source of truth in some capacity
        /// <summary>
        /// Needing to maintain a separate observable collection of carousel view models was to maintain internal
        /// consistency for the CarouselView handled by the carousel main pages and their inheritors. In essence, the CarouselView seemed to be
        /// breaking if we were to dynamically change the ItemsSource value after it was bound initially. Keeping an internal collection of
        /// carousel viewmodels was one way of making sure we have fewer state loss issues.
        /// </summary>
        private ObservableCollection<ISwipeableViewModel> _carouselViewModels = new ObservableCollection<ISwipeableViewModel>();
        public ObservableCollection<ISwipeableViewModel> CarouselViewModels
        {
            get => _carouselViewModels;
            set
            {
                if (Equals(CarouselViewModels, value))
                {
                    return;
                }

                _carouselViewModels = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// We need to maintain a reference to these internally, and generally somewhere on the viewmodel.
        /// </summary>
        private List<TEntity> _entities = new List<TEntity>();
        public List<TEntity> Entities
        {
            get => _entities;
            set
            {
                if (Equals(Entities, value))
                {
                    return;
                }

                _entities = value;
                RaisePropertyChanged(nameof(NumberOfEntities));
                RaisePropertyChanged(nameof(NeedToManageCarouselViewModels));
                RaisePropertyChanged();
            }
        }

        public int NumberOfEntities => Entities.Count;

        /// <summary>
        /// We need to maintain a reference to the current viewmodel for easy reference.
        /// </summary>
        private ISwipeableViewModel _currentItem;
        public ISwipeableViewModel CurrentItem
        {
            get => _currentItem;
            set
            {
                if (Equals(_currentItem, value))
                {
                    return;
                }

                _currentItem = value;
                RaisePropertyChanged();
            }
        }

        private bool _isSwipingEnabled = true;
        public bool IsSwipingEnabled
        {
            get => _isSwipingEnabled;
            set
            {
                if (_isSwipingEnabled == value)
                {
                    return;
                }

                _isSwipingEnabled = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The current position is the index of the element shown on the carouselview. We maintain this to know where to use the
        /// offset function to update potentially the front or back items.
        /// It may be useful to also observe the position changes to update the current pages text.
        /// </summary>
        private int _currentPosition = 0;
        public int CurrentPosition
        {
            get => _currentPosition;
            set
            {
                if (_currentPosition == value)
                {
                    return;
                }

                _currentPosition = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// This value represents the index of current item out of all the items in the carousel. It
        /// is not neccessarily the current carousel position.
        /// </summary>
        private int _workItemsCurrentIndex;
        public int WorkItemsCurrentIndex
        {
            get => _workItemsCurrentIndex;
            set
            {
                if (_workItemsCurrentIndex == value)
                {
                    return;
                }

                _workItemsCurrentIndex = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// This value is tied directly to the behavior of maintaining an internal collection of 3 carousel view models.
        /// The middle index of that internal viewmodel collection is exposed publically for other classes that need to use this active view model.
        /// </summary>
        public int MiddleIndexOfCarouselViewModels = 1;

        public const int DesiredMaxNumberOfCarouselViewModels = 3;

        public const int SurroundingNumberOfCarouselViewModels = 1;

        /// <summary>
        /// Trimming to a window only happens above three entities; at three or fewer every entity
        /// stays in the carousel.
        /// </summary>
        public bool NeedToManageCarouselViewModels => NumberOfEntities > DesiredMaxNumberOfCarouselViewModels;

        /// <summary>
        /// This property starts false, but is turned to true after the initial carousel changes to its appropriate
        /// state. There's ios and android consideration as they seem to get positioned differently (offset by 1) right after
        /// the initial view model generation, before their attributes are set and the page appears. If this property is left false
        /// on android, the initial SetCarouse position call to get to the appropriate view model leads to a forward navigation,
        /// in essence, overwriting a call to a 'HandleNavigationBackwards' call. This is why we do not want to ignore those calls on iOS.
        /// </summary>
        private bool _ignoringCarouselInitTriggeredNavigation;
        public bool IgnoringCarouselInitTriggeredNavigation
        {
            get => _ignoringCarouselInitTriggeredNavigation;
            set
            {
                if (_ignoringCarouselInitTriggeredNavigation == value)
                {
                    return;
                }

                _ignoringCarouselInitTriggeredNavigation = value;
                RaisePropertyChanged();
            }
        }

        private bool _ignoreCarouselViewPositionCorrectionAfterAddingViewModelToBeginningOfTheCarousel;
        public bool IgnoreCarouselViewPositionCorrectionAfterAddingViewModelToBeginningOfTheCarousel
        {
            get => _ignoreCarouselViewPositionCorrectionAfterAddingViewModelToBeginningOfTheCarousel;
            set
            {
                if (_ignoreCarouselViewPositionCorrectionAfterAddingViewModelToBeginningOfTheCarousel == value)
                {
                    return;
                }

                _ignoreCarouselViewPositionCorrectionAfterAddingViewModelToBeginningOfTheCarousel = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// This property is bound to the currently selected ISwipeableViewModel IsEntityActionEnabled property.
        /// </summary>
        private bool _isEntityActionEnabled;
        public bool IsEntityActionEnabled
        {
            get => _isEntityActionEnabled;
            set
            {
                if (_isEntityActionEnabled == value)
                {
                    return;
                }

                _isEntityActionEnabled = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// This property has some debugging level uses.
        /// </summary>
        private DebugCarouselViewProperties _debugCarouselViewProperties;
        public DebugCarouselViewProperties DebugCarouselViewProperties
        {
            get => _debugCarouselViewProperties;
            set
            {
                if (Equals(_debugCarouselViewProperties, value))
                {
                    return;
                }

                _debugCarouselViewProperties = value;
                RaisePropertyChanged();
            }
        }

        #endregion Carousel Specific Functionality

        #region Right Button Functionality

        private string _carouselRightButtonText = string.Empty;
        public virtual string CarouselRightButtonText
        {
            get => _carouselRightButtonText;
            set
            {
                if (string.Equals(_carouselRightButtonText, value, StringComparison.Ordinal))
                {
                    return;
                }

                _carouselRightButtonText = value;
                RaisePropertyChanged();
            }
        }

        private string _carouselRightButtonImageSource = null;
        public virtual string CarouselRightButtonImageSource
        {
            get => _carouselRightButtonImageSource;
            set
            {
                if (string.Equals(_carouselRightButtonImageSource, value, StringComparison.Ordinal))
                {
                    return;
                }

                _carouselRightButtonImageSource = value;
                RaisePropertyChanged();
            }
        }

        private string _carouselSecondaryRightButtonText = string.Empty;
        public virtual string CarouselSecondaryRightButtonText
        {
            get => _carouselSecondaryRightButtonText;
            set
            {
                if (string.Equals(_carouselSecondaryRightButtonText, value, StringComparison.Ordinal))
                {
                    return;
                }

                _carouselSecondaryRightButtonText = value;
                RaisePropertyChanged();
            }
        }

        #endregion Right Button Functionality

        #region Carousel Management

        /// <summary>
        /// This method creates a new initial collection of carousel view models that are needed on initial load.
        /// If there are more than three work items, we know we need an offset of one, that makes three. If there are fewer than three,
        /// then we need to create a collection that would be centered if there were three more work items (to maintain symmetry of behavior), but is not,
        /// thus either beginning with index 0 value ensuring the first item in the work items list is displayed first, or index at the last index, providing
        /// the last work item as the first carousel view model.
        /// </summary>
        /// <returns></returns>
        public async Task GenerateInitialCarouselViewModels()
        {
            // Reset first so a flag left over from an earlier generation cannot swallow a real
            // swipe.
            IgnoringCarouselInitTriggeredNavigation = false;

            var carouselViewModels = new ObservableCollection<ISwipeableViewModel>();

            var indexOfCarouselCurrentItem = GetIndexOfCarouselCurrentItem();

            // The start is clamped so a full window of three always fits. With 10 entities, index
            // 0 gives 0, index 5 gives 4 and index 9 gives 7, so Range(start, 3) never runs past
            // the list.
            var startIndexOfCarousel = CurrentItemIndexToStartIndexOfCarouselConverter(WorkItemsCurrentIndex);

            if (NeedToManageCarouselViewModels)
            {
                // More than three entities: build only the three view models around the current
                // item, starting at the clamped start index.
                foreach (var index in Enumerable.Range(startIndexOfCarousel, DesiredMaxNumberOfCarouselViewModels).ToList())
                {
                    var viewModel = await EntityToSwipeableViewModel(Entities[index]);

                    InitAndAddViewModelToList(viewModel, carouselViewModels);
                }
            }
            else
            {
                // Three or fewer entities: every entity gets a view model, so carousel slots equal
                // entity indexes.
                foreach (var workItem in Entities.GetRange(0, NumberOfEntities))
                {
                    var viewModel = await EntityToSwipeableViewModel(workItem);

                    InitAndAddViewModelToList(viewModel, carouselViewModels);
                }
            }

            // Swap the collection, position and current item together on the main thread, because
            // the carousel and navigation bar bind to them.
            await Device.InvokeOnMainThreadAsync(async () =>
            {
                CarouselViewModels = carouselViewModels;
                // Only on non-iOS, and only when the start slot is not 0, the next forward
                // position event is ignored once by HandleNavigationForwards. iOS never sets the
                // flag.
                IgnoringCarouselInitTriggeredNavigation = RuntimePlatformService.GetCurrentPlatform() != Runtime.iOS ? indexOfCarouselCurrentItem != 0 : false;
                CurrentPosition = indexOfCarouselCurrentItem;
                // This uses the slot index from GetIndexOfCarouselCurrentItem, not
                // WorkItemsCurrentIndex, since the two differ once the window is trimmed.
                CurrentItem = CarouselViewModels[indexOfCarouselCurrentItem];

                UpdateNavigationBar();

                UpdateDebugProperties();
            });
        }

        public void InitAndAddViewModelToList(ISwipeableViewModel viewModel, ObservableCollection<ISwipeableViewModel> carouselViewModels)
        {
            // Each child view model is initialized and navigated to with its own item's
            // identifiers before it is added, so it is ready when first shown.
            var navigationParameters = new NavigationParameters().AddProjectItemIdentifierParameters(viewModel._currentItem);
            viewModel.Initialize(navigationParameters);
            viewModel.OnNavigatedTo(navigationParameters);

            carouselViewModels.Add(viewModel);
        }

        public virtual void UpdateNavigationBar()
        {
            // CurrentPosition indexes CarouselViewModels, so an empty collection returns before
            // any lookup.
            if (!CarouselViewModels.Any()) return;

            PageTitle = CarouselViewModels[CurrentPosition].ModuleName;
            IsEntityActionEnabled = CarouselViewModels[CurrentPosition].IsEntityActionEnabled;

            // The right button takes the carousel text and image only while the visible item
            // allows its entity action; otherwise it is hidden.
            if (IsEntityActionEnabled)
            {
                RightButtonText = CarouselRightButtonText;
                RightButtonImageSource = CarouselRightButtonImageSource;
                SetRightButtonVisibility(true);
            }
            else
            {
                SetRightButtonVisibility(false);
            }

            SecondaryRightButtonText = CarouselSecondaryRightButtonText;
            IsSecondaryRightButtonVisible = CarouselViewModels[CurrentPosition].IsSecondaryRightButtonVisible;
        }

        public void SetCurrentItemIfNull()
        {
            // CurrentItem is filled from the visible slot when it is null, before a command is run
            // on it.
            CurrentItem = CurrentItem is null ? CarouselViewModels[CurrentPosition] : CurrentItem;
        }

        public void ExecuteEntityActionCommand()
        {
            SetCurrentItemIfNull();
            
            CurrentItem.RightButtonCommand?.Execute(null);
        }

        public void ExecuteEntitySecondaryButtonCommand()
        {
            CurrentItem.SecondaryRightButtonCommand?.Execute(null);
        }

        // note: this method is poorly named as it does nothing to verify the argument.
        public int CurrentItemIndexToStartIndexOfCarouselConverter(int indexOfCurrentItem)
        {
            // Index below 1 pins the window to the front, index at the last entry pins it to the
            // back (count − 3), and anything else puts the current item in the middle. Only
            // meaningful when there are more than three entities; with fewer, count − 3 is
            // negative.
            return indexOfCurrentItem < SurroundingNumberOfCarouselViewModels
                               ? 0
                               : indexOfCurrentItem >= NumberOfEntities - SurroundingNumberOfCarouselViewModels
                                   ? NumberOfEntities - DesiredMaxNumberOfCarouselViewModels
                                   : indexOfCurrentItem - SurroundingNumberOfCarouselViewModels;
        }

        public int GetIndexOfCarouselCurrentItem()
        {
            // Maps the work item index to its slot in the carousel list. With 10 entities: index 0
            // gives 0, index 9 gives 2, index 5 gives 1. With 2 entities, index 1 gives 1, since
            // the carousel then holds every entity in list order. This must agree with the start
            // index from CurrentItemIndexToStartIndexOfCarouselConverter, or CurrentItem points at
            // the wrong view model.
            return WorkItemsCurrentIndex == NumberOfEntities - 1 && NumberOfEntities < DesiredMaxNumberOfCarouselViewModels
                       ? NumberOfEntities - 1
                       : WorkItemsCurrentIndex == NumberOfEntities - 1
                           ? 2
                           : WorkItemsCurrentIndex < 1 ||
                             WorkItemsCurrentIndex >= 1 && NumberOfEntities < DesiredMaxNumberOfCarouselViewModels
                               ? WorkItemsCurrentIndex
                               : WorkItemsCurrentIndex == NumberOfEntities - 1
                                   ? 2
                                   : MiddleIndexOfCarouselViewModels;
        }

        public async void OnPositionChanged(int previousPosition, int currentPosition)
        {
            if (!CarouselViewModels.Any()) return;

            // With three or fewer entities all view models are already loaded, so a swipe only
            // moves the index.
            if (!NeedToManageCarouselViewModels)
            {
                // previousPosition indexes CarouselViewModels, so it must be a valid slot in the
                // current collection.
                CarouselViewModels[previousPosition].OnCarouselNavigatedFrom();
                CurrentItem.OnCarouselNavigatedTo();

                if (NavigatedForwards(previousPosition, currentPosition))
                {
                    WorkItemsCurrentIndex++;
                }
                else
                {
                    WorkItemsCurrentIndex--;
                }

                UpdateVMAfterNavigation();
            }
            else
            {
                // The one position event caused by inserting at the front is consumed here and the
                // flag cleared, so the index is not moved a second time.
                if (IgnoreCarouselViewPositionCorrectionAfterAddingViewModelToBeginningOfTheCarousel)
                {
                    IgnoreCarouselViewPositionCorrectionAfterAddingViewModelToBeginningOfTheCarousel = false;
                    return;
                }

                CarouselViewModels[previousPosition].OnCarouselNavigatedFrom();
                CurrentItem.OnCarouselNavigatedTo();

                if (NavigatedForwards(previousPosition, currentPosition))
                {
                    // if navigated forwards
                    await HandleNavigationForwards();
                }
                else
                {
                    await HandleNavigationBackwards();
                }
            }
        }

        public bool NavigatedForwards(int previousPosition, int currentPosition) => currentPosition > previousPosition;

        public async Task HandleNavigationForwards()
        {
            // This branch is navigated to when a swiping action occurs after InitializeViewModel is called, but not upon a device orientation change.
            // Device orientation changing causes the carousel to be resized within its container, triggering a position offset that does not correspond to any active page swipe.

            // This was a significant change of behavior. When a user was starting the app while in landscape it would set the position to 1, manipulating
            // the carousel vm's to center the wrong selected vm. However, we need this behavior regardless, When we are beginning at the beginning of hte item list,
            // we navigate properly, but on the 'back' page the swipe is supposed to do nothing gesture-wise, but our miscalculated duplicate went to the next entity (vm).
            if (IgnoringCarouselInitTriggeredNavigation)
            {
                IgnoringCarouselInitTriggeredNavigation = false;
                return;
            }

            // Near either end the window does not slide, so only the index moves. With 10
            // entities, index 0 means the window 0..2 stays put when moving to 1, and index 8 or
            // more means the window already ends at the last entry.
            var ignoreNavigation = WorkItemsCurrentIndex < 1
                               || WorkItemsCurrentIndex >= Entities.Count - 1 - 1;

            if (ignoreNavigation)
            {
                WorkItemsCurrentIndex++;

                Device.BeginInvokeOnMainThread(() =>
                {
                    UpdateVMAfterNavigation();
                });
                return;
            }

            await AddCarouselViewModelTo(CarouselEnd.Back);
        }

        public async Task HandleNavigationBackwards()
        {
            // Mirror of the forward check. At index 1 or below the window already starts at entry
            // 0, so no earlier view model is needed and only the index is decremented.
            var ignoreNavigation = WorkItemsCurrentIndex <= 1
                               || WorkItemsCurrentIndex > Entities.Count - 1;

            if (ignoreNavigation)
            {
                WorkItemsCurrentIndex--;
                Device.BeginInvokeOnMainThread(() =>
                {
                    UpdateVMAfterNavigation();
                });

                return;
            }

            await AddCarouselViewModelTo(CarouselEnd.Front);
        }

        public async Task PopCarouselViewModelFrom(CarouselEnd carouselEnd)
        {
            if (carouselEnd == CarouselEnd.Front)
            {
                // Front removes slot 0 and Back removes slot 2, which assumes a window of three
                // items.
                await Device.InvokeOnMainThreadAsync(() => { CarouselViewModels.RemoveAt(0); });
            }
            else
            {
                await Device.InvokeOnMainThreadAsync(() => { CarouselViewModels.RemoveAt(2); });
            }
        }

        public bool EntityEqualityCheck(ISwipeableViewModel entityAlreadyInCarousel, ISwipeableViewModel potentiallyNewEntity)
        {
            // Items are matched by ItemId when it is non-zero. A zero ItemId falls back to
            // ItemClientId, so two items that both have ItemId 0 still compare by their client id.
            return potentiallyNewEntity._currentItem.ItemId != 0
                           ? entityAlreadyInCarousel._currentItem.ItemId == potentiallyNewEntity._currentItem.ItemId
                           : entityAlreadyInCarousel._currentItem.ItemClientId == potentiallyNewEntity._currentItem.ItemClientId;
        }

        public async Task AddCarouselViewModelTo(CarouselEnd carouselEnd)
        {
            if (carouselEnd == CarouselEnd.Front)
            {
                // Picks the entry two places before the current index, which becomes the new front
                // neighbour once the index moves back by one. When the index is 1 or less, it
                // takes the entry just before instead.
                var approachingBeginning = WorkItemsCurrentIndex <= 1;

                var workItemToAdd = approachingBeginning
                                    ? Entities[WorkItemsCurrentIndex - 1]
                                    : Entities[WorkItemsCurrentIndex - 1 - 1];

                var viewModelToAdd = await EntityToSwipeableViewModel(workItemToAdd);

                // A view model for the same item may already be in the carousel, matched by
                // EntityEqualityCheck. In that case nothing is inserted and only the index and bar
                // are updated, so no item appears twice.
                if (!CarouselViewModels.Any(x => EntityEqualityCheck(x, viewModelToAdd)))
                {
                    var navigationParameters = new NavigationParameters().AddProjectItemIdentifierParameters(viewModelToAdd._currentItem);
                    viewModelToAdd.Initialize(navigationParameters);
                    viewModelToAdd.OnNavigatedTo(navigationParameters);

                    // Note, that we dont want to take action on the intial index changing to move to the position needed right after we add a view model here. IgnoreCarouselViewPositionCorrectionAfterAddingViewModelToBeginningOfTheCarousel
                    // is set true. The flag is checked for in OnPositionChanged so no other page position binding logic is run.
                    WorkItemsCurrentIndex--;
                    // Inserting at position 0 shifts every existing item right, and the carousel
                    // reports a position change that no swipe caused. This flag must be set before
                    // the insert so OnPositionChanged swallows exactly that one event.
                    IgnoreCarouselViewPositionCorrectionAfterAddingViewModelToBeginningOfTheCarousel = true;

                    await Device.InvokeOnMainThreadAsync(() =>
                    {
                        CarouselViewModels.Insert(0, viewModelToAdd);
                        UpdateVMAfterNavigation();
                    });
                }
                else
                {
                    WorkItemsCurrentIndex--;
                    await Device.InvokeOnMainThreadAsync(() => UpdateVMAfterNavigation());
                }
            }
            else
            {
                // Picks the entry two places after the current index, which becomes the new back
                // neighbour after moving forward. When that would be past the end, it takes the
                // entry just after instead.
                var approachingEnd = WorkItemsCurrentIndex + 1 + 1 == Entities.Count;

                var workItemToAdd = approachingEnd
                                    ? Entities[WorkItemsCurrentIndex + 1]
                                    : Entities[WorkItemsCurrentIndex + 1 + 1];

                var viewModelToAdd = await EntityToSwipeableViewModel(workItemToAdd);

                if (!CarouselViewModels.Any(x => EntityEqualityCheck(x, viewModelToAdd)))
                {
                    var navigationParameters = new NavigationParameters().AddProjectItemIdentifierParameters(viewModelToAdd._currentItem);
                    viewModelToAdd.Initialize(navigationParameters);
                    viewModelToAdd.OnNavigatedTo(navigationParameters);

                    WorkItemsCurrentIndex++;

                    await Device.InvokeOnMainThreadAsync(() =>
                    {
                        CarouselViewModels.Add(viewModelToAdd);
                        UpdateVMAfterNavigation();
                    });
                }
                else
                {
                    WorkItemsCurrentIndex++;
                    await Device.InvokeOnMainThreadAsync(() => UpdateVMAfterNavigation());
                }
            }
        }

        public void UpdateVMAfterNavigation()
        {
            UpdateNavigationBar();
            UpdateDebugProperties();
        }

        public void UpdateDebugProperties()
        {
            // Snapshot of index, position and count, rebuilt after every navigation so it reflects
            // the latest state.
            DebugCarouselViewProperties = new DebugCarouselViewProperties(WorkItemsCurrentIndex, CurrentPosition, CarouselViewModels.Count());
        }

        // Effectively renamed the concrete implementation of the method to CleanupCarouselViewModels (vs Destroy) since we need the method to be called
        // elsewhere and accessible, but only if this is the base type, its the only carousel view model type which calls this method.
        protected override void GoBack()
        {
            base.GoBack();
            // The base navigation runs first, then the child view models are destroyed.
            CleanupCarouselViewModels();
        }

        public void CleanupCarouselViewModels()
        {
            // hack? dispose of child viewmodels, which since we weren't calling explicitly when OnDisappearing
            // were/coupd still be lingering with listeners, causing crashes when their parent concrete type page types
            // are re-navigated to.
            foreach (var cvm in CarouselViewModels)
            {
                // Each child is destroyed before the collection is replaced, so no child keeps its
                // subscriptions after the page is left.
                cvm.Destroy();
            }

            // A new empty collection is assigned rather than cleared, so UpdateNavigationBar and
            // OnPositionChanged see nothing to act on afterwards.
            CarouselViewModels = new ObservableCollection<ISwipeableViewModel>();
        }

        #endregion Carousel Management

        /// <summary>
        /// Supplies the full ordered list; indexes in this class refer to positions in it.
        /// </summary>
        protected abstract Task<List<TEntity>> GetEntities(CancellationToken ct);

        /// <summary>
        /// Must return an instance contained in Entities, since the index of that instance is taken.
        /// </summary>
        protected abstract TEntity GetSelectedItem(ProjectItemIdentifier currentProjectItemIdentifier);
        protected abstract Task<ISwipeableViewModel> EntityToSwipeableViewModel(TEntity entity);
    }
}
