/*
 * Navigation contract for the drawing screens, built on ITeamNavigationService. It covers the
 * viewer, the carousel viewer, compare and selection pages, recent drawings, and a reset to the
 * drawing explorer.
 */
using Field.Models;
using Field.Mobile.Common.Sync;
using System.Threading.Tasks;
using Prism.Navigation;
using Field.Mobile.Common.Services.Interfaces;
using Field.Models.Drawings;

namespace Field.Mobile.DrawingModule.Services.Interfaces
{
    public interface IDrawingNavigationService : ITeamNavigationService
    {
	    /// <summary>
	    /// Besides the drawing, passes the optional area and discipline ids, toolbar visibility and
	    /// the current list filter text.
	    /// </summary>
	    Task PushDrawingPdfViewerCarouselPage(
			ProjectItemIdentifier drawingIdentifier, 
			long? drawingAreaId, 
			long? drawingDisciplineId, 
			bool isToolbarVisible, 
			string listFilterText);

	    Task PushDrawingComparePage(ProjectItemIdentifier drawingIdentifier, int revNumber);

	    Task PushDrawingPdfViewerPage(ProjectItemIdentifier drawingIdentifier, bool isToolbarVisible);

	    Task ResetToDrawingExplorerPage(ProjectIdentifier projectIdentifier, bool resetToRoot);

	    Task PushDrawingItemSelectionPage(ProjectIdentifier identifier);

	    Task PushDrawingRevisionSelectionPage(DrawingItem item);

	    /// <summary>
	    /// Passes the choices as plain strings together with the current selection.
	    /// </summary>
	    Task PushDrawingAreaSelectionPage(System.Collections.Generic.List<string> items, string currentSelection);

		Task PushRecentDrawingsPage(ProjectIdentifier identifier);
	}
}
