/*
 * Loads a project's submittals for a swipeable carousel and builds a detail page for each one.
 * GetEntities reads the list's stored filter, sort and direction from the filter service, adds the
 * current search text and asks the submittal service for matching submittals. GetSelectedItem
 * finds the loaded entity that matches an identifier. EntityToSwipeableViewModel asks the hosted
 * module that handles submittals for a detail view model. The injected services must be set before
 * GetEntities runs.
 */
using Field.DTOs.Enums;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.Common.ViewModels.Interfaces;
using Field.Mobile.Common.Views.Controls;
using Field.Mobile.Common.Helpers;
using Field.Mobile.SubmittalModule.Services.Interfaces;
using Field.Models;
using Field.Models.PullQueryParams;
using Prism.Events;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Unity;
using Xamarin.Forms;
using System.Linq;

namespace Field.Mobile.SubmittalModule.ViewModels
{
    public class SubmittalCarouselPageViewModel : BaseCarouselPageViewModel<Submittal, ISubmittalNavigationService>
    {
        #region Fields

        private ISubmittalService _submittalService;
        private IListFilterService _filterService;
        private SubmittalListFilter _currentFilter;
        private SortOption _currentSort;
        private bool _isDescendingSort;

        #endregion

        #region Properties

        /// <summary>
        /// The submittal service to retrieve the submittals
        /// </summary>
        [Dependency]
        public ISubmittalService SubmittalService
        {
            get => _submittalService;
            set
            {
                if (Equals(_submittalService, value)) return;
                _submittalService = value;
                RaisePropertyChanged(nameof(SubmittalService));
            }
        }

        /// <summary>
        /// Filled by Unity through the Dependency attribute, like SubmittalService; GetEntities
        /// reads all three stored list settings through it.
        /// </summary>
        [Dependency]
        public IListFilterService FilterService
        {
            get => _filterService;
            set
            {
                if (Equals(_filterService, value)) return;
                _filterService = value;
                RaisePropertyChanged(nameof(FilterService));
            }
        }

        /// <summary>
        /// Set by each GetEntities call; the setter raises PropertyChanged only when the new filter
        /// differs by Equals.
        /// </summary>
        public SubmittalListFilter CurrentFilter
        {
            get => _currentFilter;
            set
            {
                if (Equals(_currentFilter, value)) return;
                _currentFilter = value;
                RaisePropertyChanged(nameof(CurrentFilter));
            }
        }

        public SortOption CurrentSort
        {
            get => _currentSort;
            set
            {
                if (_currentSort == value) return;
                _currentSort = value;
                RaisePropertyChanged(nameof(CurrentSort));
            }
        }

        public bool IsDescendingSort
        {
            get => _isDescendingSort;
            set
            {
                if (_isDescendingSort == value) return;
                _isDescendingSort = value;
                RaisePropertyChanged(nameof(IsDescendingSort));
            }
        }

        #endregion

        #region Constructors

        public SubmittalCarouselPageViewModel(INavigationService navigationService,
            ISubmittalNavigationService teamNavigationService,
            IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel,
            IUnityContainer unityContainer,
            IHostedModuleService hostedModuleService,
            ILogger logger) : base(navigationService,
            teamNavigationService,
            eventAggregator,
            navigationMenuViewModel,
            unityContainer,
            hostedModuleService,
            logger)
        {
            // Defaults are sort by Number, descending, until GetEntities reads the stored values;
            // the fields are set directly, so no change notification is raised here.
            _currentSort = SortOption.Number;
            _isDescendingSort = true;

            // The only command given to the bar runs ExecuteEntityActionCommand; the other
            // arguments are empty strings, nulls and flags.
            SetupTeamNavigationBar(TeamNavigationBar.LeftButtonType.Menu, false, true, true, string.Empty, true, string.Empty, null, new Command(ExecuteEntityActionCommand), string.Empty, null, string.Empty, false);
            CarouselRightButtonText = string.Empty;
            // The right carousel button shows only the edit icon, since its text is empty.
            CarouselRightButtonImageSource = SVGResourcePaths.Edit;
        }

        #endregion

        #region Overrides

        protected override async Task<ISwipeableViewModel> EntityToSwipeableViewModel(Submittal submittal)
        {
            // SingleOrDefault throws InvalidOperationException if more than one hosted module
            // lists the Submittal work item type.
            IHostedModuleItem module = HostedModuleService.GetModuleItems()
                                                   .SingleOrDefault(x => x.WorkItemTypes.Contains(WorkItemEntityType.Submittal));

            var entityProjectItemIdentifier = new ProjectItemIdentifier(submittal);
            // The module's result is cast with as, then given the same identifier and the module's
            // display name.
            var viewmodel = await module.GetWorkItemDetailViewModel(entityProjectItemIdentifier, null, _unityContainer, _navigationService) as ISwipeableViewModel;
            viewmodel._currentItem = entityProjectItemIdentifier;
            viewmodel.ModuleName = ModuleNames.GetModuleName(module.ModuleName, true);
            return viewmodel;
        }

        protected override async Task<List<Submittal>> GetEntities(CancellationToken ct)
        {
            // ConfigureAwait(false) lets the rest of the method resume off the calling context, so
            // the later property setters may raise notifications from a background thread.
            CurrentFilter = await FilterService.GetFilterForList<SubmittalListFilter>(ProjectIdentifier.ProjectId, WorkItemEntityType.Submittal).ConfigureAwait(false);
            // The stored sort value is cast to SortOption before it is stored.
            CurrentSort = (SortOption)await FilterService.GetSortForList(ProjectIdentifier.ProjectId, WorkItemEntityType.Submittal);
            IsDescendingSort = await FilterService.IsDecendingSort(ProjectIdentifier.ProjectId, WorkItemEntityType.Submittal);

            // One paged query carries the filter, sort, direction and SearchTextFilter, so the
            // server list matches what the user last chose and typed.
            var pullParams = new PaginatedPullQueryParams<SubmittalListFilter>
            {
                EntityFilter = CurrentFilter,
                Sort = CurrentSort,
                IsDescendingingSort = IsDescendingSort,
                Search = SearchTextFilter
            };

            // Cancellation comes from Cts.Token, not from the ct parameter.
            var submittals = await SubmittalService.GetFilteredSubmittalsAsync(ProjectIdentifier.ProjectId, Cts.Token, pullParams)
                                .ConfigureAwait(false);

            return submittals;
        }

        /// <summary>
        /// For example, an identifier with an empty ClientId and ItemId 42 matches the entity whose
        /// Id is 42.
        /// </summary>
        protected override Submittal GetSelectedItem(ProjectItemIdentifier currentProjectItemIdentifier)
        {
            // Items are matched by ClientId where the identifier has one, else by server Id, so an
            // item created on the device (Id 0 until it syncs, or given its server Id meanwhile)
            // is found as itself; FirstOrDefault returns null when nothing matches.
            return Entities.FirstOrDefault(x => currentProjectItemIdentifier.ItemClientId != Guid.Empty ? x.ClientId == currentProjectItemIdentifier.ItemClientId : x.Id == currentProjectItemIdentifier.ItemId);
        }
        #endregion
    }
}
