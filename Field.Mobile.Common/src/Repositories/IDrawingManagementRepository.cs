/*
 * Declares data access for DrawingItem records. It reads by project, by project plus area and
 * discipline ids, by area, by drawing id, and by sheet number or file name within a
 * ProjectIdentifier, and deletes a whole project's drawings.
 */
using Field.Mobile.Common.Services.Interfaces;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Models.Drawings;
using Field.Mobile.Common.Sync;

namespace Field.Mobile.Common.Repositories
{
	public interface IDrawingManagementRepository : IRepository<DrawingItem>
	{
		Task<List<DrawingItem>> GetDrawings(long projectId, CancellationToken token);

		Task<List<DrawingItem>> GetDrawingsByDiscipline(long projectId, long drawingAreaId, long drawingDisciplineId, CancellationToken token);

		Task<List<DrawingItem>> GetDrawingsByAreas(long projectId, CancellationToken token);

		Task<DrawingItem> GetDrawingByIdAsync(long drawingId, CancellationToken token);
		
		Task<List<DrawingItem>> GetDrawingsBySheetNumber(string sheetNumber, ProjectIdentifier projectIdentifier, CancellationToken token);

		Task<List<DrawingItem>> GetDrawingsByFileName(string fileName, ProjectIdentifier projectIdentifier, CancellationToken token);

		/// <summary>
		/// Takes an int project id, while the reads above take long.
		/// </summary>
		Task DeleteDrawingsByProject(int projectId, CancellationToken token);
	}
}
