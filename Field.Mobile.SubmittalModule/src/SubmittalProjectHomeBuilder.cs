/*
 * Adapts submittals to the project home host. It decides access from a project flag, trims the
 * host's work items to non-draft submittals with display states attached, supplies the detail view
 * and view model, and routes creation, detail and list navigation. Each navigation method first
 * hands the caller's Prism navigation service to the shared submittal navigation service, so that
 * property must be set before any push or reset. SetListFilter turns a metric selection into a
 * saved submittal list filter, or clears the saved filter when no selection is given.
 */
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Field.DTOs.Enums;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.SubmittalModule.Services;
using Field.Mobile.SubmittalModule.Services.Interfaces;
using Field.Mobile.SubmittalModule.ViewModels;
using Field.Mobile.SubmittalModule.Views.Controls;
using Field.Models;
using Prism.Ioc;
using Unity;
using Xamarin.Forms;

namespace Field.Mobile.SubmittalModule
{
    public partial class SubmittalProjectHomeBuilder : IHostedModuleItem
    {
        private readonly ISubmittalNavigationService _submittalNavigationService;
        private readonly ISubmittalService _submittalService;
        private readonly ICustomResourceStringService _customResourceStringService;
        private readonly ISubmittalCustomResourceService _submittalCustomResourceService;
        private readonly IListFilterService _listFilterService;
        private readonly IProjectService _projectService;
        private readonly ISubmittalRoleService _roleService;

        public Field.Mobile.Common.Enums.ModuleName ModuleName => Common.Enums.ModuleName.Submittal;

        /// <summary>
        /// A new single-entry list is built on each read, so callers can't change a shared
        /// instance.
        /// </summary>
        public IEnumerable<WorkItemEntityType> WorkItemTypes => new List<WorkItemEntityType>() { WorkItemEntityType.Submittal };

        /// <summary>
        /// The view model argument is ignored, and the template creates a new detail view each time
        /// it is applied.
        /// </summary>
        public Xamarin.Forms.DataTemplate DetailDataTemplate(object vm) => new Xamarin.Forms.DataTemplate(() => new SubmittalDetailView());

        public SubmittalProjectHomeBuilder(ISubmittalNavigationService submittalNavigationService,
            ISubmittalService submittalService, ICustomResourceStringService customResourceStringService,
            IListFilterService listFilterService, IProjectService projectService,
            ISubmittalCustomResourceService submittalCustomResourceService, ISubmittalRoleService submittalRoleService)
        {
            _submittalNavigationService = submittalNavigationService;
            _submittalService = submittalService;
            _customResourceStringService = customResourceStringService;
            _listFilterService = listFilterService;
            _projectService = projectService;
            _submittalCustomResourceService = submittalCustomResourceService;
            _roleService = submittalRoleService;
        }

        public Task<bool> HasAccess(Project projectRequested)
        {
            // A null project gives false without throwing; otherwise the answer is the project's
            // authorization flag indexed by the CanAccessSubmittals enum value, with no
            // asynchronous work.
            return Task.FromResult(projectRequested != null && projectRequested.ActionAuthorizationArray[(int)Field.Models.Enums.ProjectAuthorizationType.CanAccessSubmittals]);
        }

        public async Task<List<WorkItem>> FilterWorkItems(List<WorkItem> allWorkItems, System.Threading.CancellationToken ct)
        {
            // Only submittal work items that are not in the Draft state are kept; a null input
            // list yields an empty result instead of an exception.
            var submittals = allWorkItems?.Where(wi => wi.EntityTypeId == (int)WorkItemEntityType.Submittal && wi.WorkflowItemState != (int)SubmittalState.Draft).ToList() ?? new List<WorkItem>();
            // Caches custom state strings per enterprise id for this call only, so three
            // submittals from enterprise 5 and one from enterprise 7 cause two fetches, not four.
            var submittalStates = new Dictionary<int, List<CustomResourceString>>();
            foreach (var submittal in submittals)
            {
                if (!submittalStates.ContainsKey(submittal.EnterpriseId))
                {
                    // The "state" resource type is requested once per enterprise, and the result
                    // is stored before the lookup below so the dictionary indexer can't miss.
                    var customResources = await _submittalCustomResourceService.GetCustomResourcesByResourceTypeAsync(submittal.EnterpriseId, "state", ct);
                    submittalStates.Add(submittal.EnterpriseId, customResources);
                }
                // Converts the numeric workflow state to SubmittalState and maps it to the
                // enterprise's custom display text.
                var state = _submittalCustomResourceService.GetStateDisplayString((SubmittalState)submittal.WorkflowItemState, submittalStates[submittal.EnterpriseId]);

                // The display state rides on each returned item as a WorkItemCustomState property
                // keyed to the submittal's Id.
                submittal.WorkItemProperties.Add(new WorkItemProperty()
                {
                    Name = "WorkItemCustomState",
                    Value = state,
                    WorkItemId = submittal.Id
                });
            }

            return submittals;
        }

        public Task<ContentView> GetWorkItemDetailView(ProjectItemIdentifier itemIdentifier)
        {
            // The identifier is not used; every call returns a fresh detail view.
            return Task.FromResult<ContentView>(new SubmittalDetailView());
        }

