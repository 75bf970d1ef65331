/*
 * Reads and writes DrawingVersion rows through the inherited Query, Execute, Delete and
 * RunInTransaction helpers, with SQL whose ? placeholders are bound in the order the arguments are
 * passed. Lookups go by drawing, revision, project or row Id. Sync code calls
 * GetAllRecordsPendingSend to find rows to send, then UpdateFromServer or UpdateFailedToSend to
 * record how each send went. UpdateVersionRetainAnnotsAndSyncState takes incoming rows but keeps
 * each stored row's annotations and sync state. FindQuery and FindQueryById match on the numeric
 * Id, which is the key of the base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Repositories;
using Field.Models.Drawings;

namespace Field.Mobile.DatabaseModule.Repositories
{
    /// <summary>
    /// Repository for querying the Drawing Version Repository
    /// </summary>
    public class DrawingVersionRepository : BaseRepository<DrawingVersion, long>, IDrawingVersionRepository
    {
        /// <summary>
        /// Returns every version of the drawing, including rows flagged IsDeleted, because the
        /// query does not filter on that column.
        /// </summary>
        public async Task<List<DrawingVersion>> GetDrawingVersionsByDrawingId(long drawingId,
            CancellationToken token)
        {
            string sql = @"SELECT *
                      FROM DrawingVersion
                      WHERE DrawingId == ?";

            var versions = await Query<DrawingVersion>(sql, token, drawingId).ConfigureAwait(false);
            return versions;
        }

        /// <summary>
        /// Filters on DrawingRevisionId, as GetLatestDrawingVersionForRevision does.
        /// </summary>
        public async Task<List<DrawingVersion>> GetDrawingVersionsByRevisionId(long drawingId, long revisionId,
            CancellationToken token)
        {
            string sql = @"SELECT *
                      FROM DrawingVersion
                      WHERE DrawingId == ? AND DrawingRevisionId == ?";

            var versions = await Query<DrawingVersion>(sql, token, drawingId, revisionId).ConfigureAwait(false);
            return versions;
        }

        /// <summary>
        /// Skips deleted rows and keeps the highest VersionNumber; for example, versions 1, 2 and 3
        /// with 3 deleted give version 2. Returns null when no live version exists.
        /// </summary>
        public async Task<DrawingVersion> GetLatestDrawingVersionForRevision(long drawingId, long revisionId, CancellationToken token)
        {
            string sql = @"SELECT * FROM DrawingVersion
                            WHERE DrawingId = ? AND 
		                    DrawingRevisionId = ? AND 
		                    IsDeleted = 0
	                        ORDER BY VersionNumber DESC
	                        LIMIT 1";

            var queryResult = await Query<DrawingVersion>(sql, token, drawingId, revisionId).ConfigureAwait(false);
            // The query has LIMIT 1, so the list holds at most one row, and FirstOrDefault turns
            // an empty list into null.
            var result = queryResult.FirstOrDefault();
            return result;
        }
        
        /// <summary>
        /// Returns null when no row has this Id.
        /// </summary>
        public async Task<DrawingVersion> GetDrawingVersionById(long versionId, CancellationToken token)
        {
            string sql = @"SELECT *
                      FROM DrawingVersion
                      WHERE Id == ?";
            var queryResult = await Query<DrawingVersion>(sql, token, versionId).ConfigureAwait(false);
            var result = queryResult.FirstOrDefault();
            return result;
        }

        /// <summary>
        /// LIMIT 1 is enough because only the existence of a matching row matters, so at most one
        /// row is loaded.
        /// </summary>
        public async Task<bool> IsVersionPendingSend(long drawingId, CancellationToken token)
        {
            // Check if there any versions that are pending send
            string sql = @"SELECT * 
                      FROM DrawingVersion 
                      WHERE IsPendingSend == 1 
                      AND DrawingId == ?
                      LIMIT 1";

            var results = await Query<DrawingVersion>(sql, token, drawingId).ConfigureAwait(false);
            var any = results.Any();
            return any;
        }

        public async Task<List<DrawingVersion>> GetAllRecordsPendingSend(CancellationToken token)
        {
            string sql = @"SELECT * 
                      FROM DrawingVersion 
                      WHERE IsPendingSend == 1";

            var results = await Query<DrawingVersion>(sql, token).ConfigureAwait(false);
            // Callers get an empty list rather than null when the query gives back nothing.
            return results ?? new List<DrawingVersion>();
        }

        protected override Expression<Func<DrawingVersion, bool>> FindQuery(DrawingVersion item)
        {
            return FindQueryById(item.Id);
        }

        protected override Expression<Func<DrawingVersion, bool>> FindQueryById(long id)
        {
            return d => d.Id == id;
        }
        
        /// <summary>
        /// Each matching row is removed with a separate Delete call, one awaited after another, so
        /// the project's versions are removed one row at a time.
        /// </summary>
        public async Task DeleteDrawingsVersionsByProject(int  projectId, CancellationToken token)
        {
            string sql = @"SELECT *
                      FROM DrawingVersion
                      WHERE ProjectId == ?";
            var records = await Query<DrawingVersion>(sql, token,projectId);
            foreach (var record in records)
            {
                await Delete(record, token).ConfigureAwait(false);
            }
        }
        
        public async Task<List<DrawingVersion>> GetDrawingVersionsByProjectId(int projectId,
            CancellationToken token)
        {
            string sql = @"SELECT *
                      FROM DrawingVersion
                      WHERE ProjectId == ?";

            var versions = await Query<DrawingVersion>(sql, token, projectId).ConfigureAwait(false);
            return versions ?? new List<DrawingVersion>();
        }
        
        /// <summary>
        /// Only the Annotations column is selected, so the other properties of the mapped object
        /// are not read. The result is null when the row is missing.
        /// </summary>
        public async Task<string> GetDrawingVersionAnnotations(long versionId, CancellationToken token)
        {
            string sql = @"SELECT Annotations 
                         FROM DrawingVersion
                         WHERE Id == ?";
            var results = await Query<DrawingVersion>(sql, token, versionId).ConfigureAwait(false);
            var version = results.FirstOrDefault();
            var result = version?.Annotations;
            return result;
        }

        /// <summary>
        /// Sets the stored annotations to an empty string rather than NULL.
        /// </summary>
        public async Task ClearDrawingVersionAnnotations(long versionId, CancellationToken token)
        {
            string sql = @"UPDATE DrawingVersion
                      SET Annotations = ''
                      WHERE Id == ?";
            await Query<DrawingVersion>(sql, token, versionId).ConfigureAwait(false);
        }

        public async Task UpdateDrawingVersionAnnotations(long versionId, string annotations, CancellationToken token)
        {
            string sql = @"UPDATE DrawingVersion
                      SET Annotations = ?
                      WHERE Id == ?";
            await Execute(sql, token, annotations, versionId).ConfigureAwait(false);
        }

        /// <summary>
        /// Each version is handled in its own RunInTransaction call, not in one transaction for the
        /// whole list. The objects in the list are changed in place.
        /// </summary>
        public async Task UpdateVersionRetainAnnotsAndSyncState(List<DrawingVersion> versions, CancellationToken token)
        {
            foreach (var version in versions)
            {
                await RunInTransaction(trans =>
                {
                    // A version that is not yet stored is inserted as given, with its own
                    // annotations and sync state.
                    var dbVersion = trans.Find<DrawingVersion>(record => record.Id.Equals(version.Id));

                    if (dbVersion == null)
                    {
                        trans.Insert(version);
                    }
                    else
                    {
                        // The stored annotations and sync state are put onto the incoming object
                        // first, so that copying it back into dbVersion writes back the row's own
                        // values for these fields.
                        version.Annotations = dbVersion.Annotations;
                        version.CopySyncState(dbVersion);
                        dbVersion.Copy(version);
                        trans.Update(dbVersion);
                    }
                }, token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Looks the row up by ClientId, then by a non-zero Id; a server reply for a row not found
        /// locally is ignored. After copying, annotations are cleared and the row is marked sent.
        /// </summary>
        public async Task UpdateFromServer(DrawingVersion version, CancellationToken token)
        {
            await RunInTransaction(trans =>
                {
                    var dbVersion = trans.Find<DrawingVersion>(record => record.ClientId.Equals(version.ClientId));

                    // An Id of 0 is not used for the fallback lookup by Id.
                    if (dbVersion == null && version.Id != 0)
                    {
                        dbVersion = trans.Find<DrawingVersion>(record => record.Id.Equals(version.Id));
                    }

                    if (dbVersion != null)
                    {
                        // When the row was found by Id, this gives the incoming object the stored
                        // ClientId, so the copy keeps the local ClientId.
                        version.ClientId = dbVersion.ClientId;
                        dbVersion.Copy(version);
                        dbVersion.Annotations = string.Empty;
                        dbVersion.MarkAsSent();
                        trans.Update(dbVersion);
                    }
                }, token)
                .ConfigureAwait(false);
        }

        /// <summary>
        /// Only the send state changes here. None of the incoming field values are copied, and a
        /// ClientId with no stored row is ignored.
        /// </summary>
        public async Task UpdateFailedToSend(DrawingVersion version, CancellationToken token)
        {
            await RunInTransaction(trans =>
                {
                    var dbVersion = trans.Find<DrawingVersion>(record => record.ClientId.Equals(version.ClientId));
                    if (dbVersion != null)
                    {
                        dbVersion.MarkAsFailedSend();
                        trans.Update(dbVersion);
                    }
                }, token)
                .ConfigureAwait(false);
        }
    }
}
