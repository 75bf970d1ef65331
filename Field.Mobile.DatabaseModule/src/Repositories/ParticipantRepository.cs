using Field.DTOs;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Repositories;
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
    /// Stores the participants (CCs) of RFIs, submittals, issues and daily logs, one row per
    /// contact or distribution group assignment and entity type. Each row points at its item by
    /// EntityId once the item is synced, or by EntityClientId before that.
    /// </summary>
    public class ParticipantRepository : BaseRepository<Participant, long>, IParticipantRepository
    {
        public async Task<List<Participant>> GetIssueParticipantsForProject(ProjectIdentifier identifier, CancellationToken token)
        {
            return await GetParticipantsForProject(nameof(Issue), ParticipantEntityType.Issue, identifier, token).ConfigureAwait(false);
        }

        public async Task<List<Participant>> GetSubmittalParticipantsForProject(ProjectIdentifier identifier, CancellationToken token)
        {
            return await GetParticipantsForProject(nameof(Submittal), ParticipantEntityType.Submittal, identifier, token).ConfigureAwait(false);
        }

        public async Task<List<Participant>> GetRfiParticipantsForProject(ProjectIdentifier identifier, CancellationToken token)
        {
            return await GetParticipantsForProject(nameof(Rfi), ParticipantEntityType.Rfi, identifier, token).ConfigureAwait(false);
        }

        /// <summary>
        /// Matched on EntityId only, so rows for items that have never synced are not returned.
        /// entityTable comes from code, never from input.
        /// </summary>
        private async Task<List<Participant>> GetParticipantsForProject(string entityTable, ParticipantEntityType entityType, ProjectIdentifier identifier, CancellationToken token)
        {
            var sql = $@"SELECT p.*
                      FROM Participant p
                      INNER JOIN {entityTable} e ON p.EntityId == e.Id
                      WHERE p.EntityType == ? AND e.ProjectId == ?";

            var participants = await Query<Participant>(sql, token, entityType, identifier.ProjectId).ConfigureAwait(false);
            return participants ?? new List<Participant>();
        }

        /// <summary>
        /// A contact's name, or a distribution group's description, for each participant whose
        /// contact or group is stored locally.
        /// </summary>
        public async Task<List<string>> GetParticipantAssignmentNames(ProjectItemIdentifier identifier, ParticipantEntityType entityType, CancellationToken token)
        {
            var assignments = await GetParticipantAssignments(identifier, entityType, token).ConfigureAwait(false);
            return assignments.Select(x => x.Name).ToList();
        }

        public async Task<List<Assignment>> GetParticipantAssignments(ProjectItemIdentifier identifier, ParticipantEntityType entityType, CancellationToken token)
        {
            var lookupKey = identifier.ItemId != 0 ? "EntityId" : "EntityClientId";
            var val = identifier.ItemId != 0 ? (object)identifier.ItemId : identifier.ItemClientId;

            var assignments = new List<Assignment>();

            // Groups come ahead of contacts, as for the additional approvers.
            var groupSql = $@"SELECT d.*
                      FROM Participant p
                      INNER JOIN DistributionGroup d ON p.AssignmentType == {(short)AssignmentType.DistributionGroup} AND d.DistributionGroupId == p.AssignmentId
                      WHERE p.{lookupKey} == ? AND p.EntityType == ?";
            var groups = await Query<DistributionGroup>(groupSql, token, val, entityType).ConfigureAwait(false) ?? new List<DistributionGroup>();
            assignments.AddRange(groups.Select(x => new Assignment
            {
                AssignmentId = x.DistributionGroupId,
                Name = x.Description,
                MemberPreview = x.MemberPreview,
                AssignmentType = AssignmentType.DistributionGroup,
                DistributionGroup = x
            }));

            var contactSql = $@"SELECT c.*
                      FROM Participant p
                      INNER JOIN Contact c ON p.AssignmentType == {(short)AssignmentType.User} AND c.GlobalUserId == p.AssignmentId
                      WHERE p.{lookupKey} == ? AND p.EntityType == ?";
            var contacts = await Query<Contact>(contactSql, token, val, entityType).ConfigureAwait(false) ?? new List<Contact>();
            assignments.AddRange(contacts.Select(x => new Assignment
            {
                AssignmentId = x.GlobalUserId,
                Name = x.Name,
                Trade = x.Trade,
                AssignmentType = AssignmentType.User,
                Contact = x
            }));

            return assignments;
        }

        /// <summary>
        /// Uses EntityId when the item has a server id, otherwise EntityClientId.
        /// </summary>
        public async Task<List<Participant>> GetParticipants(ProjectItemIdentifier identifier, ParticipantEntityType entityType, CancellationToken token)
        {
            if (identifier.ItemId == 0)
            {
                return await GetParticipantsByEntityClientId(identifier.ItemClientId, entityType, token).ConfigureAwait(false);
            }

            var sql = @"SELECT *
                      FROM Participant
                      WHERE EntityId == ? AND EntityType == ?";

            var results = await Query<Participant>(sql, token, identifier.ItemId, entityType).ConfigureAwait(false);
            return results ?? new List<Participant>();
        }

        public async Task<List<Participant>> GetParticipantsByEntityClientId(Guid entityClientId, ParticipantEntityType entityType, CancellationToken token)
        {
            var sql = @"SELECT *
                      FROM Participant
                      WHERE EntityClientId == ? AND EntityType == ?";

            var results = await Query<Participant>(sql, token, entityClientId, entityType).ConfigureAwait(false);
            return results ?? new List<Participant>();
        }

        /// <summary>
        /// Makes the item's participants the given list: stored rows that no entry keeps by its Id,
        /// and stored rows not yet sent (Id 0), are deleted; entries with Id 0 are inserted.
        /// </summary>
        public async Task MergeNewlyCreatedParticipantAssignmentsForEntity(List<Participant> newParticipants, ProjectItemIdentifier entityIdentifier, ParticipantEntityType entityType, CancellationToken token)
        {
            var currentParticipants = await GetParticipants(entityIdentifier, entityType, token).ConfigureAwait(false);

            var removed = currentParticipants.Where(x => x.Id == 0 || newParticipants.All(y => y.Id != x.Id)).ToList();
            await DeleteMany(removed, token).ConfigureAwait(false);

            var added = newParticipants.Where(x => x.Id == 0).ToList();
            await CreateAll(added, token).ConfigureAwait(false);
        }

        /// <summary>
        /// Brings the item's rows in line with the server list, then removes the rows created on
        /// the device against the item's client id, which the server list now replaces.
        /// </summary>
        public async Task Merge(List<Participant> participants, ProjectItemIdentifier identifier, ParticipantEntityType entityType, CancellationToken token)
        {
            var localList = await GetParticipants(identifier, entityType, token).ConfigureAwait(false);
            await this.SimpleMerge(localList, participants, token).ConfigureAwait(false);

            if (identifier.ItemClientId != Guid.Empty)
            {
                var clientIdParticipants = await GetParticipantsByEntityClientId(identifier.ItemClientId, entityType, token).ConfigureAwait(false);
                await DeleteMany(clientIdParticipants.Where(x => x.Id == 0).ToList(), token).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// When a connection is passed in, the delete runs synchronously on it, so it joins the
        /// caller's transaction.
        /// </summary>
        public async Task<int> DeleteParticipantsForEntity(ProjectItemIdentifier identifier, ParticipantEntityType entityType, CancellationToken token, SQLiteConnection transaction = null)
        {
            var lookupKey = identifier.ItemId != 0 ? "EntityId" : "EntityClientId";
            var val = identifier.ItemId != 0 ? (object)identifier.ItemId : identifier.ItemClientId;

            var sql = $@"DELETE
                         FROM Participant
                         WHERE {lookupKey} = ? AND EntityType = ?";

            return transaction != null ?
                transaction.Execute(sql, val, entityType) :
                await Execute(sql, token, val, entityType).ConfigureAwait(false);
        }

        /// <summary>
        /// Once the server has given the item its id, the rows made for it on the device (found by
        /// its client id) take that id.
        /// </summary>
        public async Task UpdateParticipantsWithEntityId(ProjectItemIdentifier entityIdentifier, ParticipantEntityType entityType, CancellationToken token)
        {
            var sql = @"UPDATE Participant
                         SET EntityId = ?
                         WHERE EntityClientId == ? AND EntityType == ?";

            await Execute(sql, token, entityIdentifier.ItemId, entityIdentifier.ItemClientId, entityType).ConfigureAwait(false);
        }

        protected override System.Linq.Expressions.Expression<Func<Participant, bool>> FindQuery(Participant item)
        {
            return p => p.Id != 0 && p.Id == item.Id || p.ClientId == item.ClientId;
        }

        protected override System.Linq.Expressions.Expression<Func<Participant, bool>> FindQueryById(long id)
        {
            return p => p.Id == id;
        }
    }
}
