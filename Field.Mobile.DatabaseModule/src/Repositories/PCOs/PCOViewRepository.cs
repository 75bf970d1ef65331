/*
 * Reads PCO list rows from the local database through SQL strings built from the caller's
 * arguments. Values are always bound to "?" placeholders, in the same order as the placeholders
 * are appended. The list queries return an empty list rather than null. The SignalR lookup returns
 * null when no row matches. The base repository finds rows by ClientId, so a row can be found
 * before it has a server id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Repositories;
using Field.Models;

namespace Field.Mobile.DatabaseModule.Repositories.PCOs
{
    /// <summary>
    /// Repository for the PCO list rows, keyed by their ClientId, and tracking pending send,
    /// pending delete and send-error flags.
    /// </summary>
    public class PCOViewRepository : BaseRepository<PCOView, Guid>, IPCOViewRepository
    {
        /// <summary>
        /// A null filter leaves only the project and the deletion flag as conditions.
        /// </summary>
        public async Task<List<PCOView>> ReadAllByProjectId(long projectId, CancellationToken token, bool includeDeleted = true)
        {
            return await ReadAllFilteredByProjectId(projectId, null, token, includeDeleted).ConfigureAwait(false);
        }

        /// <summary>
        /// Applies the status, type and origination date of the filter; its text fields are
        /// matched by the caller. Each status and type is a bound parameter.
        /// </summary>
        public async Task<List<PCOView>> ReadAllFilteredByProjectId(long projectId, PCOListFilter filter, CancellationToken token, bool includeDeleted = true)
        {
            // The project id goes first in args because it binds the first placeholder. Each later
            // clause appends its values in the order of its placeholders.
            var args = new List<object> { projectId };
            var sql = @"SELECT *
                         FROM PCOView
                         WHERE ProjectId == ?";

            // When the flag is false, rows marked for deletion are left out.
            if (!includeDeleted)
            {
                sql += " AND IsPendingDelete = 0";
            }

            // An empty status list skips the clause, so no empty IN list is ever built.
            if (filter?.Status != null && filter.Status.Any())
            {
                // Each status gets one "?". For example, three statuses give "Status IN (?,?,?)",
                // and the three values are appended to args in that order.
                sql += $" AND Status IN ({string.Join(",", filter.Status.Select(x => "?"))})";
                args.AddRange(filter.Status);
            }

            if (filter?.Types != null && filter.Types.Any())
            {
                // Works like the status clause: one placeholder per type, and the values are
                // appended after the statuses.
                sql += $" AND Type IN ({string.Join(",", filter.Types.Select(x => "?"))})";
                args.AddRange(filter.Types);
            }

            if (filter?.OriginationDate != null)
            {
                // nameof keeps the column name tied to the OriginationDate property.
                sql += GetWhereClauseForDate(nameof(PCOView.OriginationDate), filter.OriginationDate.FilterType, filter.OriginationDate.FromDate, filter.OriginationDate.ToDate);
            }

            var results = await Query<PCOView>(sql, token, args.ToArray()).ConfigureAwait(false);
            // A null result from Query becomes an empty list.
            return results ?? new List<PCOView>();
        }

        public async Task<List<PCOView>> GetAllRecordsPendingSend(CancellationToken token)
        {
            // Selects rows still flagged to be sent, with no project filter, so rows from every
            // project are included.
            var sql = @"SELECT *
                         FROM PCOView
                         WHERE IsPendingSend == 1";

            var results = await Query<PCOView>(sql, token).ConfigureAwait(false);
            return results ?? new List<PCOView>();
        }

        public async Task<List<PCOView>> GetAllRecordsWithSendError(CancellationToken token)
        {
            // The base helper selects by table name, given here through nameof.
            var results = await ReadAllRecordsWithSendError<PCOView>(nameof(PCOView), token).ConfigureAwait(false);
            return results ?? new List<PCOView>();
        }

        public async Task<PCOView> GetPCOBySignalRId(Guid signalRId, CancellationToken token)
        {
            var sql = @"SELECT *
                         FROM PCOView
                         WHERE SignalRMessageId = ?";

            var results = await Query<PCOView>(sql, token, signalRId).ConfigureAwait(false);
            // Takes the first matching row. Null is returned when nothing matches or when the
            // query returns null.
            return results?.FirstOrDefault();
        }

        /// <summary>
        /// A row's identity is its ClientId alone.
        /// </summary>
        protected override Expression<Func<PCOView, bool>> FindQuery(PCOView item)
        {
            return FindQueryById(item.ClientId);
        }

        protected override Expression<Func<PCOView, bool>> FindQueryById(Guid id)
        {
            return pco => (pco.ClientId == id);
        }
    }
}
