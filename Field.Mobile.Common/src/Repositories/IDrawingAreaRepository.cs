/*
 * Declares drawing area data access scoped to a project: reading all areas for a project id and
 * deleting them by the same id, with the delete returning an int.
 */
using Field.Mobile.Common.Services.Interfaces;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Models.Drawings;

namespace Field.Mobile.Common.Repositories
{
	public interface IDrawingAreaRepository : IRepository<DrawingArea>
	{
		Task<List<DrawingArea>> ReadAreasByProjectId(long projectId, CancellationToken token);

		Task<int> DeleteAreasByProjectId(long projectId, CancellationToken token);
	}
}
