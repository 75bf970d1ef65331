/*
 * Serves drawing files from the background download cache first, and falls back to a wrapped
 * IDrawingManagementCacheService when that lookup fails. Each path or stream request resolves a
 * version through the version repository: either the drawing's current version or the latest
 * version of a given revision. It then asks the background cache service for that version's local
 * file, and if any step returns an error it logs the message and delegates to the wrapped service.
 * Stream requests open the cached file through the file wrapper, while adding files and querying
 * by filename go straight to the wrapped service.
 */
using Field.DTOs;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using static Field.Mobile.Common.Services.FileCacheService;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.DrawingModule.Services.Interfaces;
using Field.Models.Drawings;
using System;
using System.Collections.Generic;
using System.Diagnostics.Tracing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.DrawingModule.Services
{
	public class DrawingBackgroundCacheServiceDecorator : IDrawingManagementCacheService
	{
		// Wrapper for methods of serving drawing files
		private readonly IDrawingManagementCacheService _drawingCacheService;

		// Used to identify the current version for the drawing
		private readonly IDrawingVersionRepository _drawingVersionRepository;

		// Used to get a local cached version of the current version if it exists
		private readonly IDrawingBackgroundCacheService _drawingBackgroundCacheService;

		private readonly IFileWrapper _fileWrapper;

		private readonly ILogger _logger;

		public DrawingBackgroundCacheServiceDecorator(IDrawingManagementCacheService wrappedCacheService,
													  IDrawingVersionRepository drawingVersionRepository,
													  IDrawingBackgroundCacheService drawingBackgroundCacheService,
													  IFileWrapper fileWrapper,
													  ILogger logger)
		{
			_drawingCacheService = wrappedCacheService;
			_drawingVersionRepository = drawingVersionRepository;
			_drawingBackgroundCacheService = drawingBackgroundCacheService;
			_fileWrapper = fileWrapper;
			_logger = logger;
		}

		/// <summary>
		/// A missing current version, an unknown version record and an absent local file all end in
		/// the wrapped service's result.
		/// </summary>
		public async Task<PathResult> GetFilePathResultAsync(DrawingItem cacheItem, CancellationToken cancellationToken = default)
		{
			var backgroundCached = await GetBackgroundCachedCurrentVersion(cacheItem, cancellationToken);

			if (backgroundCached.HasError)
			{
				_logger?.Log("[ERROR] - GetFileStreamResultAsync - " + backgroundCached.ErrorMessage);
				return await _drawingCacheService.GetFilePathResultAsync(cacheItem, cancellationToken);
			}

			return backgroundCached;
		}

		private async Task<PathResult> GetBackgroundCachedCurrentVersion(DrawingItem cacheItem, CancellationToken cancellationToken)
		{
			// Matches both a null item and an item whose CurrentVersionId holds no value.
			if (cacheItem is not { CurrentVersionId: Int64 currentVersionId })
			{
				return new PathResult(null, "Drawing has no current version");
			}

			var version = await _drawingVersionRepository.GetDrawingVersionById(currentVersionId, cancellationToken);

			if (version is null)
			{
				return new PathResult(null, "No record of purported current version");
			}

			return await _drawingBackgroundCacheService.GetLocalFilePath(version);
		}

		public async Task<StreamResult> GetFileStreamResultAsync(DrawingItem cacheItem, CancellationToken cancellationToken = default)
		{
			var backgroundCached = await GetBackgroundCachedCurrentVersion(cacheItem, cancellationToken);

			if (backgroundCached.HasError)
			{
				_logger?.Log("[ERROR] - GetFileStreamResultAsync - " + backgroundCached.ErrorMessage);
				return await _drawingCacheService.GetFileStreamResultAsync(cacheItem, cancellationToken);
			}

			return OpenBackgroundCacheResult(backgroundCached);
		}

		private StreamResult OpenBackgroundCacheResult(PathResult backgroundCached)
		{
			// Called only after a PathResult without an error, so FilePath is the non-empty path
			// returned by GetLocalFilePath. A failure to open the file is not caught here and does
			// not trigger the fallback.
			return new StreamResult(_fileWrapper.OpenRead(backgroundCached.FilePath), null);
		}

		/// <summary>
		/// Writes go to the wrapped service alone; nothing in this class adds to the background
		/// cache.
		/// </summary>
		public Task Add(DrawingItem cacheItem, Stream cacheData, CancellationToken cancellationToken = default)
		{
			return _drawingCacheService.Add(cacheItem, cacheData, cancellationToken);
		}

		public Task<List<DrawingItem>> QueryDrawingInfoByFilename(string fileName, ProjectIdentifier projectIdentifier, CancellationToken cancellationToken = default)
		{
			// Note that this method does not consider the result from the background service.
			return _drawingCacheService.QueryDrawingInfoByFilename(fileName, projectIdentifier, cancellationToken);
		}

		/// <summary>
		/// Unlike the other lookups, this overload catches cancellation thrown by either the cache
		/// lookup or the fallback. It then retries the wrapped service, so a cancelled caller still
		/// gets a result.
		/// </summary>
		public async Task<PathResult> GetFilePathResultAsync(DrawingItem drawingItem, DrawingRevision drawingRevision, CancellationToken cancellationToken = default)
		{
			try
			{
				var backgroundCached = await GetBackgroundCachedLatestForRevision(drawingItem, drawingRevision, cancellationToken);

				if (backgroundCached.HasError)
				{
					_logger?.Log("[ERROR] - GetFilePathResultAsync - " + backgroundCached.ErrorMessage);
					return await _drawingCacheService.GetFilePathResultAsync(drawingItem, drawingRevision, cancellationToken);
				}

				return backgroundCached;
			}
			catch (OperationCanceledException ex)
			{
				_logger?.Log("[Operation Canceled] - GetFilePathResultAsync - " + ex.Message);
				// Passing default means this retry cannot itself be cancelled.
				return await _drawingCacheService.GetFilePathResultAsync(drawingItem, drawingRevision, default);
			}
		}

		private async Task<PathResult> GetBackgroundCachedLatestForRevision(DrawingItem drawingItem, DrawingRevision drawingRevision, CancellationToken cancellationToken)
		{
			// Both the drawing and the revision are needed to find the latest version; if either
			// is null, an error result is returned instead of throwing.
			if (drawingItem is not { } || drawingRevision is not { })
			{
				return new PathResult(null, "Drawing has no revision");
			}

			var version = await _drawingVersionRepository.GetLatestDrawingVersionForRevision(drawingItem.Id, drawingRevision.Id, cancellationToken);

			if (version is null)
			{
				return new PathResult(null, "No record of latest version for revision");
			}

			return await _drawingBackgroundCacheService.GetLocalFilePath(version);
		}

		/// <summary>
		/// Has no cancellation handling, so a cancelled lookup or fallback propagates to the
		/// caller.
		/// </summary>
		public async Task<StreamResult> GetFileStreamResultAsync(DrawingItem drawingItem, DrawingRevision drawingRevision, CancellationToken cancellationToken = default)
		{
			var backgroundCached = await GetBackgroundCachedLatestForRevision(drawingItem, drawingRevision, cancellationToken);

			if (backgroundCached.HasError)
			{
				_logger?.Log("[ERROR] - GetFileStreamResultAsync - " + backgroundCached.ErrorMessage);
				return await _drawingCacheService.GetFileStreamResultAsync(drawingItem, drawingRevision, cancellationToken);
			}

			return OpenBackgroundCacheResult(backgroundCached);
		}

		public Task Add(DrawingItem drawingItem, DrawingRevision drawingRevision, Stream stream, CancellationToken cancellationToken = default)
		{
			return _drawingCacheService.Add(drawingItem, drawingRevision, stream, cancellationToken);
		}
	}
}
