/*
 * Declares data access for Drawing records, listing those of a project and reading one by a
 * nullable drawing id.
 */
using Field.Mobile.Common.Services.Interfaces;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Models;

namespace Field.Mobile.Common.Repositories
{
	public interface IDrawingRepository : IRepository<Drawing>
	{
		Task<List<Drawing>> GetDrawingsByProjectId(long projectId, CancellationToken token);

		Task<Drawing> GetDrawingById(long? drawingId, CancellationToken token);
	}
}
