/*
 * Demo-mode drawing service that lists a project's drawings from the repository, sorts them, and
 * points every drawing's thumbnail at one demo PDF written into the temp folder. Both list methods
 * first write that PDF through the demo mode service. They then link the caller's token with the
 * service-wide Token before querying, so either token can cancel the read. The PDF write runs
 * outside the try block, so its exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.DrawingModule.Comparers;
using Field.Models.Drawings;
using Unity;
using DralaRix.Storage;

namespace Field.Mobile.DrawingModule.Services
{
    public class DemoDrawingService : DrawingService
    {
        [Dependency]
        public IDemoModeService DemoModeService { get; set; }

        [Dependency]
        public ITempFolderService TempFolderService { get; set; }

        [Dependency]
        public IFileSystem FileSystem { get; set; }

        /// <summary>
        /// Resolves the temp folder path to a folder object, has the demo mode service save the PDF
        /// there, and returns the saved file's path; it runs on every list call.
        /// </summary>
        async Task<string> GetDemoPDFPath()
        {
            var tempFolderPath = TempFolderService.TempFolderPath;
            var tempFolder = await FileSystem.GetFolderFromPathAsync(tempFolderPath).ConfigureAwait(false);
            var file = await DemoModeService.SaveDemoPDFImageAttachment(tempFolder).ConfigureAwait(false);

            return file.Path;
        }

        public override async Task<List<DrawingItem>> GetDrawingListAsync(long projectId, CancellationToken token = default(CancellationToken))
        {
            var drawings = new List<DrawingItem>();

            var demoPDFFilePath = await GetDemoPDFPath().ConfigureAwait(false);

            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    linkedCts?.Token.ThrowIfCancellationRequested();

                    var drawingsComparer = new DrawingSheetNumberComparer_String();

                    drawings = await DrawingRepository.GetDrawings(projectId, linkedCts.Token).ConfigureAwait(false);

                    // Sorts by discipline sort order first, then groups by it. GroupBy keeps
                    // groups in first-seen order, so they come out ascending, and each group is
                    // then ordered by sheet number with the string comparer.
                    drawings = drawings
                        .OrderBy(x => x.DrawingDisciplineKey.SortOrder)
                        .GroupBy(x => x.DrawingDisciplineKey.SortOrder)
                        .SelectMany(x => x
                            .OrderBy(z => z.SheetNumber, drawingsComparer)
                            .ToList())
                        .ToList();
                }
                catch (OperationCanceledException)
                {
                }

                // Also runs after a caught cancellation, when the list is still the empty one
                // created above, so an empty list is returned instead of an exception; exceptions
                // other than cancellation are not caught and propagate.
                drawings.ForEach(x => x.ThumbnailUrl = demoPDFFilePath);

                return drawings;
            }
        }

        public override async Task<List<DrawingItem>> GetDrawingByAreasListAsync(long projectId, CancellationToken token = default(CancellationToken))
        {
            var drawings = new List<DrawingItem>();

            var demoPDFFilePath = await GetDemoPDFPath().ConfigureAwait(false);

            using (var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(token, Token))
            {
                try
                {
                    linkedCts.Token.ThrowIfCancellationRequested();

                    drawings = await DrawingRepository.GetDrawingsByAreas(projectId, linkedCts.Token).ConfigureAwait(false);

                    var drawingsComparer = new DrawingSheetNumberComparer_String();

                    // Groups by area sort order in first-seen order, without sorting the groups.
                    // Within each group rows are ordered by sheet number, then stably by
                    // discipline sort order, so discipline decides first and sheet number breaks
                    // ties: A3 (discipline 1) and A1 (discipline 2) come out A3, A1.
                    drawings = drawings
                        .GroupBy(x => x.DrawingAreaKey.SortOrder)
                        .Select(y => y
                            .OrderBy(z => z.SheetNumber, drawingsComparer)
                            .ToList()
                            .OrderBy(z => z.DrawingDisciplineKey.SortOrder))
                        .SelectMany(x => x)
                        .ToList();
                }
                catch (Exception)
                {
                }

                // Unlike GetDrawingListAsync, every exception in the query is swallowed here, so
                // any failure leaves an empty list with no thumbnails to set.
                drawings.ForEach(x => x.ThumbnailUrl = demoPDFFilePath);

                return drawings;
            }
        }
    }
}
