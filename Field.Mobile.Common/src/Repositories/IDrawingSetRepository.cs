using Field.Mobile.Common.Services.Interfaces;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Models.Drawings;

namespace Field.Mobile.Common.Repositories
{
	public interface IDrawingSetRepository : IRepository<DrawingSet>
	{
		Task<List<DrawingSet>> GetDrawingSets(long projectId, CancellationToken token);
	}
}
