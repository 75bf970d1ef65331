/*
 * Plugs project forms into a host that works with module items. It narrows a shared work item list
 * to form entries, grants access from an enterprise feature flag plus a per-project permission,
 * and supplies the form detail view, its view model and deep-link handling. Navigation goes
 * through the form navigation service. That service is handed the caller's Prism navigation
 * service before each push or reset, so every navigating call relies on that assignment coming
 * first.
 */
using Field.DTOs.Enums;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.FormModule.Services;
using Field.Mobile.FormModule.Services.Interfaces;
using Field.Mobile.FormModule.ViewModels;
using Field.Mobile.FormModule.Views.Controls;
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

namespace Field.Mobile.FormModule
{
    public class FormProjectHomeBuilder : IHostedModuleItem
    {
        private readonly IFormNavigationService _formNavigationService;
        private readonly IProjectService _projectService;
        private readonly IFeatureService _featureService;
        private readonly IDialogService _dialogService;

        public ModuleName ModuleName => ModuleName.Forms;

        /// <summary>
        /// The vm argument is ignored. Each time the template is materialized it builds a new
        /// FormDetailView, the same view type that GetWorkItemDetailView returns.
        /// </summary>
        public DataTemplate DetailDataTemplate(object vm) => new DataTemplate(() => new FormDetailView());

        public FormProjectHomeBuilder(IFormNavigationService formNavigationService,
            IProjectService projectService,
            IFeatureService featureService,
            IDialogService dialogService)
        {
            _formNavigationService = formNavigationService;
            _projectService = projectService;
            _featureService = featureService;
            _dialogService = dialogService;
        }

        /// <summary>
        /// Exactly one type is declared, and FilterWorkItems uses only its first element, so adding
        /// types here would not widen that filter.
        /// </summary>
        IEnumerable<WorkItemEntityType> IHostedModuleItem.WorkItemTypes =>
            new List<WorkItemEntityType> { WorkItemEntityType.ProjectForm };

        public Task<List<WorkItem>> FilterWorkItems(List<WorkItem> allWorkItems, CancellationToken ct)
        {
            // Keeps items whose EntityTypeId equals the integer value of ProjectForm. A null input
            // list yields a completed task whose result is null rather than an empty list.
            return Task.FromResult(allWorkItems?.Where(wi => wi.EntityTypeId == (int)((IHostedModuleItem)this).WorkItemTypes.First()).ToList());
        }

        public Task<bool> GetCanCreate(ProjectIdentifier projectIdentifier)
        {
            // This builder never offers form creation, whatever project is passed.
            return Task.FromResult(false);
        }

        public IEnumerable<IDeepLinkService> GetDeepLinkServices()
        {
            // A new deep-link service is built on every call, sharing this builder's form
            // navigation and dialog services.
            return new[]
            {
                new FormDeepLinkService(_formNavigationService, _dialogService)
            };
        }

        public Task<ContentView> GetWorkItemDetailView(ProjectItemIdentifier itemIdentifier)
        {
            return Task.FromResult((ContentView)new FormDetailView());
        }

        public Task<ITeamNavigationViewModel> GetWorkItemDetailViewModel(
            ProjectItemIdentifier itemIdentifier,
            ICommand changeDetailCommand,
            IUnityContainer container,
            INavigationService navigationService)
        {
            // Only the container and navigation service are used; the item identifier and detail
            // command are not passed on here.
            return Task.FromResult((ITeamNavigationViewModel)container.ResolveViewModel<FormDetailViewModel>(navigationService));
        }

        public async Task<bool> HasAccess(Project projectRequested)
        {
            // A null project is refused before the feature service is queried.
            if (projectRequested == null)
                return false;

            // Check if Forms feature is enabled for this enterprise
            var featureEnabled = await _featureService.IsFeatureEnabled(projectRequested.EnterpriseId, "FormsEnabled");

            // Check if project-level access is granted
            var projectHasAccess = projectRequested.ActionAuthorizationArray[(int)Field.Models.Enums.ProjectAuthorizationType.CanAccessProjectForms];

            // Both conditions must be true for access
            return featureEnabled && projectHasAccess;
        }

        public Task NavigateToWorkItemCreate(ProjectIdentifier projectIdentifier, INavigationService prismService, bool removeCurrentPage, bool relateFromDrawing)
        {
            throw new NotImplementedException();
        }

        public async Task NavigateToWorkItemDetail(ProjectItemIdentifier itemIdentifier, INavigationService prismService, bool isModal)
        {
            // Desktop and tablet always get a full modal. On a phone it follows isModal, so a
            // phone with isModal false is the only non-modal case.
            var isFullModal = Device.Idiom == TargetIdiom.Desktop || Device.Idiom == TargetIdiom.Tablet || isModal;

            // Set the navigation service on the form navigation service
            _formNavigationService.PrismNavigationService = prismService;
            
            // Use IFormNavigationService with modal parameters
            await _formNavigationService.PushFormInstanceDetail(itemIdentifier, isFullModal);
        }

        public async Task ResetToModuleList(ProjectIdentifier projectIdentifier, INavigationService prismService, bool resetToRoot)
        {
            // Set the navigation service on the form navigation service
            _formNavigationService.PrismNavigationService = prismService;
            
            // resetToRoot is forwarded unchanged; the form navigation service decides how far the
            // stack is cleared.
            await _formNavigationService.ResetToFormList(projectIdentifier, resetToRoot);
        }

        Task IHostedModuleItem.SetListFilter(FilterProperties filterProperties, ProjectIdentifier projectIdentifier)
        {
            throw new NotImplementedException();
        }

        #region demo mode builder
        public void DemoModeUnitySetup(IContainerRegistry containerRegistry)
        {
        }

        public void DemoModeunityTeardown(IContainerRegistry containerRegistry)
        {
        }
        #endregion
    }
}
