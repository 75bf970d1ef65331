/*
 * Plugs the drawings feature into a host that works through IHostedModuleItem. It reports the
 * module name and the Drawing work item type, decides project access from the project's
 * authorization flags, and routes detail and list navigation through the drawing navigation
 * service. Each navigation method first hands the caller's Prism navigation service to that shared
 * drawing navigation service, so later pushes and resets run on the caller's navigation stack.
 * Demo mode swaps the IDrawingService registration between a demo implementation and the regular
 * one.
 */
using Field.DTOs.Enums;
using Xamarin.Forms;
using Unity;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Interfaces;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;
using Field.Models;
using Prism.Ioc;
using Prism.Navigation;
using Field.Mobile.DrawingModule.ViewModels;
using System.Windows.Input;
using Field.Mobile.Common.Models;
using Field.Mobile.DrawingModule.Services;
using Field.Mobile.DrawingModule.Services.Interfaces;
using Field.Mobile.DrawingModule.Views.Controls;

namespace Field.Mobile.DrawingModule
{
    public class DrawingProjectHomeBuilder : IHostedModuleItem
    {
        /// <summary>
        /// Shared by the navigation methods and by the deep link service built in
        /// GetDeepLinkServices; its PrismNavigationService property is overwritten on each
        /// navigation call.
        /// </summary>
        private readonly IDrawingNavigationService _drawingsNavigationService;
        private readonly IFeatureService _featureService;

        /// <summary>
        /// The vm argument is ignored; each use of the template builds a fresh DrawingPdfView.
        /// </summary>
        public DataTemplate DetailDataTemplate(object vm) => new DataTemplate(()
            => new DrawingPdfView());

        public ModuleName ModuleName => ModuleName.Drawings;
        /// <summary>
        /// A new list is built on each read, holding just the Drawing type.
        /// </summary>
        public IEnumerable<WorkItemEntityType> WorkItemTypes => new List<WorkItemEntityType>()
            {WorkItemEntityType.Drawing};

        public DrawingProjectHomeBuilder(IDrawingNavigationService drawingsNavigationService, IFeatureService featureService)
        {
            _drawingsNavigationService = drawingsNavigationService;
            _featureService = featureService;
        }

        /// <summary>
        /// Contributes no items to the host's work item list: the result is an empty list whatever
        /// is passed in, and the token is not checked.
        /// </summary>
        public Task<List<WorkItem>> FilterWorkItems(List<WorkItem> allWorkItems, CancellationToken ct)
        {
            return Task.FromResult(new List<WorkItem>());
        }

        public Task<ContentView> GetWorkItemDetailView(ProjectItemIdentifier itemIdentifier)
        {
            throw new NotImplementedException();
        }

        public Task<ITeamNavigationViewModel> GetWorkItemDetailViewModel(ProjectItemIdentifier itemIdentifier,
            ICommand changeDetailCommand, IUnityContainer container, INavigationService navigationService)
        {
            // Resolves the PDF viewer view model from the given container with the navigation
            // service; the item identifier and change command are not passed to it.
            return Task.FromResult((ITeamNavigationViewModel) container.ResolveViewModel<DrawingPdfViewerViewModel>(navigationService));
        }

        public Task<bool> HasAccess(Project projectRequested)
        {
            // Access needs a non-null project whose authorization flag array is true at the
            // CanAccessDrawings index; a null project yields false rather than an exception.
            var hasAccess = projectRequested != null && projectRequested.ActionAuthorizationArray[(int) Field.Models.Enums.ProjectAuthorizationType.CanAccessDrawings];
            return Task.FromResult(hasAccess);
        }

        public async Task NavigateToWorkItemDetail(ProjectItemIdentifier itemIdentifier, INavigationService prismService, bool IsModal = false)
        {
            // Assigned before the push so the viewer page lands on the caller's navigation stack.
            _drawingsNavigationService.PrismNavigationService = prismService;
            // The markup feature flag for the item's enterprise decides whether the viewer shows
            // its toolbar; the check completes before the page is pushed.
            var isToolbarVisible = await _featureService.IsFeatureEnabled(itemIdentifier.EnterpriseId, "DrawingMarkupEnabled");
            await _drawingsNavigationService.PushDrawingPdfViewerPage(itemIdentifier, isToolbarVisible);
        }

        public IEnumerable<IDeepLinkService> GetDeepLinkServices()
        {
            // The deep link service shares this builder's navigation and feature services, so it
            // sees whichever Prism service the last navigation call assigned.
            return new[] {new DrawingDeepLinkService(_drawingsNavigationService, _featureService)};
        }

        public async Task ResetToModuleList(ProjectIdentifier projectIdentifier, INavigationService prismService, bool resetToRoot = true)
        {
            // Same hand-off as in NavigateToWorkItemDetail, so the reset acts on the caller's
            // stack; resetToRoot is passed through unchanged.
            _drawingsNavigationService.PrismNavigationService = prismService;
            await _drawingsNavigationService.ResetToDrawingExplorerPage(projectIdentifier, resetToRoot);
        }

        public Task SetListFilter(FilterProperties filterProperties, ProjectIdentifier projectIdentifier)
        {
            throw new NotImplementedException();
        }

        public Task<bool> GetCanCreate(ProjectIdentifier projectIdentifier)
        {
            // Drawings cannot be created from the host; false for every project.
            return Task.FromResult(false);
        }

        public Task NavigateToWorkItemCreate(ProjectIdentifier projectIdentifier, INavigationService prismService, bool removeCurrentPage, bool relateFromDrawing)
        {
            throw new NotImplementedException();
        }

        public void DemoModeUnitySetup(IContainerRegistry containerRegistry)
        {
            // Later resolutions of IDrawingService get the demo implementation until
            // DemoModeunityTeardown registers the regular DrawingService again.
            containerRegistry.Register<IDrawingService, DemoDrawingService>();
        }

        public void DemoModeunityTeardown(IContainerRegistry containerRegistry)
        {
            containerRegistry.Register<IDrawingService, DrawingService>();
        }
    }
}
