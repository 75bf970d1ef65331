/*
 * Data-access contract for drawings. One remote call returns a project's drawing list paired with
 * a DrawingResponseState. The other members read local data by project, area, discipline, sheet
 * number or drawing id, along with sets, disciplines, project settings and revisions.
 * ReviseDrawing takes a drawing and its annotations as a string. Every method is asynchronous and
 * accepts an optional cancellation token.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Sync;
using Field.Mobile.DrawingModule.Enums;
using Field.Models.Drawings;

namespace Field.Mobile.DrawingModule.Services.Interfaces
{
    public interface IDrawingService
    {
        // Remote drawing explorer
        Task<(DrawingResponseState State, IEnumerable<DrawingItem> Drawings)>
            GetRemoteDrawingListAsync(ProjectIdentifier projectIdentifier, CancellationToken token = default(CancellationToken));

        // Local data access asynchronously.
        Task<List<DrawingItem>> GetDrawingListAsync(long projectId, CancellationToken token = default(CancellationToken));
        /// <summary>
        /// The area id is nullable, so a call can pass no area.
        /// </summary>
        Task<List<DrawingItem>> GetDrawingForProjectArea(long projectId, long? drawingAreaId, CancellationToken token = default(CancellationToken));
        Task<List<DrawingItem>> GetDrawingByAreasListAsync(long projectId, CancellationToken token = default(CancellationToken));
        /// <summary>
        /// Needs project, area and discipline ids together to narrow the list.
        /// </summary>
        Task<List<DrawingItem>> GetDrawingByDisciplineListAsync(long projectId, long drawingAreaId, long drawingDisciplineId,
                                                                CancellationToken token = default(CancellationToken));
        Task<List<DrawingDiscipline>> GetDrawingDisciplinesAsync(long projectId, CancellationToken token = default(CancellationToken));
        Task<DrawingItem> GetDrawingAsync(long drawingId, CancellationToken token = default(CancellationToken));
        Task<List<DrawingSet>> GetDrawingSetsAsync(long projectId, CancellationToken token = default(CancellationToken));
        /// <summary>
        /// Returns a list, because a sheet number within a project can match several drawings.
        /// </summary>
        Task<List<DrawingItem>> GetDrawingItemBySheetNumberAsync(string sheetNumber, ProjectIdentifier projectIdentifier,
                                                                         CancellationToken token = default(CancellationToken));

        /// <summary>
        /// Annotations are handed over as one string for the revision.
        /// </summary>
        Task ReviseDrawing(DrawingItem drawing, string annotations, CancellationToken token = default(CancellationToken));

        // Check if there is a new version.
        Task<bool> HasNewVersion(DrawingItem version, CancellationToken token = default(CancellationToken));
        Task<DrawingProjectSettings> GetDrawingProjectSettings(long projectId, CancellationToken token = default(CancellationToken));
        /// <summary>
        /// Answers with a bool for the given project id.
        /// </summary>
        Task<bool> IsAreasAvailable(long projectId, CancellationToken token = default(CancellationToken));
        /// <summary>
        /// Looks up revisions by the drawing's id and returns them as a list.
        /// </summary>
        Task<List<DrawingRevision>> GetRevisionsByDrawingId(long id, CancellationToken token = default(CancellationToken));
    }
}
