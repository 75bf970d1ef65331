/*
 * Drives the drawing module's screens through Prism navigation, and records each move on the
 * inherited _navigationStack so that it tracks view names and parameters alongside Prism's own
 * history. Most methods build NavigationParameters, push a NavigationStackItem and then call
 * PrismNavigationService.NavigateAsync. The PDF viewer and compare pages run that call on the main
 * thread. Which PDF viewer opens depends on whether DrawingService returns the drawing. The nested
 * DrawingViews struct supplies the view names used both as navigation targets and as stack
 * entries.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Prism.Events;
using Prism.Navigation;
using Field.Mobile.Common.Services.Navigation;
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.DrawingModule.Services.Interfaces;
using Field.Mobile.DrawingModule.ViewModels;
using Unity;
using Field.Models;
using Field.Models.Drawings;
using Field.Mobile.Common.Sync;
using Field.Mobile.Common.ViewModels;

namespace Field.Mobile.DrawingModule.Services
{
    public class DrawingNavigationService : TeamNavigationService, IDrawingNavigationService
    {
        /// <summary>
        /// Unity sets this by property injection after construction, so it is still null inside the
        /// constructor; PushDrawingPdfViewerPage needs it set before it is called.
        /// </summary>
        [Dependency]
        public IDrawingService DrawingService { get; set; }

        public DrawingNavigationService(IEventAggregator eventAggregator, IRuntimePlatformService runtimePlatformService)
            : base(eventAggregator, runtimePlatformService)
        {
        }

        /// <summary>
        /// A found drawing opens the carousel page with that drawing's area and discipline ids. A
        /// null result opens the single viewer with both ids null. No filter text is passed on this
        /// path, so "Filter" is null.
        /// </summary>
        public async Task PushDrawingPdfViewerPage(ProjectItemIdentifier drawingIdentifier, bool isToolbarVisible)
        {
            var drawing = await DrawingService.GetDrawingAsync(drawingIdentifier.ItemId);

            if (drawing != null)
                await NavigateToDesiredPdfViewerPage(drawingIdentifier, drawing.DrawingAreaId, drawing.DrawingDisciplineId, isToolbarVisible, DrawingViews.DrawingPdfViewerCarouselPage);
            else
                await NavigateToDesiredPdfViewerPage(drawingIdentifier, null, null, isToolbarVisible, DrawingViews.DrawingPdfViewer);
        }

        public async Task PushDrawingPdfViewerCarouselPage(ProjectItemIdentifier drawingIdentifier, long? drawingAreaId, long? drawingDisciplineId, bool isToolbarVisible, string listFilterText)
        {
            await NavigateToDesiredPdfViewerPage(drawingIdentifier, drawingAreaId, drawingDisciplineId, isToolbarVisible, DrawingViews.DrawingPdfViewerCarouselPage, listFilterText);
        }

        /// <summary>
        /// Both PDF entry points end here. Every parameter is added even when null, so the target
        /// page always receives the same key set, apart from "IsViewingRecentRecord".
        /// </summary>
        public async Task NavigateToDesiredPdfViewerPage(ProjectItemIdentifier drawingIdentifier, long? drawingAreaId, long? drawingDisciplineId, bool isToolbarVisible, string pageName, string listFilterText = null)
        {
            var navigationParameters = new NavigationParameters().AddProjectItemIdentifierParameters(drawingIdentifier);
            navigationParameters.Add(DrawingNavParams.DrawingAreaId, drawingAreaId);
            navigationParameters.Add(DrawingNavParams.DrawingDisciplineId, drawingDisciplineId);
            navigationParameters.Add("Filter", listFilterText);
            navigationParameters.Add("IsAnnotationToolbarOn", isToolbarVisible);

            // "IsViewingRecentRecord" is added only when the stack has an entry; it is absent, not
            // false, when the stack is empty. The comparison ignores case, so a top ViewName of
            // "drawingrecentlyviewed" also yields true.
            if (_navigationStack.Any())
            {
                NavigationStackItem topItem = _navigationStack.Peek();
                navigationParameters.Add("IsViewingRecentRecord", topItem.ViewName.Equals("DrawingRecentlyViewed", StringComparison.OrdinalIgnoreCase));
            }

            // The entry is pushed before navigation is awaited, so it stays on the stack even if
            // NavigateAsync throws.
            _navigationStack.Push(new NavigationStackItem(pageName, navigationParameters));
            // Navigation is wrapped in InvokeOnMainThreadAsync so that callers resuming off the UI
            // thread, such as after the drawing lookup, still navigate on it.
            await Device.InvokeOnMainThreadAsync(async () => { await PrismNavigationService.NavigateAsync(pageName, navigationParameters); });
        }

        public async Task ResetToDrawingExplorerPage(ProjectIdentifier projectIdentifier, bool resetToRoot)
        {
            // With no stack there is nothing to record, so the method returns without navigating.
            if (_navigationStack == null)
                return;

            // When the base check reports that this project's explorer is already showing, the
            // method pushes nothing and does not navigate.
            if (IsNavigationStackAtDesiredPage(projectIdentifier, DrawingViews.DrawingExplorer))
                return;

            INavigationParameters navParams = new NavigationParameters().AddProjectIdentifierParameters(projectIdentifier);
            // The base class builds the prefix for the Drawings section from resetToRoot, and the
            // explorer view name is appended directly to that string.
            string viewUri = GetRootNav(resetToRoot, ProjectNavigationItem.Drawings);
            viewUri += DrawingViews.DrawingExplorer;

            _navigationStack.Push(new NavigationStackItem(DrawingViews.DrawingExplorer, navParams));
            // Unlike the PDF and compare pages, this call is awaited on the caller's thread.
            await PrismNavigationService.NavigateAsync(viewUri, navParams);
        }

        public async Task PushDrawingComparePage(ProjectItemIdentifier drawingIdentifier, int revNumber)
        {
            var navigationParameters = new NavigationParameters().AddProjectItemIdentifierParameters(drawingIdentifier);
            // The target page reads the revision number under the DrawingRevisionNumber key, next
            // to the drawing's identifier parameters.
            navigationParameters.Add(DrawingNavParams.DrawingRevisionNumber, revNumber);

            _navigationStack.Push(new NavigationStackItem(DrawingViews.DrawingCompare, navigationParameters));
            await Device.InvokeOnMainThreadAsync(async () => { await PrismNavigationService.NavigateAsync(DrawingViews.DrawingCompare, navigationParameters); });
        }

        public async Task PushDrawingItemSelectionPage(ProjectIdentifier identifier)
        {
            var navigationParameters = new NavigationParameters().AddProjectIdentifierParameters(identifier);

            _navigationStack.Push(new NavigationStackItem(DrawingViews.DrawingItemSelection,navigationParameters));
            await PrismNavigationService.NavigateAsync(DrawingViews.DrawingItemSelection, navigationParameters);
        }

        public async Task PushDrawingRevisionSelectionPage(DrawingItem item)
        {
            var navigationParameters = new NavigationParameters
            {
                { "CurrentItem", item }
            };
            // The "../" prefix makes Prism go back one page before opening revision selection, so
            // the new page replaces the current one.
            string viewUri = $"../{DrawingViews.DrawingRevisionSelection}";

            // Popping before pushing mirrors that replacement, so the stack keeps the same depth
            // as Prism's history.
            _navigationStack.Pop();
            _navigationStack.Push(new NavigationStackItem(DrawingViews.DrawingRevisionSelection, navigationParameters));
            await PrismNavigationService.NavigateAsync(viewUri, navigationParameters);
        }

        public async Task PushDrawingAreaSelectionPage(System.Collections.Generic.List<string> items, string currentSelection)
        {
            // These parameters carry a plain list and the current selection string, with no
            // project identifier.
            var navigationParameters = new NavigationParameters
            {
                { "Items", items },
                { "CurrentItem", currentSelection }
            };

            _navigationStack.Push(new NavigationStackItem(DrawingViews.DrawingAreaSelection, navigationParameters));
            await PrismNavigationService.NavigateAsync(DrawingViews.DrawingAreaSelection, navigationParameters);
        }

        public async Task PushRecentDrawingsPage(ProjectIdentifier identifier)
        {
            var navigationParameters = new NavigationParameters().AddProjectIdentifierParameters(identifier);

            string viewUri = DrawingViews.DrawingRecentlyViewed;
            _navigationStack.Push(new NavigationStackItem(DrawingViews.DrawingRecentlyViewed, navigationParameters));
            await PrismNavigationService.NavigateAsync(viewUri, navigationParameters);
        }

        public struct DrawingViews
        {
            public const string DrawingRevisionSelection = "DrawingRevisionSelection";
            public const string DrawingItemSelection = "DrawingItemSelection";
            public const string DrawingExplorer = "DrawingExplorer";
            public const string DrawingCompare = "DrawingComparison";
            public const string DrawingPdfViewer = "DrawingPdfViewer";
            public const string DrawingPdfViewerCarouselPage = nameof(DrawingPdfViewerCarouselPage);
            public const string DrawingAreaSelection = "DrawingAreaSelection";
            public const string DrawingRecentlyViewed = nameof(DrawingRecentlyViewed);
        }
    }
}
