/*
 * Reads and writes AlbumContent rows through the Query, Execute, ExecuteScalarAsync and
 * RunInTransaction helpers inherited from BaseRepository. The listing, lookup and count queries
 * skip soft-deleted rows (IsDeleted = 0). The paging and count queries also skip rows flagged
 * IsPendingDelete, so the count matches the rows that paging can reach. The sync methods find a
 * record by ClientId inside one transaction, then insert, update or delete it according to its
 * flags. The two FindQuery overrides give the base class its lookup expressions, matching by
 * ClientId or by primary key.
 */
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Helpers;
using Field.Models;
using Field.Models.PhotoManagement;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System;
using System.Threading.Tasks;
using System.Threading;
using IRepository = Field.Mobile.Common.Services.Interfaces.IRepository<Field.Models.PhotoManagement.AlbumContent>;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class AlbumContentRepository : BaseRepository<AlbumContent, long>, IAlbumContentRepository, IRepository
    {
        /// <summary>
        /// Returns the non-deleted children of albumId, including rows pending delete, ordered by
        /// ObjectTypeId and then newest first. The join is on ac.Id = al.Id, so AlbumType is filled
        /// only for content rows whose Id matches an Album row and is null otherwise.
        /// </summary>
        public async Task<List<AlbumContent>> GetAlbumContentsByParentId(long albumId, CancellationToken token)
        {
            string sql = "SELECT ac.*, al.AlbumType as AlbumType\r\n" +
                        "FROM AlbumContent as ac\r\n" +
                        "LEFT JOIN Album as al\r\n" +
                        "ON ac.Id = al.Id\r\n" +
                        "WHERE ac.IsDeleted = 0 AND ac.ParentId == ?\r\n" +
                        "ORDER by ObjectTypeId, CreatedDateTime desc";

            var results = await Query<AlbumContent>(sql, token, albumId).ConfigureAwait(false);
            return results;
        }

        /// <summary>
        /// albumContentId is nullable; a null binds as SQL NULL, and "Id == NULL" matches no row,
        /// so the method returns null, as it does when no non-deleted row has that Id.
        /// </summary>
        public async Task<AlbumContent> GetAlbumContentById(long? albumContentId, CancellationToken token)
        {
            string sql = "SELECT *\r\n" +
                        "FROM AlbumContent\r\n" +
                        "WHERE IsDeleted = 0 AND Id == ?";

            var results = await Query<AlbumContent>(sql, token, albumContentId).ConfigureAwait(false);
            return results?.FirstOrDefault();
        }

        /// <summary>
        /// Same single-row lookup as GetAlbumContentById, keyed by the client-generated Guid
        /// instead of the server Id; returns null when no non-deleted row matches.
        /// </summary>
        public async Task<AlbumContent> GetAlbumContentByClientId(Guid clientId, CancellationToken token)
        {
            string sql = "SELECT *\r\n" +
                        "FROM AlbumContent\r\n" +
                        "WHERE IsDeleted = 0 AND ClientId == ?";

            var results = await Query<AlbumContent>(sql, token, clientId).ConfigureAwait(false);
            return results?.FirstOrDefault();
        }

        /// <summary>
        /// Hard-deletes every row of the project regardless of its IsDeleted or pending flags and
        /// returns the affected row count from Execute.
        /// </summary>
        public async Task<int> DeleteByProjectId(long projectId, CancellationToken token = default(CancellationToken))
        {
            token.ThrowIfCancellationRequested();

            // A project id of 0 is logged and rejected with a count of 0, so an unset id never
            // reaches the DELETE.
            if (projectId == 0)
            {
                Logger?.Log($"[ERROR] - [{nameof(AlbumContent)}.{nameof(DeleteByProjectId)}] - " +
                            $"Invalid project id : {projectId}");

                return 0;
            }

            string sql = "DELETE\r\n" +
                         "FROM AlbumContent\r\n" +
                         "WHERE ProjectId == ?";

            int result = await Execute(sql, token, projectId).ConfigureAwait(false);

            return result;
        }

        /// <summary>
        /// Hard-deletes every child of the given parent, including rows still pending send or
        /// delete; the affected count is discarded.
        /// </summary>
        public async Task DeleteAlbumContentsByParentId(long identifier, CancellationToken token)
        {
            string sql = "DELETE\r\n" +
                        "FROM AlbumContent\r\n" +
                        "WHERE ParentId == ?";
            await Execute(sql, token, identifier).ConfigureAwait(false);

        }

        /// <summary>
        /// Only albumId is a bound parameter; limit and skip are written into the SQL text. For
        /// example, limit 20 and skip 40 give rows 41–60 of the ordered set. The Photo and
        /// Thumbnail left joins on ClientId fill PhotoClientId and LocalThumbnailFilePath, which
        /// stay null when there is no matching row.
        /// </summary>
        public async Task<List<AlbumContent>> GetPagedAlbumContentById(long albumId, int limit, int skip, CancellationToken token)
        {
            string sql = $"SELECT ac.*,\r\n" +
                         $"     ph.ClientId as PhotoClientId,\r\n" +
                         $"     thumbnail.FilePath as LocalThumbnailFilePath\r\n" +
                         $"     FROM {nameof(AlbumContent)} as ac\r\n" +
                         $"     LEFT JOIN {nameof(Photo)} as ph ON ac.ClientId = ph.ClientId\r\n" +
                         $"     LEFT JOIN {nameof(Thumbnail)} as thumbnail ON ac.ClientId = thumbnail.SourceClientId\r\n" +
                         $"     WHERE ac.IsDeleted = 0 AND ac.IsPendingDelete = 0 AND ac.ParentId == ?\r\n" +
                         $"     ORDER by ac.ObjectTypeId asc, ac.CreatedDateTime desc\r\n" +
                         $"     LIMIT {limit}\r\n" +
                         $"     OFFSET {skip}";

            var results = await Query<AlbumContent>(sql, token, albumId).ConfigureAwait(false);
            return results;
        }


        /// <summary>
        /// Uses the same IsDeleted, IsPendingDelete and ParentId filter as
        /// GetPagedAlbumContentById, so the total matches the pages. For example, a count of 45
        /// with a limit of 20 means three pages, with skip values 0, 20 and 40.
        /// </summary>
        public async Task<int> GetAlbumContentCount(long albumId, CancellationToken token)
        {
            string sql = "SELECT COUNT(Id)\r\n" +
                        "FROM AlbumContent\r\n" +
                        "WHERE IsDeleted = 0 AND IsPendingDelete = 0 AND ParentId == ?\r\n" +
                        "ORDER by ObjectTypeId asc";

            var results = await ExecuteScalarAsync(sql, token, albumId).ConfigureAwait(false);
            return results;
        }

        /// <summary>
        /// Takes a single row, ordered by the highest ObjectTypeId first and only then by the
        /// newest CreatedDateTime. A row with ObjectTypeId 2 therefore beats a newer row with
        /// ObjectTypeId 1. Rows pending delete are not excluded. Returns null for an empty album or
        /// a null albumId.
        /// </summary>
        public async Task<AlbumContent> GetMostRecentPhotoFromAlbum(long? albumId, CancellationToken token)
        {
            string sql = "SELECT *\r\n" +
                        "FROM AlbumContent\r\n" +
                        "WHERE IsDeleted = 0 AND ParentId == ?\r\n" +
                        "ORDER BY ObjectTypeId DESC, CreatedDateTime DESC  \r\n" +
                        "LIMIT 1";

            var results = await Query<AlbumContent>(sql, token, albumId).ConfigureAwait(false);
            return results?.FirstOrDefault();
        }

        /// <summary>
        /// Scans the whole table across all albums, with no IsDeleted filter, and returns an empty
        /// list rather than null.
        /// </summary>
        public async Task<List<AlbumContent>> GetRecordsPendingDeleteAsync(CancellationToken token)
        {
            token.ThrowIfCancellationRequested();

            string sql = "SELECT * \r\n" +
                         "FROM AlbumContent\r\n" +
                         "WHERE IsPendingDelete == 1";

            var results = await Query<AlbumContent>(sql, token).ConfigureAwait(false);
            return results ?? new List<AlbumContent>();
        }

        /// <summary>
        /// Stamps ThumbnailUri and the current UTC time on every row with this ClientId. When no
        /// row matches, nothing changes and no row is inserted.
        /// </summary>
        public async Task UpsertThumbnailUri(Guid clientId, string thumbnailUri, CancellationToken token)
        {
            token.ThrowIfCancellationRequested();

            string sql = "UPDATE AlbumContent \r\n" +
                         "SET ThumbnailUri = ?, ThumbnailUriCreationDateTime = ?\r\n" +
                         "WHERE ClientId == ?";

            // set the creation date time
            DateTime currentDateTime = DateTime.UtcNow;

            // updating a specific column will not have any side effects
            await Query<AlbumContent>(sql, token, thumbnailUri, currentDateTime, clientId).ConfigureAwait(false);
        }

        /// <summary>
        /// Runs as one transaction so the lookup and the write see the same state. The existing row
        /// only decides between insert and update. What gets written is a mapped copy of item, so
        /// every column takes item's values.
        /// </summary>
        public async Task UpsertByClientId(AlbumContent item, CancellationToken token)
        {
            await RunInTransaction(trans =>
            {
                var existingRecord = trans.Find<AlbumContent>(record => record.ClientId.Equals(item.ClientId));
                if (existingRecord == null)
                {
                    trans.Insert(item);
                }
                else
                {
                    existingRecord = TeamMapper.Instance.Map<AlbumContent, AlbumContent>(item);
                    trans.Update(existingRecord);
                }
            }, token).ConfigureAwait(false);
        }

        /// <summary>
        /// Handles the server's acknowledgement of a record. A row flagged IsPendingDelete is now
        /// removed locally for good. Any other row is marked as sent and saved. An unknown ClientId
        /// is a no-op.
        /// </summary>
        public async Task UpdateFromServer(Guid clientId, CancellationToken token)
        {
            await RunInTransaction(trans =>
            {
                var existingRecord = trans.Find<AlbumContent>(record => record.ClientId.Equals(clientId));
                if (existingRecord == null)
                {
                    return;
                }

                if (existingRecord.IsPendingDelete)
                {
                    trans.Delete(existingRecord);
                }
                else
                {
                    existingRecord.MarkAsSent();
                    trans.Update(existingRecord);
                }
            }, token).ConfigureAwait(false);
        }

        /// <summary>
        /// Items are matched only by ClientId, even when a server Id is set.
        /// </summary>
        protected override Expression<Func<AlbumContent, bool>> FindQuery(AlbumContent item)
        {
            return FindQueryByClientId(item.ClientId);
        }

        private Expression<Func<AlbumContent, bool>> FindQueryByClientId(Guid clientId)
        {
            return a => a.ClientId == clientId;
        }

        /// <summary>
        /// Matches by the long primary key Id.
        /// </summary>
        protected override Expression<Func<AlbumContent, bool>> FindQueryById(long id)
        {
            return a => a.Id == id;
        }
    }
}
