/*
 * Declares drawing revision data access. It lists revisions by drawing or by project, reads one
 * revision by drawing and revision ids together, deletes a project's revisions, and merges a
 * supplied revision list for one drawing into a MergeResult.
 */
using Field.Mobile.Common.Services.Interfaces;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Models.Drawings;

namespace Field.Mobile.Common.Repositories
{
	public interface IDrawingRevisionRepository : IRepository<DrawingRevision>
	{
		Task<List<DrawingRevision>> GetDrawingRevisions(long drawingId, CancellationToken token);

		Task<List<DrawingRevision>> GetDrawingRevisionsByProjectId(int projectId, CancellationToken token);

		Task<DrawingRevision> GetDrawingRevisionById(long drawingId, long revisionId, CancellationToken token);

		Task DeleteDrawingsRevisionsByProject(int projectId, CancellationToken token);

		Task<MergeResult<DrawingRevision>> MergeAllForDrawing(long drawingId, List<DrawingRevision> revisions, CancellationToken token);
	}
}
