/*
 * Declares drawing version data access. Versions are listed by drawing, by project, or by drawing
 * and revision, and read singly by version id or as the latest for a revision. Each version has an
 * annotations string that can be read, replaced or cleared by version id. The remaining members
 * list versions pending send, check one drawing for a pending version, update versions in bulk,
 * and apply server or failure updates to a version.
 */
using Field.Mobile.Common.Services.Interfaces;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Models.Drawings;

namespace Field.Mobile.Common.Repositories
{
	public interface IDrawingVersionRepository : IRepository<DrawingVersion>
	{
		Task<List<DrawingVersion>> GetDrawingVersionsByDrawingId(long drawingId, CancellationToken token);

		Task<List<DrawingVersion>> GetDrawingVersionsByProjectId(int projectId, CancellationToken token);

		Task<List<DrawingVersion>> GetDrawingVersionsByRevisionId(long drawingId, long revisionId, CancellationToken token);

		Task<DrawingVersion> GetLatestDrawingVersionForRevision(long drawingId, long revisionId, CancellationToken token);

		Task<DrawingVersion> GetDrawingVersionById(long versionId, CancellationToken token);

		Task ClearDrawingVersionAnnotations(long versionId, CancellationToken token);

		Task<string> GetDrawingVersionAnnotations(long versionId, CancellationToken token);

		Task UpdateDrawingVersionAnnotations(long versionId, string annotations, CancellationToken token);

		Task DeleteDrawingsVersionsByProject(int projectId, CancellationToken token);

		Task<List<DrawingVersion>> GetAllRecordsPendingSend(CancellationToken token);

		/// <summary>
		/// Takes a drawing id, not a version id.
		/// </summary>
		Task<bool> IsVersionPendingSend(long drawingId, CancellationToken token);

		Task UpdateVersionRetainAnnotsAndSyncState(List<DrawingVersion> versions, CancellationToken token);
		
		Task UpdateFromServer(DrawingVersion version, CancellationToken token);

		Task UpdateFailedToSend(DrawingVersion version, CancellationToken token);
	}
}
