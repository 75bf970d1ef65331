/*
 * Repository contract for Participant records attached to work items: per-project lists for
 * issues, submittals and RFIs; reads of one entity's participants and assignments; and merge,
 * delete and id-update writes. An entity is named either by a ProjectItemIdentifier with a
 * ParticipantEntityType or by its client Guid.
 */
using Field.Models;
using System;
using System.Collections.Generic;
using System.Threading;
using Field.Mobile.Common.Services.Interfaces;
using System.Threading.Tasks;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Sync;
using Field.DTOs;
using SQLite;

namespace Field.Mobile.Common.Repositories
{
    public interface IParticipantRepository : IRepository<Participant>
    {
        Task<List<Participant>> GetIssueParticipantsForProject(ProjectIdentifier identifier, CancellationToken token);

        Task<List<Participant>> GetSubmittalParticipantsForProject(ProjectIdentifier identifier, CancellationToken token);

        Task<List<Participant>> GetRfiParticipantsForProject(ProjectIdentifier identifier, CancellationToken token);

        /// <summary>
        /// Returns only assignment names as strings, while GetParticipantAssignments returns
        /// Assignment objects for the same identifier and type.
        /// </summary>
        Task<List<string>> GetParticipantAssignmentNames(ProjectItemIdentifier identifier, ParticipantEntityType entityType, CancellationToken token);

        Task<List<Assignment>> GetParticipantAssignments(ProjectItemIdentifier identifier, ParticipantEntityType entityType, CancellationToken token);

        Task<List<Participant>> GetParticipants(ProjectItemIdentifier identifier, ParticipantEntityType entityType, CancellationToken token);

        /// <summary>
        /// Keyed by the entity's client Guid rather than a ProjectItemIdentifier.
        /// </summary>
        Task<List<Participant>> GetParticipantsByEntityClientId(Guid entityClientId, ParticipantEntityType entityType, CancellationToken token);

        Task MergeNewlyCreatedParticipantAssignmentsForEntity(List<Participant> newParticipants, ProjectItemIdentifier entityIdentifier, ParticipantEntityType entityType, CancellationToken token);

        Task Merge(List<Participant> participants, ProjectItemIdentifier identifier, ParticipantEntityType entityType, CancellationToken token);

        /// <summary>
        /// The optional SQLiteConnection lets the delete run on a connection the caller supplies,
        /// such as one in an open transaction.
        /// </summary>
        Task<int> DeleteParticipantsForEntity(ProjectItemIdentifier identifier, ParticipantEntityType entityType, CancellationToken token, SQLiteConnection transaction = null);

        Task UpdateParticipantsWithEntityId(ProjectItemIdentifier entityIdentifier, ParticipantEntityType entityType, CancellationToken token);
    }
}
