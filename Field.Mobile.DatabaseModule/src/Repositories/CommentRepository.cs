/*
 * Stores comments attached to other entities and tracks whether each one has been sent to a
 * server. Deletes and reads filter on the pair EntityId and EntityType. Server replies are matched
 * back to local rows by ClientId inside a transaction, and the row is then flagged as sent or as
 * failed. Reads join contact and organization rows to fill in the commenter's name and company,
 * and comments that are pending or failed can be read back for another send.
 */
using Field.DTOs;
using Field.Mobile.Common.Exceptions;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Models;
using SQLite;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class CommentRepository : BaseRepository<Comment, long>, ICommentRepository
    {
        public async Task<int> DeleteCommentsForEntity(long entityId, CommentEntityType entityType, CancellationToken token, SQLiteConnection transaction = null)
        {
            string sql = @"DELETE
                         FROM Comment
                         WHERE EntityId = ? AND EntityType = ?";

            try
            {
                return transaction != null
                    ? transaction.Execute(sql, entityId, entityType)
                    : await Execute(sql, token, entityId, entityType).ConfigureAwait(false);
            }
            catch (SQLiteException ex)
            {
                // A missing-column error is handled by recreating the Comment table and running
                // the same DELETE once more; if the retry fails, or the error is of another kind,
                // the exception reaches the caller.
                if (ExceptionHandling.ShouldHandleMissingColumn(ex.Message))
                {
                    LocalDatabase.RecreateTable<Comment>();
                    return transaction != null
                        ? transaction.Execute(sql, entityId, entityType)
                        : await Execute(sql, token, entityId, entityType).ConfigureAwait(false);
                }

                throw;
            }
        }

        public async Task UpdateFromServer(Comment comment, CancellationToken token)
        {
            await RunInTransaction(trans =>
            {
                // The local row is found by ClientId, not Id; with no match the server reply is
                // ignored and nothing is written.
                Comment currentItem = trans.Find<Comment>(record => record.ClientId.Equals(comment.ClientId));
                if (currentItem == null)
                {
                    return;
                }

                // The server values are copied onto the existing local row, which is then flagged
                // as sent and saved in the same transaction.
                currentItem.Copy(comment);
                currentItem.MarkAsSent();
                trans.Update(currentItem);

            }, token).ConfigureAwait(false);
        }

        public async Task UpdateFailedToSend(Comment comment, CancellationToken token)
        {
            await RunInTransaction(trans =>
            {
                Comment currentItem = trans.Find<Comment>(record => record.ClientId.Equals(comment.ClientId));
                if (currentItem == null)
                {
                    return;
                }

                // Uses the same lookup as UpdateFromServer, but the row is flagged as a failed
                // send instead.
                currentItem.Copy(comment);
                currentItem.MarkAsFailedSend();
                trans.Update(currentItem);

            }, token).ConfigureAwait(false);
        }

        public async Task<List<Comment>> ReadComments(long entityId, CommentEntityType entityType, CancellationToken token)
        {
            // The LEFT JOINs keep comments whose author has no Contact row or no Organization; for
            // those comments CommentBy and CommentOrg are null.
            string sql = @"SELECT c.*, u.Name as CommentBy , o.OrganizationName as CommentOrg
                      FROM Comment c 
                      LEFT JOIN Contact u ON u.GlobalUserId == c.GlobalUserId 
                      LEFT JOIN Organization o ON u.OrganizationId == o.Id
                      WHERE c.EntityId == ? AND c.EntityType == ?";

            List<JoinedComment> results = await Query<JoinedComment>(sql, token, entityId, entityType).ConfigureAwait(false);

            if (results == null)
            {
                return new List<Comment>();
            }

            // The aliased columns arrive on JoinedComment and are copied into the Comment
            // properties that callers read; the cast keeps the JoinedComment instances.
            results.ForEach(c => c.CommenterName = c.CommentBy);
            results.ForEach(c => c.CommenterCompanyName = c.CommentOrg);

            return results.Cast<Comment>().ToList();
        }

        public async Task<List<Comment>> GetAllCommentsPendingSend(CancellationToken token)
        {
            string sql = @"SELECT * 
                      FROM Comment 
                      WHERE IsPendingSend == 1";

            List<Comment> results = await Query<Comment>(sql, token).ConfigureAwait(false);

            return results ?? new List<Comment>();
        }

        public async Task<List<Comment>> GetAllCommentsWithSendError(CancellationToken token)
        {
            List<Comment> comments = await ReadAllRecordsWithSendError<Comment>("Comment", token).ConfigureAwait(false);

            return comments;
        }

        /// <summary>
        /// Holds the two aliased join columns, which sqlite-net fills from the result columns by
        /// name.
        /// </summary>
        internal class JoinedComment : Comment
        {
            public string CommentBy { get; set; }
            public string CommentOrg { get; set; }
        }

        protected override Expression<System.Func<Comment, bool>> FindQuery(Comment item)
        {
            return FindQueryById(item.Id);
        }

        protected override Expression<System.Func<Comment, bool>> FindQueryById(long id)
        {
            return a => a.Id == id;
        }

    }
}
