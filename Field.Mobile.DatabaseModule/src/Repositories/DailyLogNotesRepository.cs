/*
 * Stores daily log notes in the local SQLite database and keeps them in step with the server. A
 * daily log whose ItemId is 0 has never synced, so its notes are matched on DailyLogClientId
 * instead of DailyLogId. Reads that show who last edited a note query JoinedDailyLogNote, which
 * picks up the contact and organization names, and ForceConversionToNote turns each row back into
 * a plain DailyLogNote. Sync uses the pending flags, MarkAsFailedSend and MarkAsSent, and applies
 * server updates only to notes already stored.
 */
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Models;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class DailyLogNotesRepository : BaseRepository<DailyLogNote, Guid>, IDailyLogNotesRepository
    {
        /// <summary>
        /// Deletes all Notes for a given DailyLogId
        /// </summary>
        public async Task<int> DeleteNoteByDailyLogId(long dailyLogId, CancellationToken token, SQLiteConnection transaction = null)
        {
            var sql = @"DELETE
                         FROM DailyLogNote
                         WHERE DailyLogId = ?";

            // Given a connection, the delete runs synchronously inside the caller's transaction;
            // otherwise it goes through the base Execute. Returns the count of rows removed.
            int rowsEffected;
            if (transaction != null)
            {
                rowsEffected = transaction.Execute(sql, dailyLogId);
            }
            else
            {
                rowsEffected = await Execute(sql, token, dailyLogId).ConfigureAwait(false);
            }

            return rowsEffected;
        }

        public async Task<List<DailyLogNote>> GetAllRecordsPendingSend(CancellationToken token)
        {
            // Pending deletes are included so that deletions are sent as well as edits.
            var sql = @"SELECT * 
                         FROM DailyLogNote
                         WHERE IsPendingSend == 1 OR IsPendingDelete == 1";

            var results = await Query<DailyLogNote>(sql, token).ConfigureAwait(false);

            return results ?? new List<DailyLogNote>();
        }

        public async Task<List<DailyLogNote>> GetAllRecordsWithoutADailyLogId(CancellationToken token)
        {
            // A DailyLogId of 0 marks notes whose daily log has no server id yet.
            var sql = @"SELECT *
                         FROM DailyLogNote 
                         WHERE DailyLogId == 0 ";

            var results = await Query<DailyLogNote>(sql, token).ConfigureAwait(false);

            return results ?? new List<DailyLogNote>();
        }

        public async Task<List<DailyLogNote>> GetAllRecordsWithSendError(CancellationToken token)
        {
            // Reads the error rows through the joined type so the SendError column has a property
            // to land in.
            var notesWithErrors = await ReadAllRecordsWithSendError<JoinedDailyLogNote>("DailyLogNote", token).ConfigureAwait(false);

            var convertedNotes = new List<DailyLogNote>();

            if (notesWithErrors == null || !notesWithErrors.Any())
                return convertedNotes;

            foreach (var joinedNote in notesWithErrors)
            {
                // Set before conversion so the error text is on the source object that Copy reads.
                joinedNote.SendErrorText = joinedNote.SendError;

                convertedNotes.Add(ForceConversionToNote(joinedNote));
            }

            return convertedNotes;
        }

        public async Task<DailyLogNote> ReadChildLogByClientId(Guid noteClientId, CancellationToken token)
        {
            // The organization comes through the contact's OrganizationId, and LEFT JOINs keep the
            // note when either lookup fails. Notes pending delete are still returned; no match
            // yields null.
            var sql = @"SELECT dlN.*, c.Name as LastUpdatedUserName, org.OrganizationName as LastUpdatedOrgName
                         FROM DailyLogNote dlN
                            LEFT JOIN Contact c ON c.GlobalUserId == dlN.UpdatedById
                            LEFT JOIN Organization org ON org.Id == c.OrganizationId
                                WHERE dlN.ClientId == ?";

            var results = await Query<JoinedDailyLogNote>(sql, token, noteClientId).ConfigureAwait(false);

            if (results == null || results.Count == 0)
                return null;

            return ForceConversionToNote(results.First());
        }

        public async Task<List<DailyLogNote>> ReadChildLogsForDailyLog(ProjectItemIdentifier dailyLogIdentifier, CancellationToken token,
            bool includePendingDelete = false)
        {
            // Example: ItemId 0 with ItemClientId G filters on DailyLogClientId = G; ItemId 42
            // filters on DailyLogId = 42.
            var hasNeverSynced = dailyLogIdentifier.ItemId == 0;
            var sql = @"SELECT *
                         FROM DailyLogNote";
            sql += hasNeverSynced ? " WHERE DailyLogClientId == ?" : " WHERE DailyLogId == ?";

            if (!includePendingDelete)
            {
                sql += " AND IsPendingDelete == 0";
            }

            // Cast to object so the Guid and long branches share one type.
            var id = hasNeverSynced ? (object) dailyLogIdentifier.ItemClientId : dailyLogIdentifier.ItemId;

            var results = await Query<DailyLogNote>(sql, token, id).ConfigureAwait(false);

            return results ?? new List<DailyLogNote>();
        }

        public async Task<List<DailyLogNote>> ReadNotesForDailyLogWithUpdateInfo(ProjectItemIdentifier dailyLogIdentifier, CancellationToken token,
            bool includePendingDelete = false)
        {
            var hasNeverSynced = dailyLogIdentifier.ItemId == 0;
            // Same parent selection as ReadChildLogsForDailyLog, with the last updater's name and
            // organization joined in.
            var sql = @"SELECT dlN.*, c.Name as LastUpdatedUserName, org.OrganizationName as LastUpdatedOrgName
                         FROM DailyLogNote dlN
                            LEFT JOIN Contact c ON c.GlobalUserId == dlN.UpdatedById
                            LEFT JOIN Organization org ON org.Id == c.OrganizationId";
            sql += hasNeverSynced ? " WHERE DailyLogClientId == ?" : " WHERE DailyLogId == ?";

            if (!includePendingDelete)
            {
                sql += " AND IsPendingDelete == 0";
            }

            var id = hasNeverSynced ? (object) dailyLogIdentifier.ItemClientId : dailyLogIdentifier.ItemId;

            var results = await Query<JoinedDailyLogNote>(sql, token, id).ConfigureAwait(false);

            // A null query result becomes an empty list.
            if (results == null) return new List<DailyLogNote>();

            var notesForDailyLog = results.Select(ForceConversionToNote).ToList();

            return notesForDailyLog;
        }

        public async Task UpdateFailedToSend(Guid noteClientId, CancellationToken token)
        {
            await RunInTransaction(trans =>
            {
                // A missing note leaves the table unchanged; otherwise the flag and update commit
                // together.
                var checkForRecord = trans.Find<DailyLogNote>(record => record.ClientId.Equals(noteClientId));

                if (checkForRecord != null)
                {
                    checkForRecord.MarkAsFailedSend();

                    trans.Update(checkForRecord);
                }
            }, token).ConfigureAwait(false);
        }

        public async Task UpdateFromServer(DailyLogNote note, CancellationToken token)
        {
            await RunInTransaction(trans =>
            {
                var originalNote = trans.Find<DailyLogNote>(record => record.ClientId.Equals(note.ClientId));
                if (originalNote == null)
                    return;

                // A note marked for deletion is removed instead of taking the server values.
                if (originalNote.IsPendingDelete)
                {
                    trans.Delete(originalNote);
                }
                else
                {
                    originalNote.Copy(note);
                    originalNote.MarkAsSent();

                    trans.Update(originalNote);
                }
            }, token).ConfigureAwait(false);
        }

        protected override Expression<Func<DailyLogNote, bool>> FindQuery(DailyLogNote item)
        {
            // && binds tighter than ||, so this matches an equal nonzero Id or an equal ClientId.
            return (n => n.Id != 0 && n.Id == item.Id || n.ClientId == item.ClientId);
        }

        protected override Expression<Func<DailyLogNote, bool>> FindQueryById(Guid clientId)
        {
            return (d => d.ClientId == clientId);
        }

        /// <summary>
        /// Copies the joined row into a new DailyLogNote and moves the two alias columns onto
        /// LastUpdatedUser and LastUpdatedOrg, so callers receive the base type.
        /// </summary>
        private DailyLogNote ForceConversionToNote(JoinedDailyLogNote joinedNote)
        {
            var convertedNote = new DailyLogNote();

            convertedNote.Copy(joinedNote);
            convertedNote.LastUpdatedUser = joinedNote.LastUpdatedUserName;
            convertedNote.LastUpdatedOrg = joinedNote.LastUpdatedOrgName;

            return convertedNote;
        }

        /// <summary>
        /// Query target whose extra properties receive the aliased join columns and the send error
        /// by column name.
        /// </summary>
        internal class JoinedDailyLogNote : DailyLogNote
        {
            /// <summary>
            /// Local variable only
            /// </summary>
            public string LastUpdatedUserName { get; set; }

            /// <summary>
            /// Local variable only
            /// </summary>
            public string LastUpdatedOrgName { get; set; }

            /// <summary>
            /// Local variable only
            /// </summary>
            public string SendError { get; set; }
        }
    }
}
