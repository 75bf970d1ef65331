/*
 * Plugs PCO work items into the hosted project home. It narrows the shared work-item list to PCO
 * entries, supplies the PCO detail view, its view model and a deep-link service, and decides
 * access from a feature flag plus project authorizations. Each navigation request goes to the
 * change-management navigation service, which is first handed the caller's Prism navigation
 * service. Creation is always refused, so the create path never navigates.
 */
using Field.DTOs.Enums;
using Field.Mobile.ChangeMgmtModule.Services;
using Field.Mobile.ChangeMgmtModule.Services.Interfaces;
using Field.Mobile.ChangeMgmtModule.ViewModels;
using Field.Mobile.ChangeMgmtModule.Views.Controls;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Models;
using Prism.Ioc;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Unity;
using Xamarin.Forms;

namespace Field.Mobile.ChangeMgmtModule
{
    public class PCOProjectHomeBuilder : IHostedModuleItem
    {
        private readonly IChangeMgmtNavigationService _changeMgmtNavigationService;
        private readonly IFeatureService _featureService;
        public ModuleName ModuleName => ModuleName.ChangeMgmt;

        /// <summary>
        /// A new single-entry list is built on each read, and PCO is the only work-item type this
        /// builder claims.
        /// </summary>
        public IEnumerable<WorkItemEntityType> WorkItemTypes => new List<WorkItemEntityType>() { WorkItemEntityType.PCO };

        public PCOProjectHomeBuilder(IChangeMgmtNavigationService changeMgmtNavigationService,
            IFeatureService featureService)
        {
            _changeMgmtNavigationService = changeMgmtNavigationService;
            _featureService = featureService;
        }

        /// <summary>
        /// The factory creates a new PCODetail view each time the template is instantiated.
        /// </summary>
        public DataTemplate DetailDataTemplate(object vm) => new DataTemplate(() => new PCODetail());

        public Task<List<WorkItem>> FilterWorkItems(List<WorkItem> allWorkItems, CancellationToken ct)
        {
            // Keeps only items whose EntityTypeId equals the PCO enum value. Because of the
            // null-conditional, a null list gives a completed task whose result is null instead of
            // an exception, and an empty list gives an empty list.
            return Task.FromResult(allWorkItems?.Where(wi => wi.EntityTypeId == (int)WorkItemEntityType.PCO).ToList());
        }

        /// <summary>
        /// Returned as a completed task without any lookup, whatever project is passed.
        /// </summary>
        public Task<bool> GetCanCreate(ProjectIdentifier projectIdentifier) => Task.FromResult(false);

        public IEnumerable<IDeepLinkService> GetDeepLinkServices()
        {
            // Returns a one-element array, so PCO deep links are handled by a single new service
            // instance on each call.
            return new PCODeepLinkService[] { new PCODeepLinkService() };
        }

        public Task<ContentView> GetWorkItemDetailView(ProjectItemIdentifier itemIdentifier) =>
            Task.FromResult((ContentView)new PCODetail());

        public Task<ITeamNavigationViewModel> GetWorkItemDetailViewModel(ProjectItemIdentifier itemIdentifier, ICommand changeDetailCommand,
            IUnityContainer container, INavigationService navigationService)
        {
            // The PCODetailViewModel is resolved from the given Unity container together with the
            // caller's navigation service, then cast to ITeamNavigationViewModel.
            return Task.FromResult((ITeamNavigationViewModel)container.ResolveViewModel<PCODetailViewModel>(navigationService));
        }

        public async Task<bool> HasAccess(Project projectRequested)
        {
            // A null project is denied before any feature lookup is made.
            if (projectRequested == null) return false;
            // The feature flag is queried for the project's enterprise, not for the project
            // itself.
            var featureEnabled = await _featureService.IsFeatureEnabled(projectRequested.EnterpriseId, "ChangePCOReadOnlyEnabled");

            // Either authorization grants access. The standalone-financials entry is read only
            // after checking that the array is long enough, so a shorter array treats it as false.
            var projectHasAccess = projectRequested.ActionAuthorizationArray[(int)Field.Models.Enums.ProjectAuthorizationType.CanAccessChangeCenter]
                || (projectRequested.ActionAuthorizationArray.Count > (int)Field.Models.Enums.ProjectAuthorizationType.CanAccessProjectFinancialsStandalone && projectRequested.ActionAuthorizationArray[(int)Field.Models.Enums.ProjectAuthorizationType.CanAccessProjectFinancialsStandalone]);
            // Both conditions must hold; for example, an enabled flag with neither authorization
            // set still returns false.
            return featureEnabled && projectHasAccess;
        }

        public async Task NavigateToWorkItemDetail(ProjectItemIdentifier itemIdentifier, INavigationService prismService, bool isModal = false)
        {
            // The navigation service holds whichever Prism service it was last given, so it is
            // replaced before each push to navigate from the caller's stack.
            _changeMgmtNavigationService.PrismNavigationService = prismService;
            await _changeMgmtNavigationService.PushPCODetailPage(itemIdentifier);
        }

        /// <summary>
        /// As in the other modules, only opens the create page when GetCanCreate allows it, which
        /// it never does here.
        /// </summary>
        public async Task NavigateToWorkItemCreate(ProjectIdentifier projectIdentifier, INavigationService prismService, bool removeCurrentPage, bool relateFromDrawing)
        {
            if (await GetCanCreate(projectIdentifier))
            {
                _changeMgmtNavigationService.PrismNavigationService = prismService;
                await _changeMgmtNavigationService.PushPCOCreate(projectIdentifier);
            }
        }

        public async Task ResetToModuleList(ProjectIdentifier projectIdentifier, INavigationService prismService, bool resetToRoot = true)
        {
            // Uses the same hand-off as the detail path, and resetToRoot is passed through
            // unchanged.
            _changeMgmtNavigationService.PrismNavigationService = prismService;
            await _changeMgmtNavigationService.ResetToProjectChangMgmtList(projectIdentifier, resetToRoot);
        }

        public async Task SetListFilter(FilterProperties filterProperties, ProjectIdentifier projectIdentifier)
        {

        }

        public void DemoModeUnitySetup(IContainerRegistry containerRegistry)
        {
        }

        public void DemoModeunityTeardown(IContainerRegistry containerRegistry)
        {
        }
    }
}
