/*
 * Stores and reads Response rows in the local SQLite database, keyed by a long Id. Sync results
 * are written back by finding the stored row by ClientId inside a transaction, copying the
 * incoming values onto it and then marking it as sent or as failed. Reads that need extra columns,
 * such as the sender's name and organization or a send-error text, go through the nested
 * JoinedResponse subclass and are copied into plain Response objects before returning. The base
 * class's find operations match on Id, not ClientId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Sync;
using Field.Models;
using SQLite;
using Unity;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class ResponseRepository : BaseRepository<Response, long>, IResponseRepository
    {
        /// <summary>
        /// Matches on ClientId rather than Id so the server result lands on the row created
        /// locally. If no row has that ClientId, the call does nothing. Because MarkAsSent runs
        /// after Copy, its marking is the last write, whatever send state the incoming object
        /// carried.
        /// </summary>
        public async Task UpdateFromServer(Response response, System.Threading.CancellationToken token)
        {
            await RunInTransaction((trans) =>
            {
                Response record = trans.Find<Response>(rec => rec.ClientId.Equals(response.ClientId));

                if (record == null)
                    return;

                record.Copy(response);
                record.MarkAsSent();
                trans.Update(record);
            }, token).ConfigureAwait(false);
        }

        /// <summary>
        /// This uses the same ClientId lookup and copy as UpdateFromServer, but the row ends up
        /// marked as a failed send. A ClientId with no stored row is ignored.
        /// </summary>
        public async Task UpdateFailedToSend(Response response, System.Threading.CancellationToken token)
        {
            await RunInTransaction((trans) =>
            {
                Response record = trans.Find<Response>(rec => rec.ClientId.Equals(response.ClientId));

                if (record == null)
                    return;

                record.Copy(response);
                record.MarkAsFailedSend();
                trans.Update(record);
            }, token).ConfigureAwait(false);
        }

        /// <summary>
        /// When the caller passes an open connection, for example one inside its own transaction,
        /// the delete runs synchronously on it so it joins that work. Otherwise it goes through the
        /// repository's async Execute. The result is the row count that Execute returns.
        /// </summary>
        public async Task<int> DeleteResponsesByRfiId(long rfiId, System.Threading.CancellationToken token, SQLiteConnection transaction = null)
        {
            const string sql = @"DELETE
                         FROM Response
                         WHERE RfiId = ?";

            return transaction != null ? transaction.Execute(sql, rfiId) : await Execute(sql, token, rfiId).ConfigureAwait(false);
        }

        public async Task<List<Response>> ReadRfiResponses(long rfiId, System.Threading.CancellationToken token)
        {
            // The LEFT JOINs keep responses whose sender has no Contact row or no organization,
            // leaving FromFullName and FromOrg null. The newest ResponseTime comes first.
            const string sql = @"SELECT res.*, u.Name as FromFullName, o.OrganizationName as FromOrg
                      FROM Response res 
                      LEFT JOIN Contact u ON u.GlobalUserId == res.FromGlobalUserId
                      LEFT JOIN Organization o ON u.OrganizationId == o.Id
                      WHERE res.RfiId == ? 
                      ORDER BY res.ResponseTime DESC";

            var results = await Query<JoinedResponse>(sql, token, rfiId).ConfigureAwait(false);

            // The aliased columns land on properties that exist only on JoinedResponse, so they
            // are moved onto FromName and FromOrganization before conversion.
            results.ForEach(r =>
            {
                r.FromName = r.FromFullName;
                r.FromOrganization = r.FromOrg;
            });

            return results.Select(ForceConversionToResponse).ToList();
        }

        public async Task<List<Response>> GetAllRecordsPendingSend(System.Threading.CancellationToken token)
        {
            const string sql = @"SELECT * 
                      FROM Response 
                      WHERE IsPendingSend == 1";

            return await Query<Response>(sql, token).ConfigureAwait(false);
        }

        public async Task<List<Response>> GetAllRecordsWithSendError(System.Threading.CancellationToken token)
        {
            // A null or empty result yields an empty list.
            var results = await ReadAllRecordsWithSendError<JoinedResponse>("Response", token).ConfigureAwait(false);
            var activities = new List<Response>();

            if (results == null || !results.Any())
                return activities;

            foreach (var joinedResponse in results)
            {
                // The SendError column filled by the base helper is moved onto SendErrorText, the
                // Response-side field, before conversion.
                joinedResponse.SendErrorText = joinedResponse.SendError;
                activities.Add(ForceConversionToResponse(joinedResponse));
            }

            return activities;
        }

        public async Task<List<Response>> GetAllRecordsPendingSendForRfi(long id, System.Threading.CancellationToken token)
        {
            const string sql = @"SELECT * 
                      FROM Response 
                      WHERE RfiId == ? AND IsPendingSend == 1";

            var results = await Query<Response>(sql, token, id).ConfigureAwait(false);
            // A null query result becomes an empty list, so callers can iterate without a null
            // check.
            return results ?? new List<Response>();
        }

        /// <summary>
        /// Finds match by Id only, so two rows with the same ClientId but different Ids are treated
        /// as distinct.
        /// </summary>
        protected override Expression<Func<Response, bool>> FindQuery(Response item)
        {
            return FindQueryById(item.Id);
        }

        protected override Expression<Func<Response, bool>> FindQueryById(long id)
        {
            return r => r.Id == id;
        }

        /// <summary>
        /// Carries the extra columns of the joined queries. SQLite maps result columns to
        /// properties by name, so the SQL aliases must match these property names.
        /// </summary>
        internal class JoinedResponse : Response
        {
            public string FromFullName { get; set; }
            public string FromOrg { get; set; }
            public string SendError { get; set; }
        }

        /// <summary>
        /// Builds a new Response and copies the joined object's values into it, so callers receive
        /// Response instances rather than the subclass.
        /// </summary>
        private Response ForceConversionToResponse(JoinedResponse joinedResponse)
        {
            var response = new Response();
            response.Copy(joinedResponse);
            return response;
        }
    }
}
