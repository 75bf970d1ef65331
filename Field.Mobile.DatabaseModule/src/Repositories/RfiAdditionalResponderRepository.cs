/*
 * Stores and reads the additional responders attached to an RFI, with EntityId holding the RFI's
 * id. Depending on AssignmentType, a responder's AssignmentId refers either to a user (a Contact
 * by GlobalUserId) or to a distribution group. The by-RFI read resolves a display name from
 * whichever of the two applies. Merge uses that read as the local side when reconciling a remote
 * list, and deletes can run on a caller's open connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Sync;
using Field.Models;
using Field.Models.Enums;
using SQLite;
using Unity;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class RfiAdditionalResponderRepository : BaseRepository<RfiAdditionalResponder, long>, IRfiAdditionalResponderRepository
    {
        public async Task<List<RfiAdditionalResponder>> GetAdditionalRespondersByRfiId(long rfiId, System.Threading.CancellationToken token)
        {
            // Each join is gated on AssignmentType, so a user id is never matched against group
            // ids and a group id never against contacts. The enum values are inlined into the SQL
            // as integers. Organization is reached through Contact, so group responders get no
            // OrganizationName.
            var sql = $@"SELECT r.*, c.Name as FullName, o.OrganizationName as OrganizationName, dg.Description as Description
                        FROM {nameof(RfiAdditionalResponder)} r
                        LEFT JOIN {nameof(Contact)} c ON r.AssignmentType == {(int)AssignmentType.User} AND c.GlobalUserId == r.AssignmentId
                        LEFT JOIN {nameof(DistributionGroup)} dg ON r.AssignmentType == {(int)AssignmentType.DistributionGroup} AND dg.DistributionGroupId == r.AssignmentId 
                        LEFT JOIN {nameof(Organization)} o ON o.Id == c.OrganizationId 
                        WHERE r.EntityId == ?";

            var results = await Query<JoinedResponder>(sql, token, rfiId).ConfigureAwait(false);
            if (results == null)
                return new List<RfiAdditionalResponder>();

            results.ForEach(r => {
                // User rows get the contact's name. When FullName is null, as for a group or a
                // user with no Contact row, the group Description is used instead, and that can
                // also be null.
                r.Name = r.FullName ?? r.Description;
                r.Organization = r.OrganizationName;
            });

            return results.Select(ForceConversionToResponse).ToList();
        }
        
        public async Task<List<RfiAdditionalResponder>> GetAdditionalRespondersForProject(int projectId, System.Threading.CancellationToken token)
        {
            // The WHERE condition on rfi.ProjectId drops responders whose RFI has no local row, so
            // this LEFT JOIN behaves like an inner join.
            const string sql = @"SELECT res.*
                      FROM RfiAdditionalResponder res
                      LEFT JOIN Rfi rfi ON res.EntityId == rfi.Id
                      WHERE rfi.ProjectId == ?";

            var additionalResponders = await Query<RfiAdditionalResponder>(sql, token, projectId).ConfigureAwait(false);
            return additionalResponders ?? new List<RfiAdditionalResponder>();
        }

        public async Task Merge(List<RfiAdditionalResponder> remoteList, ProjectItemIdentifier rfiIdentifier, System.Threading.CancellationToken token)
        {
            // The local side comes from the joined read, so its items already have Name and
            // Organization filled. The identifier's ItemId serves as the RFI id.
            var localList = await GetAdditionalRespondersByRfiId(rfiIdentifier.ItemId, token).ConfigureAwait(false);
            await this.SimpleMerge(localList, remoteList, token);
        }

        public async Task<int> DeleteAdditionalRespondersForRfi(long rfiId, System.Threading.CancellationToken token, SQLiteConnection transaction = null)
        {
            const string sql = @"DELETE
                         FROM RfiAdditionalResponder
                         WHERE EntityId = ?";

            // When an open connection is passed in, the delete runs synchronously on it. Otherwise
            // the async Execute is used. The return value is the number of rows deleted.
            return transaction != null ? transaction.Execute(sql, rfiId) : await Execute(sql, token, rfiId).ConfigureAwait(false);
        }

        /// <summary>
        /// Holds the alias columns of the by-RFI join. The property names match the SQL aliases so
        /// the query fills them.
        /// </summary>
        internal class JoinedResponder : RfiAdditionalResponder
        {
            public string Description { get; set; }
            public string FullName { get; set; }
            public string OrganizationName { get; set; }
        }

        /// <summary>
        /// Copies into a new RfiAdditionalResponder so callers never receive the JoinedResponder
        /// subclass.
        /// </summary>
        private RfiAdditionalResponder ForceConversionToResponse(JoinedResponder joinedResponder)
        {
            var response = new RfiAdditionalResponder();
            response.Copy(joinedResponder);
            return response;
        }

        protected override Expression<Func<RfiAdditionalResponder, bool>> FindQuery(RfiAdditionalResponder item)
        {
            return FindQueryById(item.Id);
        }

        protected override Expression<Func<RfiAdditionalResponder, bool>> FindQueryById(long id)
        {
            return p => p.Id == id;
        }
    }
}
