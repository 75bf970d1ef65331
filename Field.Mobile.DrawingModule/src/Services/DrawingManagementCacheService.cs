/*
 * Turns a drawing item into a DrawingManagementCacheFile and hands it to the file cache service,
 * which then returns a file path or stream or stores new data. A drawing version is found in one
 * of two ways: the item's current version, or the newest version inside a given revision. Version
 * lookups run under a token linked from the caller's token and the service's Token. A failed or
 * cancelled lookup gives a null cache file rather than an exception, and that null is still passed
 * to the file cache service. Filename queries go straight to the drawing management repository.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Field.DTOs;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.DocumentCache;
using static Field.Mobile.Common.Services.FileCacheService;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Mobile.DrawingModule.Services.Interfaces;
using Field.Models;
using Field.Models.Drawings;
namespace Field.Mobile.DrawingModule.Services
{
    /// <summary>
    /// Maps drawings to cache files and delegates storage and retrieval to the file cache service.
    /// </summary>
    public class DrawingManagementCacheService : BaseService, IDrawingManagementCacheService
    {
        /// <summary>
        /// The file cache service owns storage and retrieval. The rest service is never called
        /// here; it is given to each new cache file, whose fetch uses it to download the drawing.
        /// </summary>
        private readonly IFileCacheService _fileCacheService;
        private readonly IRestService _restService;
        private readonly IDrawingManagementRepository _drawingManagementRepository;
        private readonly IDrawingRevisionRepository _drawingRevisionRepository;
        private readonly IDrawingVersionRepository _drawingVersionRepository;

        public DrawingManagementCacheService(IDrawingManagementRepository drawingManagementRepository, 
            IDrawingRevisionRepository drawingRevisionRepository, 
            IDrawingVersionRepository drawingVersionRepository, 
            IFileCacheService fileCacheService,
            IRestService restService)
        {
            _fileCacheService = fileCacheService;
            _restService = restService;
            _drawingManagementRepository = drawingManagementRepository;
            _drawingRevisionRepository = drawingRevisionRepository;
            _drawingVersionRepository = drawingVersionRepository;
        }

        /// <summary>
        /// Cancellation is checked only once, at the start. If the token is cancelled later, during
        /// the version lookup, the conversion catches it and returns null, so this method's
        /// cancellation handler does not run for that case.
        /// </summary>
        public async Task<PathResult> GetFilePathResultAsync(DrawingItem drawingItem, CancellationToken cancellationToken = default)
        {
            try
            {
                // Cancellation and other errors both yield PathResult.Empty instead of throwing.
                cancellationToken.ThrowIfCancellationRequested();
                
                var cacheDrawing = await ConvertDrawingToCacheFileAsync(drawingItem, cancellationToken);
                var res = await _fileCacheService.GetFilePathResultAsync(cacheDrawing);
                return res;
                
            }
            
            catch (OperationCanceledException) {}
            catch (Exception ex)
            {
                // Logging is skipped when Logger is null, but PathResult.Empty is still returned.
                Logger?.Log($"[{nameof(DrawingManagementCacheService)}][GetFilePathResultAsync] - Exception - {ex.Message}");
            }
            return PathResult.Empty;
        }

        public async Task<StreamResult> GetFileStreamResultAsync(DrawingItem drawingItem, CancellationToken cancellationToken = new CancellationToken())
        {
            // Starting from Empty means a call that is already cancelled returns Empty without
            // doing any lookup.
            var streamResult = StreamResult.Empty;

            try
            {
                // Only cancellation is caught here; other exceptions propagate, unlike the path
                // variant.
                cancellationToken.ThrowIfCancellationRequested();

                var cacheDrawing = await ConvertDrawingToCacheFileAsync(drawingItem, cancellationToken);
                streamResult = await _fileCacheService.GetFileStreamResultAsync(cacheDrawing);
            }
            catch (OperationCanceledException) {}

            return streamResult;
        }

        /// <summary>
        /// Resolves the drawing's current version. Returns null when the item is null, has no
        /// current version id, or the lookup fails or is cancelled; the null cache file is still
        /// passed on to the file cache service.
        /// </summary>
        private async Task<CacheFile> ConvertDrawingToCacheFileAsync(DrawingItem drawingItem, CancellationToken cancellationToken = new CancellationToken())
        {
            if (drawingItem == null)
            {
                Logger?.Log("[DrawingManagementCacheService.ConvertDrawingToCacheFileAsync] - Error: DrawingItem is null");
                return null;
            }

            // Checked before .Value is read below, which would throw when no value is present.
            if (!drawingItem.CurrentVersionId.HasValue)
            {
                Logger?.Log("[DrawingManagementCacheService.ConvertDrawingToCacheFileAsync] - Error: DrawingItem.CurrentVersionId is null");
                return null;
            }

            // Stays null if the repository throws or is cancelled; the null check further down
            // then turns either case into a null return.
            DrawingVersion drawingVersion = null;
            // Linked so that either the caller's token or the service's own Token cancels the
            // lookup.
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken, Token))
            {
                try
                {
                    // Because the tokens are linked, cancelling the service's Token aborts the
                    // lookup even when the caller's token is still live.
                    drawingVersion = await _drawingVersionRepository.GetDrawingVersionById(drawingItem.CurrentVersionId.Value, linkedCts.Token);
                }
                catch (OperationCanceledException) { }
                catch (Exception ex)
                {
                    Logger?.Log($"[ERROR] - [{nameof(ConvertDrawingToCacheFileAsync)}] - {ex.Message}");
                }
            }

            if (drawingVersion == null)
            {
                Logger?.Log("[DrawingManagementCacheService.ConvertDrawingToCacheFileAsync] - Error: drawingVersion is null");
                return null;
            }

            // A new cache file is built on every call. Its DrawingVersion supplies the enterprise,
            // business unit, project, drawing and version ids that the fetch uses to build the
            // endpoint.
            var mainPlan = new DrawingManagementCacheFile(_restService);
            mainPlan.DrawingVersion = drawingVersion;
            // The cache key is the version's ClientId, so each version is cached separately.
            mainPlan.FileId = drawingVersion.ClientId;
            // Extension is stored without the dot, e.g. "plan.pdf" gives "pdf".
            mainPlan.Extension = Path.GetExtension(drawingItem.FileName).Trim('.');

            return mainPlan;
        }
        /// <summary>
        /// Like the overload above, but uses the newest version within the given revision instead
        /// of the drawing's current version.
        /// </summary>
        private async Task<CacheFile> ConvertDrawingToCacheFileAsync(DrawingItem drawingItem, DrawingRevision drawingRevision, CancellationToken cancellationToken = new CancellationToken())
        {
            // If either argument is null, the method returns before any repository call.
            if (drawingItem == null || drawingRevision == null )
            {
                Logger?.Log("[DrawingManagementCacheService.ConvertDrawingToCacheFileAsync] - Error: DrawingItem is null");
                return null;
            }

            DrawingVersion drawingVersion = null;
            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken, Token))
            {
                try
                {
                    // The lookup is keyed by drawing id and revision id, not by a version id.
                    // FileId is still the version's ClientId, so when a revision's latest version
                    // is also the drawing's current version, both paths use the same cache entry.
                    drawingVersion = await _drawingVersionRepository.GetLatestDrawingVersionForRevision(drawingItem.Id, drawingRevision.Id, linkedCts.Token);
                }
                catch (OperationCanceledException) { }
                catch (Exception ex)
                {
                    Logger?.Log($"[ERROR] - [{nameof(ConvertDrawingToCacheFileAsync)}] - {ex.Message}");
                }
            }

            if (drawingVersion == null)
            {
                Logger?.Log("[DrawingManagementCacheService.ConvertDrawingToCacheFileAsync] - Error: drawingVersion is null");
                return null;
            }
            var mainPlan = new DrawingManagementCacheFile(_restService);
            mainPlan.DrawingVersion = drawingVersion;
            mainPlan.FileId = drawingVersion.ClientId;
            // A file name with no extension, such as "README", gives an empty Extension.
            mainPlan.Extension = Path.GetExtension(drawingItem.FileName).Trim('.');

            return mainPlan;
        }

        /// <summary>
        /// Caches the stream under the drawing's current version.
        /// </summary>
        public async Task Add(DrawingItem drawingItem, Stream stream, CancellationToken cancellationToken = new CancellationToken())
        {
            // The conversion handles repository errors and returns null, so only exceptions from
            // the file cache service reach the caller.
            var cacheDrawing = await ConvertDrawingToCacheFileAsync(drawingItem, cancellationToken);

            await _fileCacheService.Add(cacheDrawing, stream);
        }

        /// <summary>
        /// Cancellation yields an empty list; other repository exceptions propagate.
        /// </summary>
        public async Task<List<DrawingItem>> QueryDrawingInfoByFilename(string filename, ProjectIdentifier projectIdentifier, CancellationToken cancellationToken = new CancellationToken())
        {
            try
            {
                // The check runs once, before the query, so a token that is already cancelled
                // returns an empty list without calling the repository.
                using (var cts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken, Token))
                {
                    cts.Token.ThrowIfCancellationRequested();
                    var drawings = await _drawingManagementRepository.GetDrawingsByFileName(filename, projectIdentifier, cts.Token);

                    return drawings;
                }
            }
            catch (OperationCanceledException)
            {
                // Callers cannot tell this empty list apart from a query that found no matches.
                return new List<DrawingItem>();
            }
        }

        /// <summary>
        /// No try/catch here: exceptions from the file cache service reach the caller.
        /// </summary>
        public async Task<PathResult> GetFilePathResultAsync(DrawingItem drawingItem, DrawingRevision drawingRevision, CancellationToken cancellationToken = default)
        {
            // Debug.WriteLine is compiled only into DEBUG builds, and the message uses each
            // argument's ToString.
            System.Diagnostics.Debug.WriteLine(
                $"{nameof(GetFilePathResultAsync)} - Drawing: {drawingItem}, Revision: {drawingRevision}");
            var cacheDrawing = await ConvertDrawingToCacheFileAsync(drawingItem, drawingRevision, cancellationToken);
            var filePathresult = await _fileCacheService.GetFilePathResultAsync(cacheDrawing);

            return filePathresult;
        }

        public async Task<StreamResult> GetFileStreamResultAsync(DrawingItem drawingItem, DrawingRevision drawingRevision, CancellationToken cancellationToken = default)
        {
            // A lookup that is cancelled or fails inside the conversion gives a null cache file
            // here, not an exception, because the conversion catches those cases itself.
            var cacheDrawing = await ConvertDrawingToCacheFileAsync(drawingItem, drawingRevision, cancellationToken);

            return await _fileCacheService.GetFileStreamResultAsync(cacheDrawing);

        }

        /// <summary>
        /// Caches the stream under the latest version of the given revision.
        /// </summary>
        public async Task Add(DrawingItem drawingItem, DrawingRevision drawingRevision, Stream stream, CancellationToken cancellationToken = default)
        {
            // The stream is stored under the FileId of the revision's latest version, so the
            // current-version GetFilePathResultAsync finds it only when that same version is
            // current.
            var cacheDrawing = await ConvertDrawingToCacheFileAsync(drawingItem, drawingRevision, cancellationToken);

            await _fileCacheService.Add(cacheDrawing, stream);
        }
    }
}
