/*
 * Reads and writes additional approver rows in the local SQLite store, each tied to a parent item
 * by its server EntityId or, while that item has no server id (ItemId 0), by its EntityClientId.
 * Read paths join Contact, DistributionGroup and Organization to turn rows into Assignment objects
 * or named approvers. Merge reconciles the rows with a server list and then drops rows that exist
 * only locally. MergeNewlyCreatedAdditionalApproverAssignmentsForEntity applies a locally edited
 * list. Query, Execute, Delete, DeleteMany and CreateAll come from BaseRepository, which finds
 * single rows through the FindQuery overrides.
 */
using Field.Mobile.Common;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Sync;
using Field.Models;
using Field.Models.Enums;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.DatabaseModule.Repositories
{
    /// <summary>
    /// Each row points at AssignmentId, whose meaning is set by AssignmentType: a Contact
    /// GlobalUserId for users, or a DistributionGroupId for groups.
    /// </summary>
    public class AdditionalApproverRepository : BaseRepository<AdditionalApprover, long>, IAdditionalApproverRepository
    {
        /// <summary>
        /// Builds the list from two separate inner joins, so all group assignments come before all
        /// user assignments, and rows whose target is missing from Contact or DistributionGroup are
        /// left out.
        /// </summary>
        public async Task<List<Assignment>> GetAdditionalApproverAssignments(ProjectItemIdentifier identifier, CancellationToken token)
        {
            string lookupKey = string.Empty;
            object val;
            // The chosen column name is spliced into the SQL text of both helper queries, so it
            // must stay one of these two fixed names; only the value is bound as a parameter.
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

            var distributionGroupApprovers = await GetAdditionalApproversDistributionGroups(lookupKey, token, val).ConfigureAwait(false);
            var contactApprovers =           await GetAdditionalApproverContactsByAssignmentId(lookupKey, token, val).ConfigureAwait(false);

            var dgAssignments = distributionGroupApprovers.Select(x => new Assignment
            {
                AssignmentId =       x.DistributionGroupId,
                Name =               x.Description,
                MemberPreview =      x.MemberPreview,
                AssignmentType =     AssignmentType.DistributionGroup,
                DistributionGroup =  x
            });
            assignments.AddRange(dgAssignments);

            var contactAssignments = contactApprovers.Select(x => new Assignment
            {
                AssignmentId =  x.GlobalUserId,
                Name =          x.Name,
                Trade =         x.Trade,
                AssignmentType = AssignmentType.User,
                Contact =        x
            });
            assignments.AddRange(contactAssignments);

            return assignments;
        }

        public async Task<List<AdditionalApprover>> GetSubmittalAdditionalApproversForProject(ProjectIdentifier identifier, CancellationToken token)
        {
            // The WHERE tests sub.ProjectId, so approvers whose EntityId matches no Submittal row
            // drop out, and the LEFT JOIN behaves like an inner join.
            var sql = @"SELECT addApprover.*
                      FROM AdditionalApprover addApprover
                      LEFT JOIN Submittal sub ON addApprover.EntityId == sub.Id
                      WHERE sub.ProjectId == ?";

            var additionalApprovers = await Query<AdditionalApprover>(sql, token, identifier.ProjectId).ConfigureAwait(false);
            // A null query result becomes an empty list, as in every read here, so callers never
            // need a null check.
            return additionalApprovers ?? new List<AdditionalApprover>();
        }

        /// <summary>
        /// Name is the contact's name for user rows or the group's description for group rows, and
        /// null when neither join matched. Organization is only ever filled through a contact.
        /// </summary>
        public async Task<List<AdditionalApprover>> GetAdditionalApproversJoinedWithNameAndOrg(ProjectItemIdentifier identifier, CancellationToken token)
        {
            var hasNeverSynced = identifier.ItemId == 0;

            var sql = $@"SELECT a.*
                          , c.Name as FullName
                          , dg.Description as Description
                          , o.OrganizationName as OrganizationName 
                      FROM AdditionalApprover a
                          LEFT JOIN Contact c ON a.AssignmentType == {(short) AssignmentType.User} AND c.GlobalUserId == a.AssignmentId
                          LEFT JOIN DistributionGroup dg ON a.AssignmentType == {(short) AssignmentType.DistributionGroup} AND dg.DistributionGroupId == a.AssignmentId
                          LEFT JOIN Organization o ON o.Id == c.OrganizationId";

            sql += hasNeverSynced ? " WHERE EntityClientId == ?" : " WHERE EntityId == ?";

            // The cast gives both branches a common type, since ItemClientId is a Guid and ItemId
            // a long.
            var id = hasNeverSynced ? (object)identifier.ItemClientId : identifier.ItemId;

            var results = await Query<JoinedApprover>(sql, token, id).ConfigureAwait(false);
            if (results == null)
                return new List<AdditionalApprover>();

            results.ForEach(a =>
                {
                    a.Name = a.FullName ?? a.Description;
                    a.Organization = a.OrganizationName;
                });
            // Copies each row into a new plain AdditionalApprover, so the JoinedApprover subtype
            // is not what callers receive.
            return results.Select(ForceConversionToApprover).ToList();
        }

        /// <summary>
        /// Server rows carry no client ids. After the simple merge, any row still linked by
        /// EntityClientId that has Id 0 never got a server id, so it is deleted.
        /// </summary>
        public async Task Merge(List<AdditionalApprover> remoteList, ProjectItemIdentifier identifier, CancellationToken token)
        {
            var localList = await GetAdditionalApprovers(identifier, token).ConfigureAwait(false);
            await this.SimpleMerge(localList, remoteList, token);

            // An empty Guid means there is no client id to look rows up by, so the cleanup is
            // skipped.
            if (identifier.ItemClientId != Guid.Empty)
            {
                //remote does not have clientIds, so lets delete all rows with a client id
                var clientIdAdditionalApprovers = await GetAdditionalApproversByEntityClientId(identifier.ItemClientId, token).ConfigureAwait(false);
                var createdAdditionalApprovers = clientIdAdditionalApprovers.Where(x => x.Id == 0).ToList();
                if (createdAdditionalApprovers != null)
                {
                    foreach (var created in createdAdditionalApprovers)
                    {
                        await Delete(created, token).ConfigureAwait(false);
                    }
                }
            }
        }

        private async Task<List<DistributionGroup>> GetAdditionalApproversDistributionGroups(string lookupKey, CancellationToken token, params object[] args)
        {
            var sql = $@"SELECT d.* 
                      FROM AdditionalApprover p 
                      INNER JOIN DistributionGroup d ON p.AssignmentType == {(short) AssignmentType.DistributionGroup} AND d.DistributionGroupId == p.AssignmentId 
                      WHERE p.{lookupKey} == ?";

            var groups = await Query<DistributionGroup>(sql, token, args).ConfigureAwait(false);
            return groups ?? new List<DistributionGroup>();
        }

        private async Task<List<Contact>> GetAdditionalApproverContactsByAssignmentId(string lookupKey, CancellationToken token, params object[] args)
        {
            var sql = $@"SELECT c.* 
                      FROM AdditionalApprover p 
                      INNER JOIN Contact c ON p.AssignmentType == {(short)AssignmentType.User} AND c.GlobalUserId == p.AssignmentId 
                      WHERE p.{lookupKey} == ?";
            
            var contacts = await Query<Contact>(sql, token, args).ConfigureAwait(false);
            return contacts ?? new List<Contact>();
        }

        public async Task<List<AdditionalApprover>> GetAdditionalApprovers(ProjectItemIdentifier identifier, CancellationToken token)
        {
            var hasNeverSynced = identifier.ItemId == 0;
            var sql = @"SELECT *
                      FROM AdditionalApprover";
            sql += hasNeverSynced ? " WHERE EntityClientId == ?" : " WHERE EntityId == ?";
            var id = hasNeverSynced ? (object)identifier.ItemClientId : identifier.ItemId;

            var results = await Query<AdditionalApprover>(sql, token, id).ConfigureAwait(false);
            return results ?? new List<AdditionalApprover>();
        }

        public async Task<List<AdditionalApprover>> GetAdditionalApproversByEntityClientId(Guid entityClientId, CancellationToken token)
        {
            var sql = @"SELECT *
                      FROM AdditionalApprover
                      WHERE EntityClientId == ?";

            var results = await Query<AdditionalApprover>(sql, token, entityClientId).ConfigureAwait(false);
            return results ?? new List<AdditionalApprover>();
        }

        /// <summary>
        /// Matches rows by Id. A current row survives only if some new item shares its Id, and only
        /// new items with Id 0 are created. For example, current Ids {5, 7} and new Ids {5, 0}
        /// delete 7, leave 5 untouched and create the Id 0 item. New items with other nonzero Ids
        /// are not written.
        /// </summary>
        public async Task MergeNewlyCreatedAdditionalApproverAssignmentsForEntity(List<AdditionalApprover> newAdditionalApprovers, ProjectItemIdentifier entityIdentifier, CancellationToken token)
        {
            //Pull current list of approvers
            var currentApprovers = await GetAdditionalApprovers(entityIdentifier, token).ConfigureAwait(false);

            //Remove old ones that dont exist anymore
            var removed = currentApprovers.Where(x => newAdditionalApprovers.All(y => y.Id != x.Id)).ToList();
            await DeleteMany(removed, token).ConfigureAwait(false);

            //Add new ones
            var added = newAdditionalApprovers.Where(x => x.Id == 0).ToList();
            await CreateAll(added, token).ConfigureAwait(false);
        }

        /// <summary>
        /// Delete all items with field, method does not check if items exist
        /// </summary>
        public async Task<int> DeleteAdditionalApproversForEntity(ProjectItemIdentifier identifier, CancellationToken token, SQLiteConnection transaction = null)
        {
            // With a connection passed, the DELETE runs synchronously on it, so it joins what the
            // caller has open there. Otherwise it goes through the repository's Execute. Both
            // paths return the affected row count.
            var lookupKey = identifier.ItemId != 0 ? "EntityId" : "EntityClientId";
            var val = identifier.ItemId != 0 ? (object)identifier.ItemId : identifier.ItemClientId;

            var sql = $@"DELETE
                         FROM AdditionalApprover
                         WHERE {lookupKey} = ?";

            return transaction != null ?
                transaction.Execute(sql, val) :
                await Execute(sql, token, val).ConfigureAwait(false);
        }

        protected override System.Linq.Expressions.Expression<Func<AdditionalApprover, bool>> FindQuery(AdditionalApprover item)
        {
            // && binds tighter than ||. A row matches when both share the same nonzero Id or the
            // same ClientId, so an unsynced item with Id 0 is found by ClientId alone.
            return p => p.Id != 0 && p.Id == item.Id || p.ClientId == item.ClientId;
        }

        protected override System.Linq.Expressions.Expression<Func<AdditionalApprover, bool>> FindQueryById(long id)
        {
            return p => p.Id == id;
        }

        private AdditionalApprover ForceConversionToApprover(JoinedApprover joinedApprover)
        {
            var model = new AdditionalApprover();
            model.Copy(joinedApprover);
            return model;
        }

        /// <summary>
        /// Holds the aliased FullName, Description and OrganizationName columns of the joined
        /// query, which are mapped onto these properties by name.
        /// </summary>
        internal class JoinedApprover : AdditionalApprover
        {
            public string FullName { get; set; }
            public string Description { get; set; }
            public string OrganizationName { get; set; }
        }
    }
}
