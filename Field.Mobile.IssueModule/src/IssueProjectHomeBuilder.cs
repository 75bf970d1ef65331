/*
 * Plugs the issue module into a project's home screen. HasAccess gates the module on an enterprise
 * feature flag and a project permission. FilterWorkItems keeps only the work items that are
 * issues. The navigation methods hand the caller's Prism navigation service to the shared issue
 * navigation service before each push or reset, so that call must come first. SetListFilter turns
 * a metric bar the user tapped into a saved issue list filter, or clears the saved filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Field.DTOs.Enums;
using Field.Mobile.Common;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.IssueModule.Services;
using Field.Mobile.IssueModule.Services.Interfaces;
using Field.Mobile.IssueModule.ViewModels;
using Field.Mobile.IssueModule.Views;
using Field.Mobile.IssueModule.Views.Controls;
using Field.Models;
using Field.Models.Enums;
using Prism.Events;
using Prism.Ioc;
using Prism.Navigation;
using Prism.Unity;
using Unity;
using Xamarin.Forms;

namespace Field.Mobile.IssueModule
{
    public partial class IssueProjectHomeBuilder : IHostedModuleItem
    {
        /// <summary>
        /// Each navigation method overwrites this service's PrismNavigationService before using it,
        /// so it always navigates with the stack of the most recent caller.
        /// </summary>
        private readonly IIssueNavigationService _issueNavigationService;
        private readonly IFeatureService _featureService;
        private readonly IIssueRoleService _roleService;
        private readonly ICustomResourceStringService _customResourceStringService;
        private readonly IListFilterService _listFilterService;
        private readonly IProjectService _projectService;

        public DataTemplate DetailDataTemplate(object vm) => new DataTemplate(() => new IssueDetailView());

        public ModuleName ModuleName => ModuleName.Issue;

        public IEnumerable<WorkItemEntityType> WorkItemTypes => new List<WorkItemEntityType> { WorkItemEntityType.Issue };

        public IssueProjectHomeBuilder (IIssueNavigationService issueNavigationService, IFeatureService featureService, IIssueRoleService roleService, ICustomResourceStringService customResourceStringService, IListFilterService listFilterService, IProjectService projectService)
        {
            _issueNavigationService = issueNavigationService;
            _featureService = featureService;
            _roleService = roleService;
            _customResourceStringService = customResourceStringService;
            _listFilterService = listFilterService;
            _projectService = projectService;
        }

        /// <summary>
        /// Both checks must pass. A null project returns false before the feature service is ever
        /// called.
        /// </summary>
        public async Task<bool> HasAccess(Project projectRequested)
        {
            if(projectRequested == null) return false;

            bool featureEnabled = await _featureService.IsFeatureEnabled(projectRequested.EnterpriseId, "IssuesEnabled");
            // The permission is read by using the enum value as an index into the project's
            // authorization array.
            bool projectHasAccess = projectRequested.ActionAuthorizationArray[(int)Field.Models.Enums.ProjectAuthorizationType.CanAccessIssues];
            return featureEnabled && projectHasAccess;
        }

        /// <summary>
        /// The filter runs synchronously and is only wrapped in a completed task. A null input list
        /// gives a null result rather than an empty one.
        /// </summary>
        public Task<List<WorkItem>> FilterWorkItems(List<WorkItem> allWorkItems, CancellationToken ct)
        {
            // Items with a WorkflowItemState of 0 are dropped even when they are issues.
            return Task.FromResult(allWorkItems?.Where(wi => wi.EntityTypeId == (int)WorkItemEntityType.Issue && wi.WorkflowItemState != 0).ToList());
        }

        /// <summary>
        /// A new view is created for each call; the item identifier does not affect which view is
        /// returned.
        /// </summary>
        public Task<ContentView> GetWorkItemDetailView(ProjectItemIdentifier itemIdentifier)
        {
            return Task.FromResult((ContentView)new IssueDetailView());
        }

        /// <summary>
        /// The view model is resolved from the supplied container with the caller's navigation
        /// service. The identifier and changeDetailCommand play no part in the result.
        /// </summary>
        public Task<ITeamNavigationViewModel> GetWorkItemDetailViewModel(ProjectItemIdentifier itemIdentifier, ICommand changeDetailCommand, IUnityContainer container, INavigationService navigationService)
        {
            ITeamNavigationViewModel viewModel = container.ResolveViewModel<IssueDetailViewModel>(navigationService);
            return Task.FromResult(viewModel);
        }

        public async Task NavigateToWorkItemDetail(ProjectItemIdentifier itemIdentifier, INavigationService prismService, bool isModal = false)
        {
            // Tablets and desktops always get a full modal. On phones it is full modal only when
            // the caller passes isModal, for example true on a tablet, or false on a phone with
            // isModal false.
            bool isFullModal = Device.Idiom == TargetIdiom.Tablet || Device.Idiom == TargetIdiom.Desktop || isModal;
            _issueNavigationService.PrismNavigationService = prismService;
            await _issueNavigationService.PushIssueDetails(itemIdentifier, isFullModal);
        }

        public IEnumerable<IDeepLinkService> GetDeepLinkServices()
        {
            return new IDeepLinkService[] { new IssueDeepLinkService(_issueNavigationService) };
        }

        /// <summary>
        /// By default the reset goes to the root of the issues list; pass resetToRoot false to keep
        /// the pages above it.
        /// </summary>
        public async Task ResetToModuleList(ProjectIdentifier projectIdentifier, INavigationService prismService, bool resetToRoot = true)
        {
            _issueNavigationService.PrismNavigationService = prismService;
            await _issueNavigationService.ResetToProjectIssuesList(projectIdentifier, resetToRoot);
        }

        public async Task SetListFilter(FilterProperties filterProperties, ProjectIdentifier projectIdentifier)
        {
            // A null filter means no metric was chosen, so any saved issue filter for this project
            // is removed instead of being replaced.
            if (filterProperties == null) 
                await _listFilterService.ClearFilterForList(projectIdentifier.ProjectId, Field.DTOs.Enums.WorkItemEntityType.Issue);
            else
            {
                // The filter always limits results to assigned organizations. Impact is set only
                // for a by-impact metric whose label parses exactly as an ImpactType, with case
                // counting; otherwise it is ImpactType.None.
                var filter = new IssueListFilter
                {
                    DueDate = new DateFilter(filterProperties.DueDateState),
                    States = GetStateFilters(filterProperties),
                    Organizations = await _listFilterService.GetOrganizationFilters(filterProperties, projectIdentifier),
                    Impact = filterProperties.FilterType == ProjectMetricType.ByImpact && System.Enum.TryParse(filterProperties.FilterName, out ImpactType impact)
                          ? impact : ImpactType.None,
                    AssignedToOrganizationsOnly = true
                };
                // The new filter replaces the one saved for this project's issue list, which the
                // list then applies when it loads.
                await _listFilterService.SaveFilterForList(projectIdentifier.ProjectId, Field.DTOs.Enums.WorkItemEntityType.Issue, filter);
            }
        }

        /// <summary>
        /// The state of a by-state metric bar, whose label names the state; other metrics filter
        /// on no state.
        /// </summary>
        private List<IssueState> GetStateFilters(FilterProperties filterProperties)
        {
            // Spaces are removed and case is ignored before parsing, so a label "Ready For Review"
            // would be tried as "readyforreview". A label that does not parse gives an empty list,
            // not an error.
            return filterProperties.FilterType == ProjectMetricType.ByState
                   && Enum.TryParse(filterProperties.FilterName?.Replace(" ", string.Empty), true, out IssueState state)
                ? new List<IssueState> { state }
                : new List<IssueState>();
        }

        /// <summary>
        /// Create permission is checked per project through the issue role service on each call, so
        /// the result is not cached here.
        /// </summary>
        public async Task<bool> GetCanCreate(ProjectIdentifier projectIdentifier)
        {
            var hasAccess = await _roleService.CheckIfUserHasCreateIssueRoleAsync(projectIdentifier.ProjectId);
            return hasAccess;
        }

        /// <summary>
        /// Without the create role this returns without navigating and without any message to the
        /// user.
        /// </summary>
        public async Task NavigateToWorkItemCreate(ProjectIdentifier projectIdentifier, INavigationService prismService, bool removeCurrentPage, bool relateFromDrawing)
        {
            var canCreate = await GetCanCreate(projectIdentifier);
            if (canCreate)
            {
                _issueNavigationService.PrismNavigationService = prismService;
                // A new issue is identified by Id 0 and an empty client Guid within the given
                // project, which tells the create/edit page it has no existing record to load.
                ProjectItemIdentifier itemIdentifier = new ProjectItemIdentifier(0, Guid.Empty, WorkItemEntityType.Issue, projectIdentifier);
                await _issueNavigationService.PushCreateEdit(itemIdentifier, CreateEditMode.Create, removeCurrentPage, relateFromDrawing: relateFromDrawing);
            }
        }

        public void DemoModeUnitySetup(IContainerRegistry containerRegistry) { }
        public void DemoModeunityTeardown(IContainerRegistry containerRegistry) { }
    }
}
