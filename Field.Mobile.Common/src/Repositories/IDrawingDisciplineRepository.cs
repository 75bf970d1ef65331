/*
 * Declares drawing discipline data access: listing disciplines by project id, reading one by
 * discipline id, and deleting a project's disciplines, with the delete returning an int.
 */
using Field.Mobile.Common.Services.Interfaces;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Models.Drawings;

namespace Field.Mobile.Common.Repositories
{
	public interface IDrawingDisciplineRepository : IRepository<DrawingDiscipline>
	{
		Task<List<DrawingDiscipline>> GetDrawingDisciplines(long projectId, CancellationToken token);

		Task<DrawingDiscipline> GetDrawingDiscipline(long disciplineId, CancellationToken token);

		Task<int> DeleteDisciplinesByProjectId(long projectId, CancellationToken token);
	}
}
