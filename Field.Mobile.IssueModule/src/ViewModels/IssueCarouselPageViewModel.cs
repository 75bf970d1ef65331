/*
 * Supplies the issues shown in a carousel of issue detail pages for one project. GetEntities reads
 * the stored filter, sort field and sort direction for the project from the filter service. It
 * publishes them on the bindable properties, then passes them with the current search text to the
 * issue service. EntityToSwipeableViewModel turns each issue into a detail view model from the
 * hosted module that handles issues. GetSelectedItem finds the loaded issue that matches an
 * identifier. Both services arrive by Unity property injection, so they are set only after the
 * constructor has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using Field.DTOs.Enums;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.Common.ViewModels.Interfaces;
using Field.Mobile.Common.Views.Controls;
using Field.Mobile.IssueModule.Services.Interfaces;
using Field.Models;
using Field.Models.PullQueryParams;
using Prism.Events;
using Prism.Navigation;
using Unity;
using Xamarin.Forms;

using PullQueryParams = Field.Models.PullQueryParams;

namespace Field.Mobile.IssueModule.ViewModels
{
    public class IssueCarouselPageViewModel : BaseCarouselPageViewModel<Issue, IIssueNavigationService>
    {
        private IIssueService _issueService;
        private IListFilterService _filtersService;
        /// <summary>
        /// Hold the list options last read in GetEntities. The constructor seeds the sort as
        /// Modified and descending.
        /// </summary>
        private IssueListFilter _filter;
        private PullQueryParams.SortOption _sort;
        private bool _isDescendingSort;

        /// <summary>
        /// Unity fills [Dependency] properties after construction, so this is null inside the
        /// constructor.
        /// </summary>
        [Dependency]
        public IIssueService IssueService
        {
            get => _issueService;
            set
            {
                // Equal assignments return early, so reloading an unchanged option in GetEntities
                // raises no PropertyChanged.
                if(Equals(_issueService, value)) { return; }

                _issueService = value;

                RaisePropertyChanged(nameof(IssueService));
            }
        }

        [Dependency]
        public IListFilterService FilterService
        {
            get => _filtersService;
            set
            {
                if(Equals(_filtersService, value)) { return; }

                _filtersService = value;

                RaisePropertyChanged(nameof(FilterService));
            }
        }

        public IssueListFilter CurrentFilter
        {
            get => _filter;
            set
            {
                if(Equals(_filter, value)) { return; }

                _filter = value;

                RaisePropertyChanged(nameof(CurrentFilter));
            }
        }

        public PullQueryParams.SortOption CurrentSort
        {
            get => _sort;
            set
            {
                if(_sort == value) { return; }

                _sort = value;

                RaisePropertyChanged(nameof(CurrentSort));
            }
        }

        public bool IsDescendingSort
        {
            get => _isDescendingSort;
            set
            {
                if(_isDescendingSort == value) { return; }

                _isDescendingSort = value;

                RaisePropertyChanged(nameof(IsDescendingSort));
            }
        }

        public IssueCarouselPageViewModel(INavigationService navigationService,
            IIssueNavigationService teamNavigationService,
            IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel,
            IUnityContainer unityContainer,
            IHostedModuleService hostedModuleService,
            ILogger logger) 
            : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, unityContainer, hostedModuleService, logger)
        {
            // These defaults stand only until GetEntities replaces them with the sort stored for
            // the project.
            _sort = PullQueryParams.SortOption.Modified;
            _isDescendingSort = true;

            // The left button is Back, and the command passed here runs
            // ExecuteEntityActionCommand.
            SetupTeamNavigationBar(TeamNavigationBar.LeftButtonType.Back,
                false,
                true,
                true,
                string.Empty,
                true,
                string.Empty,
                null,
                new Command(ExecuteEntityActionCommand),
                string.Empty,
                null,
                string.Empty, false);

            CarouselRightButtonText = string.Empty;

            // The right carousel button shows the edit icon with no text.
            CarouselRightButtonImageSource = SVGResourcePaths.Edit;
        }

        protected override async Task<ISwipeableViewModel> EntityToSwipeableViewModel(Issue issue)
        {
            // Exactly one hosted module is expected to list Issue among its work item types.
            // SingleOrDefault throws InvalidOperationException if two or more do.
            IHostedModuleItem module = HostedModuleService.GetModuleItems().SingleOrDefault(x => x.WorkItemTypes.Contains(WorkItemEntityType.Issue));

            ProjectItemIdentifier entityProjectItemIdentifier = new ProjectItemIdentifier(issue);

            // The detail view model comes from that module and receives the issue's identifier,
            // the container and the navigation service.
            ITeamNavigationViewModel viewmodel = await module.GetWorkItemDetailViewModel(entityProjectItemIdentifier, null, _unityContainer, _navigationService);

            ISwipeableViewModel swipeableViewModel = viewmodel as ISwipeableViewModel;

            // Records which issue this page shows, using the same identifier passed to the module
            // above.
            swipeableViewModel._currentItem = entityProjectItemIdentifier;

            // The display name is derived from the module's own name, not taken from this view
            // model.
            swipeableViewModel.ModuleName = ModuleNames.GetModuleName(module.ModuleName, true);

            return swipeableViewModel;
        }

        protected override async Task<List<Issue>> GetEntities(CancellationToken ct)
        {
            // The filter, sort and direction are read one after another for the project and the
            // Issue type. Each one is assigned through its property setter, so bindings see the
            // stored values.
            CurrentFilter = await FilterService.GetFilterForList<IssueListFilter>(ProjectIdentifier.ProjectId, WorkItemEntityType.Issue).ConfigureAwait(false);
            CurrentSort = (PullQueryParams.SortOption)await FilterService.GetSortForList(ProjectIdentifier.ProjectId, WorkItemEntityType.Issue);
            IsDescendingSort = await FilterService.IsDecendingSort(ProjectIdentifier.ProjectId, WorkItemEntityType.Issue);

            // The query carries all three list options plus SearchTextFilter. No paging fields are
            // set here.
            PaginatedPullQueryParams<IssueListFilter> pullParams = new PaginatedPullQueryParams<IssueListFilter>
            {
                EntityFilter = CurrentFilter,
                Sort = CurrentSort,
                IsDescendingingSort = IsDescendingSort,
                Search = SearchTextFilter
            };

            List<Issue> issues = await IssueService.GetFilteredIssuesForProjectAsync(ProjectIdentifier.ProjectId, Cts.Token, pullParams).ConfigureAwait(false);

            return issues;
        }

        protected override Issue GetSelectedItem(ProjectItemIdentifier currentProjectItemIdentifier)
        {
            // Matches on ClientId where the identifier has one, else on the server Id. Every issue
            // created offline and not yet synced has Id 0, so only its ClientId tells it apart.
            return Entities.FirstOrDefault(x => currentProjectItemIdentifier.ItemClientId != Guid.Empty
                                                ? x.ClientId == currentProjectItemIdentifier.ItemClientId
                                                : x.Id == currentProjectItemIdentifier.ItemId);
        }
    }
}
