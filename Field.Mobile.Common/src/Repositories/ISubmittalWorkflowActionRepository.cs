/*
 * Declares storage for submittal workflow actions, covering reads by entity id and pending-send or
 * failed-to-send lists. It also marks failures, deletes actions and reads the CC, additional
 * reviewer and additional approver participants of an action by its client Guid.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Models;
using Field.Mobile.Common.Services.Interfaces;
namespace Field.Mobile.Common.Repositories
{
    public interface ISubmittalWorkflowActionRepository : IRepository<SubmittalWorkflowAction>
    {
        Task<SubmittalWorkflowAction> GetByEntityId(long entityId, CancellationToken token);
        Task<List<SubmittalWorkflowAction>> GetPendingSendForSubmittal(long entityId, CancellationToken token);
        Task<List<SubmittalWorkflowAction>> GetPendingSend(CancellationToken token);
        Task<List<SubmittalWorkflowAction>> GetFailedToSend(CancellationToken token);
        Task UpdateFailedToSend(SubmittalWorkflowAction action, CancellationToken token);
        /// <summary>
        /// The three participant reads are keyed by the action's client Guid, not its server id,
        /// and each returns WorkflowActionUpdateParticipant rows.
        /// </summary>
        Task<List<WorkflowActionUpdateParticipant>> GetCCsByActionClientId(Guid submittalActionClientId, CancellationToken token);
        Task<List<WorkflowActionUpdateParticipant>> GetAdditionalReviewersByActionClientId(Guid submittalActionClientId, CancellationToken token);
        Task<List<WorkflowActionUpdateParticipant>> GetAdditionalApproversByActionClientId(Guid submittalActionClientId, CancellationToken token);
        Task DeleteItem(SubmittalWorkflowAction submittalWorkflowAction, CancellationToken token);
    }
}
