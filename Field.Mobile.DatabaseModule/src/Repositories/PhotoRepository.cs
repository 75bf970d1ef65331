/*
 * Stores and reads Photo rows in the local SQLite database through the query, execute and
 * transaction helpers of BaseRepository. Reads select photos by project, album or client id, or by
 * the sync flags IsPendingSend, IsPendingDelete and HasSendError, which mark what still has to be
 * pushed. Each write that first looks a row up by ClientId runs inside RunInTransaction, so the
 * lookup and the write happen together. The paged list and the count both start from a base query
 * and append one clause per PhotoListFilter condition. Every ? they add gets a matching positional
 * argument, in order.
 */
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Models;
using Field.Models.PhotoManagement;
using SQLite;
using Field.Mobile.Common.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class PhotoRepository : BaseRepository<Photo, long>,
        IPhotoRepository,
        IRepository<Photo>
    {
        /// <summary>
        /// Returns every photo of the project, newest CreatedDateTime first, with no deleted or
        /// authorization filtering.
        /// </summary>
        public async Task<List<Photo>> GetPhotosByProjectId(long projectId, CancellationToken token)
        {
            var sql = @"SELECT *
                      FROM Photo
                      WHERE ProjectId == ?
                      ORDER by CreatedDateTime desc";

            return await Query<Photo>(sql, token, projectId).ConfigureAwait(false);
        }

        /// <summary>
        /// The id is nullable and is passed straight to the query; the first matching row is
        /// returned, or null when none matches.
        /// </summary>
        public async Task<Photo> GetPhotoById(long? photoId, CancellationToken token)
        {
            var sql = @"SELECT *
                      FROM Photo
                      WHERE Id == ?";

            var result = await Query<Photo>(sql, token, photoId).ConfigureAwait(false);
            return result.FirstOrDefault();
        }

        protected override Expression<Func<Photo, bool>> FindQuery(Photo item)
        {
            // Because && binds tighter than ||, a row matches when it has the item's Id and that
            // Id is nonzero, or when it has the item's ClientId whatever its Id. A stored row with
            // Id 0 is therefore found only by ClientId.
            return (a => a.Id != 0 && a.Id == item.Id || a.ClientId == item.ClientId);
        }

        protected override Expression<Func<Photo, bool>> FindQueryById(long id)
        {
            return (d => d.Id == id);
        }

        public async Task<List<Photo>> GetRecordsWithSendErrorAsync(CancellationToken token)
        {
            // The token is checked before any SQL runs; the null-coalescing return gives callers
            // an empty list instead of null.
            token.ThrowIfCancellationRequested();

            var sql = @"SELECT * 
                         FROM Photo
                         WHERE HasSendError == 1";

            var results = await Query<Photo>(sql, token).ConfigureAwait(false);

            return results ?? new List<Photo>();
        }

        public async Task<List<Photo>> GetPhotosPendingSend(CancellationToken token)
        {
            token.ThrowIfCancellationRequested();

            var sql = @"SELECT * 
                      FROM Photo 
                      WHERE IsPendingSend == 1";

            var results = await Query<Photo>(sql, token).ConfigureAwait(false);

            return results ?? new List<Photo>();
        }

        public async Task<List<Photo>> GetPhotosPendingDelete(CancellationToken token)
        {
            // Same pattern as the pending-send read, for the delete queue.
            var sql = @"SELECT * 
                      FROM Photo 
                      WHERE IsPendingDelete == 1";

            var results = await Query<Photo>(sql, token).ConfigureAwait(false);

            return results ?? new List<Photo>();
        }

        public async Task<List<Photo>> GetAllRecordsPendingSend(CancellationToken token)
        {
            token.ThrowIfCancellationRequested();

            // Combines both push queues, so a photo marked for send and for delete still appears
            // once.
            var sql = @"SELECT * 
                      FROM Photo 
                      WHERE IsPendingSend == 1
                      OR IsPendingDelete == 1";

            var results = await Query<Photo>(sql, token).ConfigureAwait(false);

            return results ?? new List<Photo>();
        }

        public async Task<bool> HasRecordsPendingPush(CancellationToken token)
        {
            token.ThrowIfCancellationRequested();

            // Counts rows in either push queue: a count of 3 gives true, a count of 0 gives false.
            var sql = @"select count(Id)
                         from Photo
                         where IsPendingSend == 1 
                         or IsPendingDelete == 1";

            var result = await ExecuteScalarAsync(sql, token).ConfigureAwait(false);

            return result > 0;
        }

        public async Task<int> DeleteByProjectId(long projectId, CancellationToken token = default)
        {
            token.ThrowIfCancellationRequested();

            // Only id 0 is rejected, with a log entry and a result of 0; any other value, negative
            // ones included, reaches the DELETE.
            if (projectId == 0)
            {
                Logger?.Log($"[ERROR] - [{nameof(Photo)}.{nameof(DeleteByProjectId)}] - Invalid project id : {projectId}");
                return 0;
            }

            var sql = @"DELETE
                         FROM Photo
                         WHERE ProjectId == ?";

            var result = await Execute(sql, token, projectId).ConfigureAwait(false);
            return result;
        }

        public async Task UpdateFailedToSend(Guid clientId, CancellationToken token)
        {
            // The find and the update share one transaction; a client id with no stored photo
            // leaves the table unchanged.
            await RunInTransaction(trans =>
            {
                var photo = trans.Find<Photo>(record => record.ClientId.Equals(clientId));
                if (photo != null)
                {
                    photo.MarkAsFailedSend();
                    trans.Update(photo);
                }

            }, token).ConfigureAwait(false);
        }

        public async Task<Photo> GetPhotoByClientId(Guid clientId, CancellationToken token)
        {
            token.ThrowIfCancellationRequested();

            // The left join keeps photos that have no thumbnail, whose LocalThumbnailFilePath is
            // then null; if several thumbnails share the source id, FirstOrDefault keeps the first
            // row.
            var sql = @"SELECT ph.*,
                      thumbnail.FilePath as LocalThumbnailFilePath
                      FROM Photo as ph
                      LEFT JOIN Thumbnail as thumbnail ON ph.ClientId = thumbnail.SourceClientId
                      WHERE ph.ClientId == ?";

            var results = await Query<Photo>(sql, token, clientId).ConfigureAwait(false);

            return results?.FirstOrDefault();
        }

        public async Task UpsertByClientId(Photo item, CancellationToken token)
        {
            await RunInTransaction(trans =>
            {
                // Looks the row up by ClientId only, not through FindQuery. A new client id
                // inserts the item as it is.
                var photo = trans.Find<Photo>(record => record.ClientId.Equals(item.ClientId));
                if (photo is null)
                {
                    trans.Insert(item);
                }
                else
                {
                    // For an existing client id, Copy is called on the stored row with the
                    // incoming item, and that stored row is written back.
                    photo.Copy(item);
                    trans.Update(photo);
                }

            }, token).ConfigureAwait(false);
        }

        public async Task UpdateFromServer(Photo newPhoto, CancellationToken token)
        {
            await RunInTransaction(trans =>
            {
                var oldPhoto = trans.Find<Photo>(record => record.ClientId.Equals(newPhoto.ClientId));

                // Server photos with no local counterpart are ignored, and nothing is inserted.
                if (oldPhoto is null)
                {
                    return;
                }

                // A row already marked for local deletion is removed rather than overwritten, so a
                // pending local delete takes precedence over the server copy.
                if (oldPhoto.IsPendingDelete)
                {
                    trans.Delete(oldPhoto);
                }
                else
                {
                    // Otherwise the incoming object, not the stored row, is marked sent and
                    // written; the stored row serves only for the lookup and the pending-delete
                    // check.
                    newPhoto.MarkAsSent();
                    trans.Update(newPhoto);
                }

            }, token).ConfigureAwait(false);
        }

        public async Task<IEnumerable<Photo>> GetPhotosByParentAlbumId(long albumId, CancellationToken token = default)
        {
            // Ids of zero or below return an empty sequence without touching the database.
            if (albumId <= 0)
            {
                System.Diagnostics.Debug.WriteLine("Invalid album id");
                return Enumerable.Empty<Photo>();
            }

            string sql = @"SELECT * 
                      FROM Photo 
                      WHERE ParentId == ?";
            return await Query<Photo>(sql, token, albumId).ConfigureAwait(false);
        }
        public async Task<List<Contact>> GetTakenByProjectId(int projectId, CancellationToken token = default)
        {

            // Lists each contact who created at least one photo in the project; DISTINCT collapses
            // a contact with many photos into one row.
            var sql = @"SELECT DISTINCT Contact.* 
                      FROM Contact 
                      INNER JOIN Photo ON Photo.CreatedByGlobalUserId == Contact.GlobalUserId 
                      WHERE Photo.ProjectId == ?";

            return await Query<Contact>(sql, token, projectId).ConfigureAwait(false);
        }

        public async Task<List<Photo>> ReadFilteredPhotosForProject(int projectId, PhotoListFilter filter, int limit, int skip, CancellationToken token)
        {
            // Builds the same query as GetPagedPhotos. args starts with projectId to match the
            // first ? of the base query, and the builder appends the TakenBy ids after it.
            var args = new List<object> { projectId };
            var sql = GetFilteredPhotosQuery(projectId, filter, limit, skip, args);

            var results = await Query<Photo>(sql, token, args.ToArray()).ConfigureAwait(false);
            return results;
        }

        public async Task<List<Photo>> ReadFilteredTagsPhotosForProject(long projectId, PhotoListFilter filter, List<Guid> ids, int limit, int skip, CancellationToken token)
        {
            var args = new List<object> { projectId };
            // Selects only Photo columns, with no thumbnail join and no IsPendingDelete condition.
            var sql = @"SELECT distinct Photo.*
                        FROM Photo 
                        WHERE Photo.IsDeleted = 0
                        AND Photo.ActionAuthorization != 0
                        AND Photo.ProjectId == ?";

            //Filter by tag ids
            if (ids != null && ids.Any())
                sql += " AND Photo.ClientId IN (" + string.Join(",", ids.Select(c => c.ToString().SurroundWithQuotes())) + ")";

            //Filter by TakenBy
            if (filter.TakenBy != null && filter.TakenBy.Any())
            {
                // Adds one ? per TakenBy id and adds the ids to args in the same order: two ids
                // give IN (?,?) and args [projectId, id1, id2].
                sql += " AND Photo.CreatedByGlobalUserId IN (" + string.Join(",", filter.TakenBy.Select(c => "?")) + ")";
                args.AddRange(filter.TakenBy);
            }


            //Filter by DueDate
            if (filter.DueDate != null)
            {
                // The date clause is appended as GetWhereClauseForDate returns it; no arguments
                // are added for it.
                sql += GetWhereClauseForDate("Photo.CreatedDateTime", filter.DueDate.FilterType, filter.DueDate.FromDate,
                    filter.DueDate.ToDate);
            }


            //paging
            sql += @" ORDER BY CreatedDateTime desc" +
                   $" LIMIT {limit} " +
                   $" OFFSET {skip}";


            // The paging clause is the same as in GetFilteredPhotosQuery.
            return await Query<Photo>(sql, token, args.ToArray()).ConfigureAwait(false);

        }

        public async Task<int> GetPhotosCount(int projectId, PhotoListFilter filter, CancellationToken token)
        {
            var args = new List<object> { projectId };
            // Uses the same photo conditions as GetFilteredPhotosQuery. A null filter counts every
            // undeleted, authorized photo of the project that is not pending delete.
            var sql = @"SELECT COUNT(Id)FROM Photo 
                      WHERE IsDeleted = 0 
                      AND IsPendingDelete = 0 
                      AND Photo.ActionAuthorization != 0
                      AND ProjectId == ?";
            //Build The Where clause based on the Filter paramters
            //Add where clause based on filters

            //get the photos based on the filtered tags
            if (filter != null)
            {
                //Filter by Tags
                if (filter.Tags != null && filter.Tags.Any())
                {
                    // With tags, the query is replaced by a join through Relationship to Tag.
                    // COUNT(DISTINCT Id) keeps a photo linked to several chosen tags from being
                    // counted more than once. The TakenBy and date clauses below are appended to
                    // either form.
                    sql = @"SELECT COUNT(DISTINCT Id)
                        FROM Photo 
                        LEFT JOIN Relationship ON Photo.ClientId == Relationship.EntityClientId
                        INNER JOIN Tag on Relationship.RelatedEntityClientId = Tag.ClientId
                        WHERE Relationship.IsPendingDelete == 0
                        AND Relationship.IsDeleted == 0
                        AND Photo.IsDeleted = 0 
                        AND Photo.ActionAuthorization != 0
                        AND Photo.ProjectId == ?";
                    // Tag client ids go into the text as quoted literals, not as ? arguments, so
                    // args stays aligned with the placeholders the TakenBy clause adds.
                    sql += " AND Tag.ClientId IN (" + string.Join(",", filter.Tags.Select(c => c.ClientId.ToString().SurroundWithQuotes())) + ")";

                }

                //Filter by TakenBy
                if (filter.TakenBy != null && filter.TakenBy.Any())
                {
                    sql += " AND Photo.CreatedByGlobalUserId IN (" + string.Join(",", filter.TakenBy.Select(c => "?")) + ")";
                    args.AddRange(filter.TakenBy);
                }
                //Filter by DueDate
                if (filter.DueDate != null)
                {
                    sql += GetWhereClauseForDate("Photo.CreatedDateTime", filter.DueDate.FilterType,
                        filter.DueDate.FromDate,
                        filter.DueDate.ToDate);
                }
            }

            sql += @" ORDER BY CreatedDateTime desc";

            return await ExecuteScalarAsync(sql, token, args.ToArray()).ConfigureAwait(false);
        }

        public async Task<List<Photo>> GetPagedPhotos(int projectId, PhotoListFilter filter, int limit, int skip, CancellationToken token)
        {

            var args = new List<object> { projectId };
            var sql = GetFilteredPhotosQuery(projectId, filter, limit, skip, args);

            var results = await Query<Photo>(sql, token, args.ToArray()).ConfigureAwait(false);
            return results;
        }

        private string GetFilteredPhotosQuery(int projectId, PhotoListFilter filter, int limit, int skip, List<object> args)
        {
            //Build The Where clause based on the Filter parameters
            //Add where clause based on filters
            var sql = @"SELECT Photo.*,
                      thumbnail.FilePath as LocalThumbnailFilePath
                      FROM Photo
                      LEFT JOIN Thumbnail as thumbnail ON Photo.ClientId = thumbnail.SourceClientId
                      WHERE Photo.IsDeleted = 0 
                      AND Photo.IsPendingDelete = 0 
                      AND Photo.ActionAuthorization != 0
                      AND Photo.ProjectId == ?";

            // A null filter leaves the base query unchanged: undeleted, authorized photos of the
            // project that are not pending delete, each with its thumbnail path.
            if (filter != null)
            {
                //get the photos based on the filtered tags
                if (filter.Tags != null && filter.Tags.Any())
                {
                    // With tags the base text is replaced. The inner join to Tag drops photos with
                    // no chosen tag, and DISTINCT removes the duplicate rows a photo with several
                    // chosen tags would give. Here the pending-delete check applies to the
                    // Relationship row.
                    sql = @"SELECT distinct Photo.*,
                        thumbnail.FilePath as LocalThumbnailFilePath
                        FROM Photo
                        LEFT JOIN Thumbnail as thumbnail ON Photo.ClientId = thumbnail.SourceClientId
                        LEFT JOIN Relationship ON Photo.ClientId == Relationship.EntityClientId
                        INNER JOIN Tag on Relationship.RelatedEntityClientId = Tag.ClientId
                        WHERE Relationship.IsPendingDelete == 0
                        AND Relationship.IsDeleted == 0
                        AND Photo.IsDeleted = 0
                        AND Photo.ActionAuthorization != 0
                        AND Photo.ProjectId == ?";
                    // Tags are written as quoted literals and add no entry to args, so the TakenBy
                    // values that follow still line up with their ? marks.
                    sql += " AND Tag.ClientId IN (" + string.Join(",", filter.Tags.Select(c => c.ClientId.ToString().SurroundWithQuotes())) + ")";

                }

                //Filter by TakenBy
                if (filter.TakenBy != null && filter.TakenBy.Any())
                {
                    sql += " AND Photo.CreatedByGlobalUserId IN (" + string.Join(",", filter.TakenBy.Select(c => "?")) + ")";
                    args.AddRange(filter.TakenBy);
                }

                //Filter by DueDate
                if (filter.DueDate != null)
                {
                    sql += GetWhereClauseForDate("Photo.CreatedDateTime", filter.DueDate.FilterType,
                        filter.DueDate.FromDate,
                        filter.DueDate.ToDate);
                }
            }

            //paging
            sql += @" ORDER BY CreatedDateTime desc" +
                   $" LIMIT {limit} " +
                   $" OFFSET {skip}";

            // LIMIT and OFFSET are written into the text from the two ints: limit 20 with skip 40
            // returns rows 41 to 60 of the newest-first order.
            return sql;
        }
    }
}
