/*
 * Stores Attachment rows keyed by a string Id and by a Guid ClientId. Each sync write (the bulk
 * upsert, the server acknowledgement and the failure marker) runs in RunInTransaction: it finds
 * the stored row by ClientId, copies the incoming values onto it with Copy, then saves that
 * object. Item-scoped reads and deletes take a ProjectItemIdentifier and choose the EntityId
 * column when ItemId is set, otherwise ItemClientId. ReadAttachments joins Contact to fill
 * AttachedByName through the private JoinedAttachment subclass. The list queries return an empty
 * list instead of null.
 */
using SQLite;
using Field.DTOs;
using Field.Models;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Sync;
using System.Collections.Generic;
using System.Linq;
using System;
using System.Threading.Tasks;
using System.Threading;
using IRepository = Field.Mobile.Common.Services.Interfaces.IRepository<Field.Models.Attachment>;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class AttachmentRepository : BaseRepository<Attachment, string>,
                                        IAttachmentRepository, IRepository
    {
        /// <summary>
        /// Applies the whole list in one transaction. Each attachment is inserted when no row has
        /// its ClientId; otherwise its values are copied onto the stored object and that object is
        /// updated. An empty list commits nothing.
        /// </summary>
        public async Task UpsertAttachments(List<Attachment> attachments, CancellationToken token)
        {
            await RunInTransaction(trans =>
            {
                foreach (var attachment in attachments)
                {
                    var existingRecord = trans.Find<Attachment>(record => record.ClientId.Equals(attachment.ClientId));
                    if (existingRecord == null)
                    {
                        trans.Insert(attachment);
                        continue;
                    }

                    existingRecord.Copy(attachment);
                    trans.Update(existingRecord);
                }
            }, token).ConfigureAwait(false);
        }

        /// <summary>
        /// Handles the server's acknowledgement. A row flagged IsPendingDelete is removed. Any
        /// other row takes the server's values and is then marked as sent; MarkAsSent runs after
        /// Copy, so whatever it sets takes precedence over the copied values.
        /// </summary>
        public async Task UpdateFromServer(Attachment attachment, CancellationToken token)
        {
            await RunInTransaction(trans =>
            {
                var existingRecord = trans.Find<Attachment>(record => record.ClientId.Equals(attachment.ClientId));
                if (existingRecord  == null)
                {
                    return;
                }

                if (existingRecord.IsPendingDelete)
                {
                    trans.Delete(existingRecord);
                }
                else
                {
                    existingRecord.Copy(attachment);
                    existingRecord.MarkAsSent();
                    trans.Update(existingRecord);
                }
            }, token).ConfigureAwait(false);
        }

        /// <summary>
        /// Copies attachment onto the stored row before MarkAsFailedSend, so the failure state is
        /// applied last; an unknown ClientId is a no-op.
        /// </summary>
        public async Task UpdateFailedToSend(Attachment attachment, CancellationToken token)
        {
            await RunInTransaction(trans =>
            {
                var existingRecord = trans.Find<Attachment>(record => record.ClientId.Equals(attachment.ClientId));
                if (existingRecord == null)
                {
                    return;
                }

                existingRecord.Copy(attachment);
                existingRecord.MarkAsFailedSend();
                trans.Update(existingRecord);
            }, token).ConfigureAwait(false);
        }

        /// <summary>
        /// Returns the number of deleted rows. For example, ItemId 42 gives "WHERE EntityId = ?"
        /// bound to 42, and ItemId 0 falls back to the item's ClientId. Only the column name is
        /// interpolated, and it is always one of two fixed literals; both values are bound.
        /// </summary>
        public async Task<int> DeleteAttachmentsForItem(ProjectItemIdentifier itemIdentifier, AttachmentEntityType entityType,
                                                        CancellationToken token, SQLiteConnection transaction = null)
        {
            // If both itemIdentifier.ItemId and itemIdentifier.ItemClientId are set
            //  priority goes to itemIdentifier.ItemId because queries are faster 
            //  if using the primary key and it has already been assigned to the item
            string lookupKey;
            object lookupValue;
            if (itemIdentifier.ItemId != 0)
            { 
                lookupKey = "EntityId";
                lookupValue = itemIdentifier.ItemId;
            }
            else
            {
                lookupKey = "ItemClientId";
                lookupValue = itemIdentifier.ItemClientId;
            }

            string sql = "DELETE\r\n" +
                         "FROM Attachment\r\n" +
                         $"WHERE {lookupKey} = ? AND EntityType = ?";

            // With a caller-supplied connection, the delete runs synchronously on it and so joins
            // the caller's transaction; the token is not consulted on that path.
            int result = transaction != null ? transaction.Execute(sql, lookupValue, entityType) :
                                               await Execute(sql, token, lookupValue, entityType).ConfigureAwait(false);
            return result;
        }

        /// <summary>
        /// Mapped to the Attachment table so that Query can read rows from it. JoinedAttachedByName
        /// receives the u.Name column aliased in ReadAttachments, which is not a stored Attachment
        /// field.
        /// </summary>
        [Table(nameof(Attachment))]
        internal class JoinedAttachment : Attachment
        {
            public string JoinedAttachedByName { get; set; }
        }

        /// <summary>
        /// Chooses the lookup column exactly as DeleteAttachmentsForItem does. It then passes the
        /// value and entityType in the order of the two placeholders in the private overload.
        /// </summary>
        public async Task<List<Attachment>> ReadAttachments(ProjectItemIdentifier itemIdentifier, AttachmentEntityType entityType, CancellationToken token)
        {
            string lookupKey = string.Empty;
            object lookupValue;
            if (itemIdentifier.ItemId != 0)
            {
                lookupKey = "EntityId";
                lookupValue = itemIdentifier.ItemId;
            }
            else
            {
                lookupKey = "ItemClientId";
                lookupValue = itemIdentifier.ItemClientId;
            }

            return await ReadAttachments(lookupKey, token, lookupValue, entityType).ConfigureAwait(false);
        }

        /// <summary>
        /// whereProperty is written into the SQL, so it must be a column name; args bind to the two
        /// placeholders in order. The LEFT JOIN keeps attachments with no matching Contact, whose
        /// name stays null. Rows pending delete are excluded, and results come oldest first.
        /// </summary>
        private async Task<List<Attachment>> ReadAttachments(string whereProperty, CancellationToken token, params object[] args)
        {
            string sql = $"SELECT a.*, u.Name as {nameof(JoinedAttachment.JoinedAttachedByName)} \r\n" +
                         $"FROM Attachment a \r\n" +
                         $"LEFT JOIN Contact u ON u.GlobalUserId == a.CreatedById \r\n" +
                         $"WHERE a.{whereProperty} == ? AND a.EntityType == ? AND IsPendingDelete == 0\r\n" +
                         "ORDER BY a.CreatedDateTime ASC";

            var results = await Query<JoinedAttachment>(sql, token, args).ConfigureAwait(false);
            if (results == null)
            {
                return new List<Attachment>();
            }

            // Moves the joined contact name into AttachedByName before the rows are returned as
            // plain Attachment objects.
            results.ForEach(a => a.AttachedByName = a.JoinedAttachedByName);

            return results.Cast<Attachment>().ToList();
        }

        /// <summary>
        /// The WHERE on issue.ProjectId discards rows with no matching Issue, where that column is
        /// NULL. The result is therefore only attachments of EntityType Issue whose EntityId is an
        /// Issue in this project, including rows pending delete.
        /// </summary>
        public async Task<List<Attachment>> ReadIssueAttachmentsForProject(ProjectIdentifier identifier, CancellationToken token)
        {
            string sql = $"SELECT attachment.*\r\n" +
                         $"FROM {nameof(Attachment)} attachment\r\n" +
                         $"LEFT JOIN {nameof(Issue)} issue ON attachment.{nameof(Attachment.EntityType)} == {(int)AttachmentEntityType.Issue} AND attachment.{nameof(Attachment.EntityId)} == issue.{nameof(Issue.Id)}\r\n" +
                         $"WHERE  issue.{nameof(Issue.ProjectId)} == ?";

            List<Attachment> attachments = await Query<Attachment>(sql, token, identifier.ProjectId).ConfigureAwait(false);

            return attachments ?? new List<Attachment>();

        }

        /// <summary>
        /// Everything awaiting upload or server delete, across all entities.
        /// </summary>
        public async Task<List<Attachment>> GetAllAttachmentsPendingSend(CancellationToken token)
        {
            string sql = "SELECT * \r\n" +
                         "FROM Attachment \r\n" +
                         "WHERE IsPendingSend == 1 OR IsPendingDelete == 1";

            var results = await Query<Attachment>(sql, token).ConfigureAwait(false);
            return results ?? new List<Attachment>();
        }

        /// <summary>
        /// Delegates to the shared base-class reader for rows with a send error, passing the table
        /// name.
        /// </summary>
        public async Task<List<Attachment>> GetAllAttachmentsWithSendError(CancellationToken token)
        {
            var attachments = await ReadAllRecordsWithSendError<Attachment>(nameof(Attachment), token)
                                                                    .ConfigureAwait(false);
            return attachments;
        }

        /// <summary>
        /// Same pending filter, scoped to one entity that already has a server id.
        /// </summary>
        public async Task<List<Attachment>> GetAllAttachmentsPendingSendByEntityId(long entityId, AttachmentEntityType entityType, CancellationToken token)
        {
            string sql = "SELECT * \r\n" +
                         "FROM Attachment \r\n" +
                         "WHERE (EntityId == ? AND EntityType == ?) \r\n" +
                         "AND (IsPendingSend == 1 OR IsPendingDelete == 1)";

            var results = await Query<Attachment>(sql, token, entityId, entityType).ConfigureAwait(false);
            return results ?? new List<Attachment>();
        }

        /// <summary>
        /// Variant for entities known only by ClientId; entityType is bound as its int value.
        /// </summary>
        public async Task<List<Attachment>> GetAllAttachmentsPendingSendByItemClientId(Guid entityClientId, AttachmentEntityType entityType, CancellationToken token)
        {
            string sql = "SELECT * \r\n" +
                         "FROM Attachment \r\n" +
                         "WHERE (ItemClientId == ? AND EntityType == ?) \r\n" +
                         "AND (IsPendingSend == 1 OR IsPendingDelete == 1)";

            var results = await Query<Attachment>(sql, token, entityClientId, (int)entityType).ConfigureAwait(false);
            return results ?? new List<Attachment>();
        }

        /// <summary>
        /// Selects only FilePath, so the other properties of the loaded object keep their defaults.
        /// Returns null when no row has this ClientId.
        /// </summary>
        public async Task<string> GetFilePath(Guid clientId, CancellationToken token)
        {
            string sql = "SELECT a.FilePath \r\n" +
                         "FROM Attachment a\r\n" +
                         "WHERE a.ClientId == ?";

            var results = await Query<Attachment>(sql, token, clientId).ConfigureAwait(false);
            var result = results?.FirstOrDefault();

            return result?.FilePath;
        }

        protected override System.Linq.Expressions.Expression<Func<Attachment, bool>> FindQuery(Attachment item)
        {
            // An item without a server Id (null or whitespace) is matched by ClientId; otherwise
            // it is matched by Id alone.
            return (string.IsNullOrWhiteSpace(item.Id)) ?
                    FindQueryByClientId(item.ClientId) :
                    FindQueryById(item.Id);
        }

        private System.Linq.Expressions.Expression<Func<Attachment, bool>> FindQueryByClientId(Guid clientId)
        {
            return a => a.ClientId == clientId;
        }

        protected override System.Linq.Expressions.Expression<Func<Attachment, bool>> FindQueryById(string id)
        {
            // empty ids can query the entire table
            // guard against that here
            if (string.IsNullOrWhiteSpace(id))
            {
                // With FindQuery sending blank-Id items to ClientId, this branch is reached only
                // when FindQueryById is called directly with a blank id.
                return a => false;
            }

            return a => a.Id == id;
        }
    }
}
