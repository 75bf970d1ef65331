/*
 * Contract for caching drawing files in the background: queue drawings, resolve a version's local
 * file path, and remove obsolete files.
 */
using Field.Mobile.Common.Services;
using Field.Models.Drawings;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.DrawingModule.Services.Interfaces
{
	public interface IDrawingBackgroundCacheService
	{
		Task EnqueueDrawings(CancellationToken cancellationToken);
	    Task<FileCacheService.PathResult> GetLocalFilePath(DrawingVersion version);
	    Task RemoveObsoleteFiles(CancellationToken cancellationToken);
	}
}
