/*
 * Mirrors the approver repository for additional reviewer rows: each row links a parent item, by
 * server EntityId or by EntityClientId while ItemId is 0, to a user or distribution group. Reads
 * join Contact, DistributionGroup and Organization to build Assignment objects or named reviewers.
 * Merge reconciles rows with a server list and then deletes client-only rows.
 * MergeNewlyCreatedAdditionalReviewerAssignmentsForEntity applies a local edit. Both merge methods
 * load the current rows through the private unjoined GetAdditionalReviewersById.
 */
using System;
using Field.Mobile.Common;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Models;
using Field.Models.Enums;
using SQLite;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.DatabaseModule.Repositories
{
    /// <summary>
    /// AssignmentType decides whether AssignmentId is read as a Contact GlobalUserId or a
    /// DistributionGroupId.
    /// </summary>
    public class AdditionalReviewerRepository : BaseRepository<AdditionalReviewer, long>, IAdditionalReviewerRepository
    {
        /// <summary>
        /// Runs one inner-join query for groups and one for contacts, and appends them in that
        /// order. Reviewers whose contact or group row is absent locally do not appear.
        /// </summary>
        public async Task<List<Assignment>> GetAdditionalReviewerAssignments(ProjectItemIdentifier identifier, CancellationToken token)
        {
            var lookupKey = string.Empty;
            object val;
            // A zero ItemId means the item has not synced, so the client Guid is the only link;
            // the column name chosen here is interpolated into the helper SQL.
            if (identifier.ItemId != 0)
            {
                lookupKey = "EntityId";
                val = identifier.ItemId;
            }
            else
            {
                lookupKey = "EntityClientId";
                val = identifier.ItemClientId;
            }

            var assignments = new List<Assignment>();

            var distributionGroupReviewers = await GetAdditionalReviewerDistributionGroups(lookupKey, token, val).ConfigureAwait(false);
            var contactReviewers = await GetAdditionalReviewerContactsByAssignmentId(lookupKey, token, val).ConfigureAwait(false);

            var dgAssignments = distributionGroupReviewers.Select(x => new Assignment
            {
                AssignmentId = x.DistributionGroupId,
                Name = x.Description,
                MemberPreview = x.MemberPreview,
                AssignmentType = AssignmentType.DistributionGroup,
                DistributionGroup = x
            });
            assignments.AddRange(dgAssignments);

            var contactAssignments = contactReviewers.Select(x => new Assignment
            {
                AssignmentId = x.GlobalUserId,
                Name = x.Name,
                Trade = x.Trade,
                AssignmentType = AssignmentType.User,
                Contact = x
            });
            assignments.AddRange(contactAssignments);

            return assignments;
        }

        /// <summary>
        /// Despite its name, this is the joined read that fills display fields. Name falls back
        /// from the contact name to the group description and is null if neither matched.
        /// Organization is never set for group rows, because the Organization join goes through the
        /// contact.
        /// </summary>
        public async Task<List<AdditionalReviewer>> GetAdditionalReviewers(ProjectItemIdentifier submittalIdentifier, CancellationToken token)
        {
            var hasNeverSynced = submittalIdentifier.ItemId == 0;

            var sql = $@"SELECT r.*
                          , c.Name as FullName
                          , dg.Description as Description
                          , o.OrganizationName as OrganizationName 
                      FROM AdditionalReviewer r
                          LEFT JOIN Contact c ON r.AssignmentType == {(short) AssignmentType.User} AND c.GlobalUserId == r.AssignmentId
                          LEFT JOIN DistributionGroup dg ON r.AssignmentType == {(short) AssignmentType.DistributionGroup} AND dg.DistributionGroupId == r.AssignmentId
                          LEFT JOIN Organization o ON o.Id == c.OrganizationId";

            sql += hasNeverSynced ? " WHERE EntityClientId == ?" : " WHERE EntityId == ?";
            
            // The object cast lets a Guid and a long share one conditional expression.
            var id = hasNeverSynced ? (object) submittalIdentifier.ItemClientId : submittalIdentifier.ItemId;
            
            var results = await Query<JoinedReviewer>(sql, token, id).ConfigureAwait(false);
            if (results == null)
                return new List<AdditionalReviewer>();

            results.ForEach(r =>
                {
                    r.Name = r.FullName ?? r.Description;
                    r.Organization = r.OrganizationName;
                });
            // Returns new AdditionalReviewer copies, so callers never receive the JoinedReviewer
            // subtype.
            return results.Select(ForceConversionToReviewer).ToList();
        }

        public async Task<List<AdditionalReviewer>> GetSubmittalAdditionalReviewersForProject(ProjectIdentifier identifier, CancellationToken token)
        {
            // Filtering on sub.ProjectId discards reviewers with no matching Submittal, so only
            // rows whose EntityId is a submittal in the project come back.
            var sql = @"SELECT addReviewer.*
                      FROM AdditionalReviewer addReviewer
                      LEFT JOIN Submittal sub ON addReviewer.EntityId == sub.Id
                      WHERE sub.ProjectId == ?";

            var additionalReviewers = await Query<AdditionalReviewer>(sql, token, identifier.ProjectId).ConfigureAwait(false);
            return additionalReviewers ?? new List<AdditionalReviewer>();
        }

        /// <summary>
        /// Rows created offline keep Id 0 and an EntityClientId, and the server list cannot contain
        /// them. Once SimpleMerge has run, those leftovers are deleted one by one.
        /// </summary>
        public async Task Merge(List<AdditionalReviewer> remoteList, ProjectItemIdentifier submittalIdentifier, CancellationToken token)
        {
            var localList = await GetAdditionalReviewersById(submittalIdentifier, token).ConfigureAwait(false);
            await this.SimpleMerge(localList, remoteList, token);

            // Without a client Guid there are no client-linked rows to search, so nothing more is
            // done.
            if (submittalIdentifier.ItemClientId != Guid.Empty)
            {
                //remote does not have clientIds, so lets delete all rows with a client id
                var clientIdAdditionalReviewers = await GetAdditionalReviewersByEntityClientId(submittalIdentifier.ItemClientId, token).ConfigureAwait(false);
                var createdAdditionalReviewers = clientIdAdditionalReviewers.Where(x => x.Id == 0).ToList();
                if (createdAdditionalReviewers != null)
                {
                    foreach (var created in createdAdditionalReviewers)
                    {
                        await Delete(created, token).ConfigureAwait(false);
                    }
                }
            }
        }

        /// <summary>
        /// Only the value is a bound parameter; lookupKey is pasted into the SQL and comes from the
        /// fixed choice in GetAdditionalReviewerAssignments.
        /// </summary>
        private async Task<List<DistributionGroup>> GetAdditionalReviewerDistributionGroups(string lookupKey, CancellationToken token, params object[] args)
        {
            var sql = $@"SELECT d.* 
                      FROM AdditionalReviewer r 
                      INNER JOIN DistributionGroup d ON r.AssignmentType == {(short)AssignmentType.DistributionGroup} AND d.DistributionGroupId == r.AssignmentId 
                      WHERE r.{lookupKey} == ?";

            var groups = await Query<DistributionGroup>(sql, token, args).ConfigureAwait(false);
            return groups ?? new List<DistributionGroup>();
        }

        private async Task<List<Contact>> GetAdditionalReviewerContactsByAssignmentId(string lookupKey, CancellationToken token, params object[] args)
        {
            var sql = $@"SELECT c.* 
                      FROM AdditionalReviewer r 
                      INNER JOIN Contact c ON r.AssignmentType == {(short)AssignmentType.User} AND c.GlobalUserId == r.AssignmentId 
                      WHERE r.{lookupKey} == ?";

            var contacts = await Query<Contact>(sql, token, args).ConfigureAwait(false);
            return contacts ?? new List<Contact>();
        }

        /// <summary>
        /// Deletes current rows whose Id is absent from the new list, then inserts new items with
        /// Id 0. For example, current {3, 8} against new {8, 0} removes 3, keeps 8 and inserts one
        /// row. Nonzero new Ids that are not stored locally are ignored.
        /// </summary>
        public async Task MergeNewlyCreatedAdditionalReviewerAssignmentsForEntity(List<AdditionalReviewer> newAdditionalReviewers, ProjectItemIdentifier entityIdentifier, CancellationToken token)
        {
            //Pull current list of reviewers
            var currentReviewers = await GetAdditionalReviewersById(entityIdentifier, token).ConfigureAwait(false);

            //Remove old ones that dont exist anymore
            var removed = currentReviewers.Where(x => newAdditionalReviewers.All(y => y.Id != x.Id)).ToList();
            await DeleteMany(removed, token).ConfigureAwait(false);

            //Add new ones
            var added = newAdditionalReviewers.Where(x => x.Id == 0).ToList();
            await CreateAll(added, token).ConfigureAwait(false);
        }

        /// <summary>
        /// Plain read of the item's rows with no joins or display fields, used as the local side of
        /// both merges.
        /// </summary>
        private async Task<List<AdditionalReviewer>> GetAdditionalReviewersById(ProjectItemIdentifier submittalIdentifier, CancellationToken token)
        {
            var hasNeverSynced = submittalIdentifier.ItemId == 0;

            var sql = @"SELECT *
                      FROM AdditionalReviewer";
            sql += hasNeverSynced ? " WHERE EntityClientId == ?" : " WHERE EntityId == ?";
            var id = hasNeverSynced ? (object)submittalIdentifier.ItemClientId : submittalIdentifier.ItemId;
            
            var results = await Query<AdditionalReviewer>(sql, token, id).ConfigureAwait(false);
            return results ?? new List<AdditionalReviewer>();
        }

        /// <summary>
        /// Delete all items with field, method does not check if items exist
        /// </summary>
        public async Task<int> DeleteAdditionalReviewersForEntity(ProjectItemIdentifier identifier, CancellationToken token, SQLiteConnection transaction = null)
        {
            // When a connection is given, the statement runs on it synchronously so it shares that
            // connection's open work. Otherwise it uses the async Execute. The result is the
            // number of rows removed.
            var lookupKey = identifier.ItemId != 0 ? "EntityId" : "EntityClientId";
            var val = identifier.ItemId != 0 ? (object)identifier.ItemId : identifier.ItemClientId;

            var sql = $@"DELETE
                         FROM AdditionalReviewer
                         WHERE {lookupKey} = ?";

            return transaction != null ?
                  transaction.Execute(sql, val) :
                  await Execute(sql, token, val).ConfigureAwait(false);
        }

        public async Task<List<AdditionalReviewer>> GetAdditionalReviewersByEntityClientId(Guid entityClientId, CancellationToken token)
        {
            var sql = @"SELECT *
                      FROM AdditionalReviewer
                      WHERE EntityClientId == ?";

            // Returns every row linked by this client Guid, including ones that already have a
            // server Id; Merge filters those out itself.
            var results = await Query<AdditionalReviewer>(sql, token, entityClientId).ConfigureAwait(false);
            return results ?? new List<AdditionalReviewer>();
        }

        private AdditionalReviewer ForceConversionToReviewer(JoinedReviewer joinedReviewer)
        {
            var model = new AdditionalReviewer();
            model.Copy(joinedReviewer);
            return model;
        }

        protected override System.Linq.Expressions.Expression<Func<AdditionalReviewer, bool>> FindQuery(AdditionalReviewer item)
        {
            // Because && binds before ||, this is (same nonzero Id) or (same ClientId). Two Id 0
            // rows therefore match only through their ClientId.
            return r => r.Id != 0 && r.Id == item.Id || r.ClientId == item.ClientId;
        }

        protected override System.Linq.Expressions.Expression<Func<AdditionalReviewer, bool>> FindQueryById(long id)
        {
            return p => p.Id == id;
        }

        /// <summary>
        /// Receives the FullName, Description and OrganizationName aliases from
        /// GetAdditionalReviewers by column name.
        /// </summary>
        internal class JoinedReviewer : AdditionalReviewer
        {
            public string FullName { get; set; }
            public string Description { get; set; }
            public string OrganizationName { get; set; }
        }
    }
}
