/*
 * Reads, counts and deletes rows of the FolderMetaData table with parameterised SQL, by project,
 * folder id, client Guid or parent client Guid. Each public method checks the cancellation token
 * first and then runs a single Query, ExecuteScalarAsync or Execute call inherited from
 * BaseRepository. Several queries feed sync work: pending counts, pending send or delete lists,
 * and rows with a send error. FindQuery and FindQueryById give the base class an expression to
 * locate a stored row, by ClientId for an item and by the long Id for a key.
 */
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Repositories;
using Field.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class FolderMetaDataRepository : BaseRepository<FolderMetaData, long>, IFolderMetaDataRepository
    {
        /// <summary>
        /// Selects the folder in the project whose ParentId is 1; if more than one row matches,
        /// only the first returned by the query is kept.
        /// </summary>
        public async Task<FolderMetaData> ReadRootFolderByProjectId(long projectId, CancellationToken token)
        {
            token.ThrowIfCancellationRequested();

            var sql = @"SELECT *
                        FROM FolderMetaData
                        WHERE ProjectId == ?
                        AND ParentId == 1";

            // FirstOrDefault gives null when the project has no such folder.
            var result = (await this.Query<FolderMetaData>(sql, token, projectId).ConfigureAwait(false)).FirstOrDefault();

            return result;
        }

        /// <summary>
        /// Returns the folder with this Id only if its ParentId is also 1; any other folder with
        /// that Id gives null.
        /// </summary>
        public async Task<FolderMetaData> ReadRootFolderById(long folderId, CancellationToken token)
        {
            token.ThrowIfCancellationRequested();

            var sql = @"SELECT *
                        FROM FolderMetaData
                        WHERE Id == ?
                        AND ParentId == 1";

            var result = (await this.Query<FolderMetaData>(sql, token, folderId).ConfigureAwait(false)).FirstOrDefault();

            return result;
        }

        public async Task<List<FolderMetaData>> GetFolderStructureByProjectAsync(long projectId, CancellationToken token = new CancellationToken())
        {
            token.ThrowIfCancellationRequested();


            // A projectId of 0 is rejected with a log entry and null, not an empty list, so
            // callers must check for null here, unlike the pending-record methods below.
            if (projectId == 0)
            {
                Logger?.Log("[FAILED] - GetFolderStructureByProjectAsync - Invalid project id");
                return null;
            }

            var sql = @"SELECT * 
                         FROM FolderMetaData
                         WHERE ProjectId == ?";


            var result = await this.Query<FolderMetaData>(sql, token, projectId).ConfigureAwait(false);

            return result;
        }

        /// <summary>
        /// Counts rows flagged for either send or delete; a row with both flags set is counted
        /// once, since the OR is evaluated per row.
        /// </summary>
        public async Task<bool> HasRecordsPendingPush(CancellationToken token)
        {
            token.ThrowIfCancellationRequested();

            var sql = @"select count(Id)
                         from FolderMetaData
                         where IsPendingSend == 1 
                         or IsPendingDelete == 1";

            var result = await ExecuteScalarAsync(sql, token).ConfigureAwait(false);

            return result > 0;
        }

        /// <summary>
        /// Same query as HasRecordsPendingPush, returning the count itself instead of a yes or no.
        /// </summary>
        public async Task<int> CountRecordsPendingPush(CancellationToken token)
        {
            token.ThrowIfCancellationRequested();

            var sql = @"select count(Id)
                         from FolderMetaData
                         where IsPendingSend == 1 
                         or IsPendingDelete == 1";

            return await ExecuteScalarAsync(sql, token).ConfigureAwait(false);
        }

        public async Task<List<FolderMetaData>> GetRecordsPendingSendAsync(CancellationToken token)
        {
            token.ThrowIfCancellationRequested();

            var sql = @"SELECT * 
                         FROM FolderMetaData
                         WHERE IsPendingSend == 1";

            var results = await this.Query<FolderMetaData>(sql, token).ConfigureAwait(false);

            // A null from Query becomes an empty list, so callers can iterate the result without a
            // null check.
            return results ?? new List<FolderMetaData>();
        }

        /// <summary>
        /// Selects on HasSendError alone, whatever the pending flags of those rows are.
        /// </summary>
        public async Task<List<FolderMetaData>> GetRecordsWithSendErrorAsync(CancellationToken token)
        {
            token.ThrowIfCancellationRequested();

            var sql = @"SELECT * 
                         FROM FolderMetaData
                         WHERE HasSendError == 1";

            var results = await this.Query<FolderMetaData>(sql, token).ConfigureAwait(false);

            return results ?? new List<FolderMetaData>();
        }

        public async Task<List<FolderMetaData>> GetRecordsPendingDeleteAsync(CancellationToken token)
        {
            token.ThrowIfCancellationRequested();

            var sql = @"SELECT * 
                         FROM FolderMetaData
                         WHERE IsPendingDelete == 1";

            var results = await this.Query<FolderMetaData>(sql, token).ConfigureAwait(false);

            return results ?? new List<FolderMetaData>();
        }

        /// <summary>
        /// Returns a row only when exactly one matches; no match and duplicate ClientIds both give
        /// null.
        /// </summary>
        public async Task<FolderMetaData> GetFolderMetaDataByClientId(Guid clientId, CancellationToken token)
        {
            token.ThrowIfCancellationRequested();

            var sql = @"SELECT * 
                         FROM FolderMetaData
                         WHERE ClientId == ?";

            var results = await this.Query<FolderMetaData>(sql, token, clientId).ConfigureAwait(false);

            if (!results.IsNullOrEmpty() && results.Count == 1)
            {
                return results.First();
            }

            return null;
        }

        public async Task<List<FolderMetaData>> GetFolderMetaDataByParentClientId(Guid clientId, CancellationToken token)
        {
            token.ThrowIfCancellationRequested();

            // Guid.Empty is answered with an empty list without querying the table.
            if (clientId == Guid.Empty) return new List<FolderMetaData>();

            var sql = @"SELECT * 
                         FROM FolderMetaData
                         WHERE ParentClientId == ?";

            var results = await this.Query<FolderMetaData>(sql, token, clientId).ConfigureAwait(false);

            // Both a null and an empty result end as a new empty list, so this method never
            // returns null.
            if (!results.IsNullOrEmpty())
            {
                return results;
            }

            return new List<FolderMetaData>();
        }

        /// <summary>
        /// An item is located by its ClientId, not by its numeric Id, so an item whose Id is not
        /// yet set can still be found.
        /// </summary>
        protected override Expression<Func<FolderMetaData, bool>> FindQuery(FolderMetaData item)
        {
            return FindQueryByClientId(item.ClientId);
        }

        /// <summary>
        /// Lookup by the repository's long key matches the Id column.
        /// </summary>
        protected override Expression<Func<FolderMetaData, bool>> FindQueryById(long Id)
        {
            return d => d.Id == Id;
        }

        private Expression<Func<FolderMetaData, bool>> FindQueryByClientId(Guid clientId)
        {
            return a => (a.ClientId == clientId);
        }

        /// <summary>
        /// A folderId of 0 is logged and returns 0 without touching the table; otherwise the result
        /// is what Execute reports for the DELETE.
        /// </summary>
        public async Task<int> DeleteById(long folderId, CancellationToken token = new CancellationToken())
        {
            token.ThrowIfCancellationRequested();

            if (folderId == 0)
            {
                Logger?.Log($"[ERROR] - [{nameof(FolderMetaData)}.{nameof(DeleteById)}] - Invalid folder id : {folderId}");

                return 0;
            }

            var sql = $@"DELETE
                         FROM FolderMetaData
                         WHERE Id == ?";

            var result = await Execute(sql, token, folderId).ConfigureAwait(false);

            return result;
        }

        /// <summary>
        /// Deletes every folder row of the project; projectId 0 is logged and returns 0 without
        /// running the DELETE.
        /// </summary>
        public async Task<int> DeleteByProjectId(long projectId, CancellationToken token = new CancellationToken())
        {
            token.ThrowIfCancellationRequested();

            if (projectId == 0)
            {
                Logger?.Log($"[ERROR] - [{nameof(FolderMetaData)}.{nameof(DeleteByProjectId)}] - Invalid project id : {projectId}");

                return 0;
            }

            var sql = $@"DELETE
                         FROM FolderMetaData
                         WHERE ProjectId == ?";

            var result = await Execute(sql, token, projectId).ConfigureAwait(false);

            return result;
        }
    }
}
