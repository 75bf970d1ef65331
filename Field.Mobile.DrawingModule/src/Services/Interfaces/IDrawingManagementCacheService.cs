/*
 * Extends the generic DrawingItem cache service with drawing lookup by file name within a project.
 * It also reads a specific revision's file either as a path result or a stream result, and stores
 * that file from a stream. Each file operation is keyed by both the drawing item and the revision.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Models.Drawings;

namespace Field.Mobile.DrawingModule.Services.Interfaces
{
    public interface IDrawingManagementCacheService : ICacheService<DrawingItem>
    {
        /// <summary>
        /// Returns a list, since a file name can match more than one drawing.
        /// </summary>
        Task<List<DrawingItem>> QueryDrawingInfoByFilename(
            string fileName,
            ProjectIdentifier projectIdentifier,
            CancellationToken cancellationToken = default(CancellationToken));

	    Task<FileCacheService.PathResult> GetFilePathResultAsync(
		    DrawingItem drawingItem,
		    DrawingRevision drawingRevision,
		    CancellationToken cancellationToken = default(CancellationToken));

	    Task<FileCacheService.StreamResult> GetFileStreamResultAsync(
		    DrawingItem drawingItem,
		    DrawingRevision drawingRevision,
		    CancellationToken cancellationToken = default(CancellationToken));

	    /// <summary>
	    /// Stores the content of the given stream as the cached file for that drawing and revision.
	    /// </summary>
	    Task Add(
		    DrawingItem drawingItem,
		    DrawingRevision drawingRevision,
		    System.IO.Stream stream,
		    CancellationToken cancellationToken = default(CancellationToken));
    }
}
