/*
 * Reads and merges drawing revision rows. Per-drawing reads return revisions ordered by
 * RevisionNumber. MergeAllForDrawing passes that read as the current set, together with the
 * incoming list, to the Merge call. It turns bad input, a null read or any exception into a
 * MergeResult with HasError set instead of letting them reach the caller. Project-scoped reads and
 * deletes filter on ProjectId, and records are matched by Id.
 */
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Repositories;
using Field.Models.Drawings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class DrawingRevisionRepository : BaseRepository<DrawingRevision, long>, IDrawingRevisionRepository
    {
        /// <summary>
        /// Ascending RevisionNumber order, so the last item is the highest-numbered revision of the
        /// drawing.
        /// </summary>
        public async Task<List<DrawingRevision>> GetDrawingRevisions(long drawingId, CancellationToken token)
        {
            var sql = $@"SELECT *
                      FROM {nameof(DrawingRevision)}
                      WHERE {nameof(DrawingRevision.DrawingId)} == ?
                      ORDER BY {nameof(DrawingRevision.RevisionNumber)} ASC";
            return await Query<DrawingRevision>(sql, token, drawingId).ConfigureAwait(false);
        }

        /// <summary>
        /// Both ids must match, so a revision id that belongs to another drawing yields null rather
        /// than that revision.
        /// </summary>
        public async Task<DrawingRevision> GetDrawingRevisionById(long drawingId, long revisionId, CancellationToken token)
        {
            var sql = $@"SELECT *
                      FROM {nameof(DrawingRevision)}
                      WHERE {nameof(DrawingRevision.DrawingId)} == ? AND {nameof(DrawingRevision.Id)} == ?";
            return (await Query<DrawingRevision>(sql, token, drawingId, revisionId).ConfigureAwait(false)).FirstOrDefault();
        }

        protected override Expression<Func<DrawingRevision, bool>> FindQuery(DrawingRevision item)
        {
            return FindQueryById(item.Id);
        }

        protected override Expression<Func<DrawingRevision, bool>> FindQueryById(long id)
        {
            return d => d.Id == id;
        }

        /// <summary>
        /// Loads the project's revisions and deletes each in turn, awaiting every Delete before the
        /// next one starts.
        /// </summary>
        public async Task DeleteDrawingsRevisionsByProject(int projectId, CancellationToken token)
        {
            var sql = $@"SELECT *
                      FROM {nameof(DrawingRevision)}
                      WHERE {nameof(DrawingRevision.ProjectId)} == ?";
            var records = await Query<DrawingRevision>(sql, token, projectId);
            foreach (var record in records)
            {
                await Delete(record, token).ConfigureAwait(false);
            }
        }

        public async Task<List<DrawingRevision>> GetDrawingRevisionsByProjectId(int projectId, CancellationToken token)
        {
            var sql = $@"SELECT *
                      FROM {nameof(DrawingRevision)}
                      WHERE {nameof(DrawingRevision.ProjectId)} == ?";
            // A null query result becomes an empty list.
            return (await Query<DrawingRevision>(sql, token, projectId).ConfigureAwait(false)) ?? new List<DrawingRevision>();
        }

        /// <summary>
        /// Merges the stored revisions of one drawing with the incoming list. Merge receives the
        /// current rows first and the incoming rows second, and its result is returned unchanged.
        /// </summary>
        public async Task<MergeResult<DrawingRevision>> MergeAllForDrawing(
            long drawingId,
            List<DrawingRevision> revisions,
            CancellationToken token)
        {
            // A zero drawing id or a null list is rejected before any database access; an empty
            // list passes this check and goes on to the merge.
            if (drawingId == 0 || revisions == null)
            {
                return new MergeResult<DrawingRevision>
                {
                    HasError = true,
                    MergeMessage = $"Failed to merge revision records. Missing drawing id or revisions."
                };
            }
            try
            {
                var currentRevisions = await GetDrawingRevisions(drawingId, token).ConfigureAwait(false);
                if (currentRevisions == null)
                {
                    // A null read is kept apart from an empty one: with no rows the merge still
                    // runs against an empty current set.
                    Logger?.Log($"[ERROR] - MergeAllForDrawing - Failed to get current revisions");
                    return new MergeResult<DrawingRevision>
                    {
                        HasError = true,
                        MergeMessage = $"Failed to merge revision records. Failed to get current revisions."
                    };
                }
                return await this.Merge(currentRevisions, revisions, token);
            }
            catch (Exception ex)
            {
                // Because the catch takes every Exception, a cancellation through the token also
                // ends here and is reported as a failed merge rather than rethrown; only the
                // exception message is logged.
                Logger?.Log($"[ERROR] - MergeAllForDrawing - {ex.Message}");
                return new MergeResult<DrawingRevision>
                {
                    HasError = true,
                    MergeMessage = $"Failed to merge revision records. Exception was thrown."
                };
            }
        }
    }
}
