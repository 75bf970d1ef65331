/*
 * Stores Equipment rows keyed by the Guid ClientId, with lookups by enterprise, by the numeric Id
 * column and by description. For sync, GetAllRecordsPendingSend and GetAllRecordsWithSendError
 * pick the rows to send or retry. Then UpdateFromServer or UpdateFailedToSend, each in one
 * transaction, finds the local row by ClientId and records the outcome, ignoring a reply for a row
 * that is not stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Repositories;
using Field.Models;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class EquipmentRepository : BaseRepository<Equipment, Guid>, IEquipmentRepository
    {
        /// <summary>
        /// Gives an empty list rather than null when the query returns nothing.
        /// </summary>
        public async Task<List<Equipment>> ReadAllEquipmentForEnterprise(int enterpriseId, CancellationToken token)
        {
            string sql = @"SELECT * 
                FROM Equipment
                WHERE EnterpriseId == ?";

            var results = await Query<Equipment>(sql, token, enterpriseId).ConfigureAwait(false);
            return results ?? new List<Equipment>();
        }

        /// <summary>
        /// Searches the numeric Id column, which is separate from the Guid ClientId used by
        /// FindQuery. Returns null when nothing matches.
        /// </summary>
        public async Task<Equipment> ReadEquipmentById(long equipmentId, CancellationToken token)
        {
            string sql = @"SELECT *
                         FROM Equipment
                         WHERE Id == ?";

            var results = await Query<Equipment>(sql, token, equipmentId).ConfigureAwait(false);
            return results?.FirstOrDefault();
        }

        /// <summary>
        /// The description must match exactly. If several rows share it, the first one returned is
        /// used.
        /// </summary>
        public async Task<Equipment> ReadEquipmentByDescription(string equipmentDescription, CancellationToken token)
        {
            string sql = @"SELECT *
                         FROM Equipment
                         WHERE Description == ?";

            var results = await Query<Equipment>(sql, token, equipmentDescription).ConfigureAwait(false);
            return results?.FirstOrDefault();
        }

        public async Task<List<Equipment>> GetAllRecordsPendingSend(CancellationToken token)
        {
            string sql = @"SELECT * 
                      FROM Equipment 
                      WHERE IsPendingSend == 1";
        
            var results = await Query<Equipment>(sql, token).ConfigureAwait(false);
            return results ?? new List<Equipment>();
        }

        public async Task<List<Equipment>> GetAllRecordsWithSendError(CancellationToken token)
        {
            // The table name is passed as nameof(Equipment), so renaming the class changes the
            // table that is queried.
            var results = await ReadAllRecordsWithSendError<Equipment>(nameof(Equipment), token).ConfigureAwait(false);

            return results;
        }

        public async Task UpdateFromServer(Equipment equipment, CancellationToken token)
        {
            await RunInTransaction(trans =>
                {
                    var record = trans.Find<Equipment>(r => r.ClientId.Equals(equipment.ClientId));

                    if (record == null)
                        return;

                    // A row marked for deletion is removed once the server replies, instead of
                    // taking on the server's values.
                    if (record.IsPendingDelete)
                    {
                        trans.Delete(record);
                    }
                    else
                    {
                        // The server's values are copied onto the stored row, which is then marked
                        // as sent.
                        record.Copy(equipment);
                        record.MarkAsSent();
                        trans.Update(record);
                    }
                }, token)
                .ConfigureAwait(false);
        }

        public async Task UpdateFailedToSend(Equipment equipment, CancellationToken token)
        {
            await RunInTransaction(trans =>
                {
                    var record = trans.Find<Equipment>(r => r.ClientId.Equals(equipment.ClientId));

                    if (record == null)
                        return;

                    // Unlike the drawing-version method, the incoming values are copied onto the
                    // row before it is marked as failed, so local edits stay and can be sent
                    // again.
                    record.Copy(equipment);
                    record.MarkAsFailedSend();
                    trans.Update(record);
                }, token)
                .ConfigureAwait(false);
        }

        protected override Expression<Func<Equipment, bool>> FindQuery(Equipment item)
        {
            // Items are matched by ClientId, the Guid key of this repository.
            return FindQueryById(item.ClientId);
        }

        protected override Expression<Func<Equipment, bool>> FindQueryById(Guid id)
        {
            return contact => contact.ClientId == id;
        }
    }
}