        public Task<ITeamNavigationViewModel> GetWorkItemDetailViewModel(ProjectItemIdentifier itemIdentifier, ICommand changeDetailCommand, IUnityContainer container, INavigationService navigationService)
        {
            // The view model is resolved from the given container with the caller's navigation
            // service; the identifier and change-detail command play no part.
            return Task.FromResult<ITeamNavigationViewModel>(container.ResolveViewModel<Field.Mobile.SubmittalModule.ViewModels.SubmittalDetailViewModel>(navigationService));
        }

        public async Task NavigateToWorkItemDetail(ProjectItemIdentifier itemIdentifier, INavigationService prismService, bool isModal = false)
        {
            // Tablets and desktops always get a full modal; on a phone it is full modal only when
            // isModal is true, so a phone call with isModal false gives false.
            bool isFullModal = Device.Idiom == TargetIdiom.Tablet || Device.Idiom == TargetIdiom.Desktop || isModal;
            // Must precede the push, or the details page would be pushed on whatever navigation
            // stack was assigned earlier.
            _submittalNavigationService.PrismNavigationService = prismService;
            await _submittalNavigationService.PushSubmittalDetails(itemIdentifier, isFullModal);
        }

        public IEnumerable<IDeepLinkService> GetDeepLinkServices()
        {
            // Returns one deep link service that shares this builder's submittal navigation
            // service.
            return new SubmittalDeepLinkService[] { new SubmittalDeepLinkService(_submittalNavigationService) };
        }

        public async Task ResetToModuleList(ProjectIdentifier projectIdentifier, INavigationService prismService, bool resetToRoot = true)
        {
            _submittalNavigationService.PrismNavigationService = prismService;
            await _submittalNavigationService.ResetToProjectSubmittalList(projectIdentifier, resetToRoot);
        }

        public async Task SetListFilter(FilterProperties filterProperties, ProjectIdentifier projectIdentifier)
        {
            // A null selection removes the stored filter for this project's submittal list and
            // builds nothing.
            if (filterProperties == null)
            {
                await _listFilterService.ClearFilterForList(projectIdentifier.ProjectId, WorkItemEntityType.Submittal, default(System.Threading.CancellationToken));
                return;
            }

            var filter = new SubmittalListFilter();
            // The due-date part comes straight from the selected due-date state, while states and
            // organizations are derived below.
            filter.DueDate = new DateFilter(filterProperties.DueDateState);
            filter.States = GetStateFilters(filterProperties);
            filter.Organizations = await _listFilterService.GetOrganizationFilters(filterProperties, projectIdentifier, default(System.Threading.CancellationToken));
            // Limits the organization filter to items assigned to those organizations.
            filter.AssignedToOrganizationsOnly = true;

            // The filter is stored under the project id and the submittal entity type, the same
            // key the clear call above uses.
            await _listFilterService.SaveFilterForList(projectIdentifier.ProjectId, WorkItemEntityType.Submittal, filter, default(System.Threading.CancellationToken));
        }

        public async Task<bool> GetCanCreate(ProjectIdentifier projectIdentifier)
        {
            return await _roleService.CheckIfUserCanCreateSubmittals(projectIdentifier.ProjectId);
        }

        public async Task NavigateToWorkItemCreate(ProjectIdentifier projectIdentifier, INavigationService prismService, bool removeCurrentPage, bool relateFromDrawing)
        {
            // Without create permission the method returns quietly and no page is shown.
            bool canCreate = await GetCanCreate(projectIdentifier);
            if (canCreate)
            {
                _submittalNavigationService.PrismNavigationService = prismService;
                // Built with id 0 and Guid.Empty, so the identifier names only the project and
                // entity type.
                var itemIdentifier = new ProjectItemIdentifier(0, Guid.Empty, WorkItemEntityType.Submittal, projectIdentifier);
                await _submittalNavigationService.PushCreateEditFormModal(itemIdentifier, CreateEditMode.Create, removeCurrentPage, relateFromDrawing: relateFromDrawing);
            }
        }

        /// <summary>
        /// The state of a by-state metric bar, whose label names the state; other metrics filter
        /// on no state.
        /// </summary>
        private List<SubmittalState> GetStateFilters(FilterProperties filterProperties)
        {
            // A label such as "Under Review" loses its spaces to become "UnderReview" and is
            // matched case-insensitively to a SubmittalState name; a non-by-state metric, a null
            // name or no match yields an empty list.
            return filterProperties.FilterType == Field.Models.Enums.ProjectMetricType.ByState
                   && Enum.TryParse(filterProperties.FilterName?.Replace(" ", string.Empty), true, out SubmittalState state)
                ? new List<SubmittalState> { state }
                : new List<SubmittalState>();
        }

        /// <summary>
        /// Demo mode registers nothing for this module, and the teardown below is empty too.
        /// </summary>
        public void DemoModeUnitySetup(IContainerRegistry containerRegistry)
        {

        }

        public void DemoModeunityTeardown(IContainerRegistry containerRegistry)
        {
        }
    }
}
