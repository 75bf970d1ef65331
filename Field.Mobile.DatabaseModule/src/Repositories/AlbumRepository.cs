/*
 * Reads and writes Album rows through the helpers inherited from BaseRepository. It provides
 * lookups by project, by Id and for a project's root album, which is the row with ParentId 1. It
 * also queries the sync flags IsPendingSend, IsPendingDelete and HasSendError, and those flag
 * queries return an empty list instead of null. UpdateFailedToSend does its find and update inside
 * one RunInTransaction call. FindQuery matches an album by its server Id when that Id is non-zero,
 * and by ClientId in every case.
 */
using Field.Models.PhotoManagement;
using Field.Mobile.Common.Repositories;
using System.Collections.Generic;
using System.Linq;
using System;
using System.Threading.Tasks;
using System.Threading;
using IRepository = Field.Mobile.Common.Services.Interfaces.IRepository<Field.Models.PhotoManagement.Album>;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class AlbumRepository : BaseRepository<Album, long>,
                                    IAlbumRepository, IRepository
    {
        /// <summary>
        /// Returns every album of the project with no IsDeleted or pending-flag filter and no ORDER
        /// BY, so row order is whatever the database yields.
        /// </summary>
        public async Task<List<Album>> GetAlbumsByProjectId(long projectId, CancellationToken token)
        {
            string sql = "SELECT *\r\n" +
                        "FROM Album\r\n" +
                        "WHERE ProjectId == ?";

            var results = await Query<Album>(sql, token, projectId).ConfigureAwait(false);
            return results;
        }

        /// <summary>
        /// The root album is the project's row whose ParentId is 1; if several rows qualify, only
        /// the first returned is used. This is the same SQL as both GetRootAlbumByProjectId
        /// overloads.
        /// </summary>
        public async Task<Album> GetRootAlbumById(int projectId, CancellationToken token)
        {
            string sql = "SELECT *\r\n" +
                        "FROM Album\r\n" +
                        "WHERE ProjectId == ? AND ParentId == 1";

            var results = await Query<Album>(sql, token, projectId).ConfigureAwait(false);
            return results?.FirstOrDefault();
        }

        /// <summary>
        /// A null albumId binds as SQL NULL and matches nothing, so the result is null.
        /// </summary>
        public async Task<Album> GetAlbumById(long? albumId, CancellationToken token)
        {
            string sql = "SELECT *\r\n" +
                        "FROM Album\r\n" +
                        "WHERE Id == ?";

            var results = await Query<Album>(sql, token, albumId).ConfigureAwait(false);
            return results?.FirstOrDefault();
        }

        /// <summary>
        /// int overload; the long overload below runs the same root-album query.
        /// </summary>
        public async Task<Album> GetRootAlbumByProjectId(int projectId, CancellationToken token)
        {
            string sql = $"SELECT *\r\n" +
                         $"FROM Album\r\n" +
                         $"WHERE ProjectId == ? AND ParentId == 1";

            var results = await Query<Album>(sql, token, projectId).ConfigureAwait(false);
            return results?.FirstOrDefault();
        }

        /// <summary>
        /// Albums created or changed locally and still waiting to upload; an empty list rather than
        /// null when there are none.
        /// </summary>
        public async Task<List<Album>> GetAlbumsPendingSend(CancellationToken token)
        {
            token.ThrowIfCancellationRequested();

            string sql = "SELECT * \r\n" +
                         "FROM Album\r\n" +
                         "WHERE IsPendingSend == 1";

            var results = await Query<Album>(sql, token).ConfigureAwait(false);
            return results ?? new List<Album>();
        }

        /// <summary>
        /// Albums waiting for a server delete; an empty list rather than null when there are none.
        /// </summary>
        public async Task<List<Album>> GetAlbumsPendingDelete(CancellationToken token)
        {
            string sql = "SELECT * \r\n" +
                         "FROM Album \r\n" +
                         "WHERE IsPendingDelete == 1";

            var results = await Query<Album>(sql, token).ConfigureAwait(false);
            return results ?? new List<Album>();
        }

        /// <summary>
        /// Union of both pending flags; a row with both flags set appears once.
        /// </summary>
        public async Task<List<Album>> GetAllRecordsPendingSend(CancellationToken token)
        {
            token.ThrowIfCancellationRequested();

            string sql = "SELECT * \r\n" +
                         "FROM Album\r\n" +
                         "WHERE IsPendingSend == 1\r\n" +
                         "OR IsPendingDelete == 1";

            var results = await Query<Album>(sql, token).ConfigureAwait(false);
            return results ?? new List<Album>();
        }

        /// <summary>
        /// Counts rows with either pending flag and reduces the count to a bool: a count of 3 gives
        /// true and 0 gives false.
        /// </summary>
        public async Task<bool> HasRecordsPendingPush(CancellationToken token)
        {
            token.ThrowIfCancellationRequested();

            string sql = "select count(Id)\r\n" +
                         "from Album\r\n" +
                         "where IsPendingSend == 1 \r\n" +
                         "or IsPendingDelete == 1";

            var results = await ExecuteScalarAsync(sql, token).ConfigureAwait(false);
            bool hasRecordsPending = (results > 0);
            return hasRecordsPending;
        }

        /// <summary>
        /// Albums whose last upload failed, as flagged by MarkAsFailedSend; never null.
        /// </summary>
        public async Task<List<Album>> GetRecordsWithSendErrorAsync(CancellationToken token)
        {
            token.ThrowIfCancellationRequested();

            string sql = "SELECT * \r\n" +
                         "FROM Album\r\n" +
                         "WHERE HasSendError == 1";

            var results = await Query<Album>(sql, token).ConfigureAwait(false);
            return results ?? new List<Album>();
        }

        /// <summary>
        /// Same guard as the album-content version: project id 0 is logged and returns 0 without
        /// running the DELETE; otherwise it hard-deletes all the project's albums and returns the
        /// count.
        /// </summary>
        public async Task<int> DeleteByProjectId(long projectId, CancellationToken token = default(CancellationToken))
        {
            token.ThrowIfCancellationRequested();

            if (projectId == 0)
            {
                Logger?.Log($"[ERROR] - [{nameof(Album)}.{nameof(DeleteByProjectId)}] - " +
                            $"Invalid project id : {projectId}");

                return 0;
            }

            string sql = "DELETE\r\n" +
                         "FROM Album\r\n" +
                         "WHERE ProjectId == ?";

            var result = await Execute(sql, token, projectId).ConfigureAwait(false);
            return result;
        }

        /// <summary>
        /// An Id of 0 is never used as a match key, so an item with Id 0 is found only by ClientId.
        /// For example, {Id 0, ClientId G} matches only rows with ClientId G, while {Id 7, ClientId
        /// G} matches row 7 or any row with ClientId G.
        /// </summary>
        protected override System.Linq.Expressions.Expression<Func<Album, bool>> FindQuery(Album item)
        {
            return a => (a.Id != 0 && a.Id == item.Id) ||
                        a.ClientId == item.ClientId;
        }

        protected override System.Linq.Expressions.Expression<Func<Album, bool>> FindQueryById(long id)
        {
            return d => d.Id == id;
        }

        /// <summary>
        /// Records an upload failure on the stored row found by ClientId and saves it in the same
        /// transaction; an unknown ClientId is a no-op.
        /// </summary>
        public async Task UpdateFailedToSend(Guid clientId, CancellationToken token)
        {
            await RunInTransaction(trans =>
            {
                var existingRecord = trans.Find<Album>(record => record.ClientId.Equals(clientId));
                if (existingRecord == null)
                {
                    return;
                }

                existingRecord.MarkAsFailedSend();
                trans.Update(existingRecord);
            }, token).ConfigureAwait(false);
        }

        /// <summary>
        /// long overload of the root-album lookup, with the same ParentId == 1 rule as the int
        /// overloads.
        /// </summary>
        public async Task<Album> GetRootAlbumByProjectId(long projectId, CancellationToken token)
        {
            string sql = $"SELECT *\r\n" +
                         $"FROM Album\r\n" +
                         $"WHERE ProjectId == ?\r\n" +
                         $"AND ParentId == 1";

            var results = await Query<Album>(sql, token, projectId).ConfigureAwait(false);
            return results?.FirstOrDefault();
        }
    }
}
