/*
 * Stores submittal workflow actions in the local database and reads them back by entity, by
 * pending-send flag or by send-error flag, along with the participant rows linked to an action.
 * Actions are identified by their ClientId Guid, which both find-expression overrides use. Lookups
 * by EntityId and by participant go through raw SQL with ? placeholders. A send failure is
 * recorded by re-reading the stored row inside a transaction before changing it. Deleting an
 * action also removes its CC, approver and reviewer participant rows through the injected
 * participant repository.
 */
using Field.Mobile.Common.Repositories;
using Field.Models;
using Field.Models.Enums;
using Unity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class SubmittalWorkflowActionRepository : BaseRepository<SubmittalWorkflowAction, Guid>, ISubmittalWorkflowActionRepository
    {
        /// <summary>
        /// Filled by the Unity container through property injection rather than the constructor, so
        /// DeleteItem depends on the repository having been resolved through the container.
        /// </summary>
        [Dependency]
        public IWorkflowActionUpdateParticipantRepository WorkflowActionUpdateParticipantRepository { get; set; }
        /// <summary>
        /// Returns the first action whose EntityId matches, or null when none does; when several
        /// rows share the id, the query's row order decides which one is returned.
        /// </summary>
        public async Task<SubmittalWorkflowAction> GetByEntityId(long entityId, CancellationToken token)
        {
            var sql = @"SELECT *
                         FROM SubmittalWorkflowAction
                         WHERE EntityId == ?";

            var results = await Query<SubmittalWorkflowAction>(sql, token, new object[] { entityId });
            return results.FirstOrDefault();
        }
        /// <summary>
        /// Selects only rows still queued for sending (IsPendingSend stored as 1) for one entity; a
        /// null query result becomes an empty list so callers can iterate without a null check.
        /// </summary>
        public async Task<List<SubmittalWorkflowAction>> GetPendingSendForSubmittal(long entityId, CancellationToken token)
        {
            var sql = @"SELECT *
                         FROM SubmittalWorkflowAction
                         WHERE IsPendingSend == 1 AND EntityId == ?";
            var results = await Query<SubmittalWorkflowAction>(sql, token, new object[] { entityId }) ?? new List<SubmittalWorkflowAction>();
            return results;
        }
        /// <summary>
        /// Applies the same pending-send filter across every entity.
        /// </summary>
        public async Task<List<SubmittalWorkflowAction>> GetPendingSend(CancellationToken token)
        {
            var sql = @"SELECT *
                         FROM SubmittalWorkflowAction
                         WHERE IsPendingSend == 1";

            var results = await Query<SubmittalWorkflowAction>(sql, token) ?? new List<SubmittalWorkflowAction>();
            return results;
        }
        /// <summary>
        /// Looks the row up again by ClientId inside the transaction, so the flag change applies to
        /// the stored copy rather than to the caller's object; if the action is no longer stored,
        /// nothing changes and no error is raised.
        /// </summary>
        public async Task UpdateFailedToSend(SubmittalWorkflowAction action, CancellationToken token)
        {
            await RunInTransaction(trans =>
            {
                var record = trans.Find<SubmittalWorkflowAction>(c => c.ClientId.Equals(action.ClientId));
                if (record == null)
                    return;
                record.MarkAsFailedSend();
                trans.Update(record);
            }, token).ConfigureAwait(false);
        }
        /// <summary>
        /// Returns actions whose HasSendError column is 1, or an empty list when there are none.
        /// </summary>
        public async Task<List<SubmittalWorkflowAction>> GetFailedToSend(CancellationToken token)
        {
            var sql = @"SELECT *
                         FROM SubmittalWorkflowAction
                         WHERE HasSendError == 1";

            var results = await Query<SubmittalWorkflowAction>(sql, token) ?? new List<SubmittalWorkflowAction>();
            return results;
        }
        public async Task<List<WorkflowActionUpdateParticipant>> GetAdditionalApproversByActionClientId(Guid submittalActionClientId, CancellationToken token)
        {
            // The SQL is built from nameof values, so the query text stays in step with the
            // model's names; the participant type is written inline as its integer enum value,
            // while the action's ClientId stays a bound parameter.
            string sql = string.Format(@"SELECT *
                         FROM {0}
                         WHERE {1} == ? AND {2} == {3}",
                         nameof(WorkflowActionUpdateParticipant),
                         nameof(WorkflowActionUpdateParticipant.WorkflowActionUpdateClientId),
                         nameof(WorkflowActionUpdateParticipant.ParticipantType),
                         (int)WorkflowActionUpdateParticipandType.Approver);

            var results = await Query<WorkflowActionUpdateParticipant>(sql, token, new object[] { submittalActionClientId }) ?? new List<WorkflowActionUpdateParticipant>();
            return results;
        }
        public async Task<List<WorkflowActionUpdateParticipant>> GetAdditionalReviewersByActionClientId(Guid submittalActionClientId, CancellationToken token)
        {
            // Same query shape as the approver lookup, filtered to the Reviewer participant type.
            string sql = string.Format(@"SELECT *
                         FROM {0}
                         WHERE {1} == ? AND {2} == {3}",
                         nameof(WorkflowActionUpdateParticipant),
                         nameof(WorkflowActionUpdateParticipant.WorkflowActionUpdateClientId),
                         nameof(WorkflowActionUpdateParticipant.ParticipantType),
                         (int)WorkflowActionUpdateParticipandType.Reviewer);

            var results = await Query<WorkflowActionUpdateParticipant>(sql, token, new object[] { submittalActionClientId }) ?? new List<WorkflowActionUpdateParticipant>();
            return results;
        }
        public async Task<List<WorkflowActionUpdateParticipant>> GetCCsByActionClientId(Guid submittalActionClientId, CancellationToken token)
        {
            // Same query shape as the approver lookup, filtered to the CC participant type.
            string sql = string.Format(@"SELECT *
                         FROM {0}
                         WHERE {1} == ? AND {2} == {3}",
                         nameof(WorkflowActionUpdateParticipant),
                         nameof(WorkflowActionUpdateParticipant.WorkflowActionUpdateClientId),
                         nameof(WorkflowActionUpdateParticipant.ParticipantType),
                         (int)WorkflowActionUpdateParticipandType.CC);

            var results = await Query<WorkflowActionUpdateParticipant>(sql, token, new object[] { submittalActionClientId }) ?? new List<WorkflowActionUpdateParticipant>();
            return results;
        }
        /// <summary>
        /// Matches existing rows by ClientId alone, so any two actions that share a ClientId count
        /// as the same record.
        /// </summary>
        protected override Expression<Func<SubmittalWorkflowAction, bool>> FindQuery(SubmittalWorkflowAction item)
        {
            return FindQueryById(item.ClientId);
        }
        protected override Expression<Func<SubmittalWorkflowAction, bool>> FindQueryById(Guid id)
        {
            return swa => swa.ClientId == id;
        }
        public async Task DeleteItem(SubmittalWorkflowAction submittalWorkflowAction, CancellationToken token)
        {
            // Participants are collected and deleted only when Delete reports exactly one row
            // removed; when it reports 0 because the action was not stored, the participant rows
            // are left untouched.
            var isDeleted = await Delete(submittalWorkflowAction, token).ConfigureAwait(false);
            if (isDeleted == 1)
            {
                //delete swa
                //delete wf participants if exist.
                var toDelete = new List<WorkflowActionUpdateParticipant>();
                // All three lookups use the action's ClientId and differ only in participant type,
                // so participants of any other type are not collected.
                var ccs = await GetCCsByActionClientId(submittalWorkflowAction.ClientId, token).ConfigureAwait(false);
                var approvers = await GetAdditionalApproversByActionClientId(submittalWorkflowAction.ClientId, token).ConfigureAwait(false);
                var reviewers = await GetAdditionalReviewersByActionClientId(submittalWorkflowAction.ClientId, token).ConfigureAwait(false);
                toDelete.AddRange(ccs);
                toDelete.AddRange(approvers);
                toDelete.AddRange(reviewers);
                // DeleteMany receives an empty list when the action had no participants.
                await WorkflowActionUpdateParticipantRepository.DeleteMany(toDelete, token).ConfigureAwait(false);
            }
        }
    }
}
