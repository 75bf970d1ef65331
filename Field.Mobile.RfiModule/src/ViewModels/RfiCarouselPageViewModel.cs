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
using Field.Mobile.RfiModule.Services.Interfaces;
using Field.Models;
using Field.Models.PullQueryParams;
using Prism.Events;
using Prism.Navigation;
using Unity;
using Xamarin.Forms;

namespace Field.Mobile.RfiModule.ViewModels
{
    /// <summary>
    /// Pages through the RFIs of the log, in the log's filter, sort and search, one detail page at a
    /// time.
    /// </summary>
    public class RfiCarouselPageViewModel : BaseCarouselPageViewModel<Rfi, IRfiNavigationService>
    {
        private IRfiService _rfiService;
        private IListFilterService _filterService;

        [Dependency]
        public IRfiService RfiService
        {
            get => _rfiService;
            set
            {
                if (Equals(_rfiService, value)) return;
                _rfiService = value;
                RaisePropertyChanged(nameof(RfiService));
            }
        }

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

        public RfiCarouselPageViewModel(INavigationService navigationService,
            IRfiNavigationService teamNavigationService,
            IEventAggregator eventAggregator,
            INavigationMenuViewModel navigationMenuViewModel,
            IUnityContainer unityContainer,
            IHostedModuleService hostedModuleService,
            ILogger logger)
            : base(navigationService, teamNavigationService, eventAggregator, navigationMenuViewModel, unityContainer, hostedModuleService, logger)
        {
            // The navigation bar's right action runs the edit command of the RFI shown.
            SetupTeamNavigationBar(TeamNavigationBar.LeftButtonType.Back, false, true, true, string.Empty, true, string.Empty, null, new Command(ExecuteEntityActionCommand), string.Empty, null, string.Empty, false);
            CarouselRightButtonText = string.Empty;
            CarouselRightButtonImageSource = SVGResourcePaths.Edit;
        }

        protected override async Task<ISwipeableViewModel> EntityToSwipeableViewModel(Rfi rfi)
        {
            IHostedModuleItem module = HostedModuleService.GetModuleItems().SingleOrDefault(x => x.WorkItemTypes.Contains(WorkItemEntityType.Rfi));

            var entityProjectItemIdentifier = new ProjectItemIdentifier(rfi);
            var viewmodel = await module.GetWorkItemDetailViewModel(entityProjectItemIdentifier, null, _unityContainer, _navigationService) as ISwipeableViewModel;
            viewmodel._currentItem = entityProjectItemIdentifier;
            viewmodel.ModuleName = ModuleNames.GetModuleName(module.ModuleName, true);
            return viewmodel;
        }

        protected override async Task<List<Rfi>> GetEntities(CancellationToken ct)
        {
            // The saved filter, sort and direction are read on every load, with the log's search
            // text, so the carousel shows the same RFIs in the same order as the log.
            var pullParams = new PaginatedPullQueryParams<RfiListFilter>
            {
                EntityFilter = await FilterService.GetFilterForList<RfiListFilter>(ProjectIdentifier.ProjectId, WorkItemEntityType.Rfi).ConfigureAwait(false),
                Sort = (SortOption)await FilterService.GetSortForList(ProjectIdentifier.ProjectId, WorkItemEntityType.Rfi),
                IsDescendingingSort = await FilterService.IsDecendingSort(ProjectIdentifier.ProjectId, WorkItemEntityType.Rfi),
                Search = SearchTextFilter,
                // The repository orders only a query with a Top; every RFI of the log is asked for.
                Top = int.MaxValue
            };

            var rfis = await RfiService.GetRfiLogAsync(ProjectIdentifier.ProjectId, pullParams.Sort, pullParams.IsDescendingingSort, Cts.Token, pullParams).ConfigureAwait(false);
            return rfis.PagedEntities;
        }

        protected override Rfi GetSelectedItem(ProjectItemIdentifier currentProjectItemIdentifier)
        {
            // Every RFI created offline has Id 0 until it syncs, so an RFI is found by its client id
            // where the identifier has one, else by its server Id.
            return Entities.FirstOrDefault(x => currentProjectItemIdentifier.ItemClientId != Guid.Empty ? x.ClientId == currentProjectItemIdentifier.ItemClientId : x.Id == currentProjectItemIdentifier.ItemId);
        }
    }
}
