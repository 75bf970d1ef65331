/*
 * Supplies the RFI module's part of the project home: access checks, work-item filtering, detail
 * and create navigation, deep links, and list filters. Each navigation method first assigns the
 * caller's Prism navigation service onto the shared RFI navigation service and then delegates to
 * it, so that assignment must come before every push or reset. SetListFilter turns a selected
 * metric into a saved RfiListFilter through the list filter service, or clears the saved filter
 * when it gets null. Creation is allowed only when the role service grants the create role.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Field.DTOs.Enums;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.RfiModule.Services;
using Field.Mobile.RfiModule.Services.Interfaces;
using Field.Mobile.RfiModule.Views.Controls;
using Field.Mobile.RfiModule.ViewModels;
using Field.Models;
using Field.Models.Enums;
using Prism.Ioc;
using Prism.Navigation;
using Unity;
using Xamarin.Forms;

namespace Field.Mobile.RfiModule
{
    public partial class RfiProjectHomeBuilder : IHostedModuleItem
    {
        /// <summary>
        /// All dependencies are injected once through the constructor; the navigation service is
        /// shared, and its PrismNavigationService property is overwritten by each navigation call.
        /// </summary>
        readonly IRfiNavigationService _rfiNavigationService;
        readonly IRfiRoleService _roleService;
        readonly ICustomResourceStringService _customResourceStringService;
        readonly IListFilterService _listFilterService;
        readonly IProjectService _projectService;

        /// <summary>
        /// Each time the template is applied it creates a fresh RfiDetailView, whatever view model
        /// is passed in.
        /// </summary>
        public DataTemplate DetailDataTemplate(object vm) => new DataTemplate(() => { return new RfiDetailView(); });

        public ModuleName ModuleName => ModuleName.Rfi;

        /// <summary>
        /// A new single-element list is built on every read.
        /// </summary>
        public IEnumerable<WorkItemEntityType> WorkItemTypes => new List<WorkItemEntityType>
        {
            WorkItemEntityType.Rfi
        };

        public RfiProjectHomeBuilder(IRfiNavigationService rfiNavigationService,
                                     IRfiRoleService roleService,
                                     ICustomResourceStringService customResourceStringService,
                                     IListFilterService listFilterService,
                                     IProjectService projectService)
        {
            _rfiNavigationService = rfiNavigationService;
            _roleService = roleService;
            _customResourceStringService = customResourceStringService;
            _listFilterService = listFilterService;
            _projectService = projectService;
        }

        public Task<bool> HasAccess(Project projectRequested)
        {
            // A null project yields false. Otherwise the flag is read from the authorization array
            // at the CanAccessRfis index, so the array must hold an entry at that position.
            return Task.FromResult(projectRequested == null ? false : projectRequested.ActionAuthorizationArray[(int)Field.Models.Enums.ProjectAuthorizationType.CanAccessRfis]);
        }

        public Task<List<WorkItem>> FilterWorkItems(List<WorkItem> allWorkItems, CancellationToken ct)
        {
            // Keeps only RFI work items that are not in the Draft state. A null input list gives a
            // null result, not an empty list.
            return Task.FromResult(allWorkItems?.Where(wi => wi.EntityTypeId == (int)WorkItemEntityType.Rfi && wi.WorkflowItemState != (int)WorkflowState.Draft).ToList());
        }

        public Task<ContentView> GetWorkItemDetailView(ProjectItemIdentifier projectItemIdentifier)
        {
            // The same view type is returned for every identifier, and a new instance is made on
            // each call.
            return Task.FromResult((ContentView)new RfiDetailView());
        }

        public Task<ITeamNavigationViewModel> GetWorkItemDetailViewModel(ProjectItemIdentifier projectItemIdentifier, ICommand changeDetailCommand, IUnityContainer container, INavigationService navigationService)
        {
            // The view model is resolved from the container on each call, with the given
            // navigation service handed to the resolver.
            return Task.FromResult((ITeamNavigationViewModel)container.ResolveViewModel<RfiDetailViewModel>(navigationService));
        }

        public async Task NavigateToWorkItemDetail(ProjectItemIdentifier itemIdentifier,
                                                   INavigationService prismService,
                                                   bool isModal = false)
        {
            // Set before pushing, so that the shared navigation service navigates within the
            // caller's stack.
            _rfiNavigationService.PrismNavigationService = prismService;
            // Desktop and tablet idioms, or an explicit isModal, pass true to PushRfiDetails. Any
            // other idiom without isModal passes false.
            if (Device.Idiom == TargetIdiom.Desktop
                || Device.Idiom == TargetIdiom.Tablet || isModal)
                await _rfiNavigationService.PushRfiDetails(itemIdentifier, true);
            else 
                await _rfiNavigationService.PushRfiDetails(itemIdentifier, false);
        }

        public IEnumerable<IDeepLinkService> GetDeepLinkServices()
        {
            // Each call returns a new one-element array whose deep link service is bound to the
            // shared navigation service.
            return new[]
            {
                new RfiDeepLinkService(_rfiNavigationService),
            };
        }

        public async Task ResetToModuleList(ProjectIdentifier projectIdentifier,
                                            INavigationService prismService,
                                            bool resetToRoot = true)
        {
            _rfiNavigationService.PrismNavigationService = prismService;
            // resetToRoot is passed through unchanged.
            await _rfiNavigationService.ResetToProjectRfiList(projectIdentifier, resetToRoot);
        }

        public async Task SetListFilter(FilterProperties filterProperties, ProjectIdentifier projectIdentifier)
        {
            // A null filter clears the stored RFI list filter for this project and returns without
            // saving anything.
            if (filterProperties == null)
            {
                await _listFilterService.ClearFilterForList(projectIdentifier.ProjectId, WorkItemEntityType.Rfi);
                return;
            }

            // Organizations is fetched asynchronously before the filter object is built. Impact is
            // set only for a by-impact metric whose name parses as an ImpactType: the parse is
            // case-sensitive, and a numeric name such as "2" also parses. A by-state metric, for
            // example, leaves Impact at ImpactType.None.
            var filter = new RfiListFilter
            {
                DueDate = new DateFilter(filterProperties.DueDateState),
                States = GetStateFilters(filterProperties),
                Organizations = await _listFilterService.GetOrganizationFilters(filterProperties, projectIdentifier),
                Impact = filterProperties.FilterType == ProjectMetricType.ByImpact
                         && Enum.TryParse(filterProperties.FilterName, out ImpactType impactType)
                             ? impactType
                             : ImpactType.None,
                AssignedToOrganizationsOnly = true
            };

            // The filter is stored per project id and entity type, so it replaces any earlier RFI
            // filter for that project.
            await _listFilterService.SaveFilterForList(projectIdentifier.ProjectId, WorkItemEntityType.Rfi, filter);
        }

        public async Task<bool> GetCanCreate(ProjectIdentifier projectIdentifier)
        {
            // Only the create role is checked here; the project-level CanAccessRfis flag used by
            // HasAccess plays no part.
            return await _roleService.CheckIfUserHasCreateRfiRoleAsync(projectIdentifier.ProjectId);
        }

        public async Task NavigateToWorkItemCreate(ProjectIdentifier projectIdentifier,
                                                   INavigationService prismService,
                                                   bool removeCurrentPage,
                                                   bool relateFromDrawing = false)
        {
            // Without the create role the method returns quietly and nothing is navigated.
            var canCreate = await GetCanCreate(projectIdentifier);
            if (canCreate)
            {
                _rfiNavigationService.PrismNavigationService = prismService;
                // Id 0 and Guid.Empty are passed because no RFI exists yet, and the form opens in
                // Create mode.
                var itemIdentifier = new ProjectItemIdentifier(0, Guid.Empty, WorkItemEntityType.Rfi, projectIdentifier);
                await _rfiNavigationService.PushCreateEditFormModal(itemIdentifier, CreateEditMode.Create, removeCurrentPage,false, relateFromDrawing);
            }
        }

        /// <summary>
        /// The state of a by-state metric bar, whose label names the state; other metrics filter
        /// on no state.
        /// </summary>
        private List<WorkflowState> GetStateFilters(FilterProperties filterProperties)
        {
            // Spaces are stripped and case is ignored, so a label "o pen" would match a member
            // named Open, if there is one. A null FilterName gives a null string, the parse fails,
            // and the result is an empty list.
            return filterProperties.FilterType == ProjectMetricType.ByState
                   && Enum.TryParse(filterProperties.FilterName?.Replace(" ", string.Empty), true, out WorkflowState state)
                ? new List<WorkflowState> { state }
                : new List<WorkflowState>();
        }

        public void DemoModeUnitySetup(IContainerRegistry containerRegistryr)
        {
        }

        public void DemoModeunityTeardown(IContainerRegistry containerRegistry)
        {
        }
    }
}
