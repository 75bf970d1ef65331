/*
 * Queues a workflow action on a submittal locally and reports whether a submittal still has
 * actions waiting to be sent. CreateSubmittalWorkflowAction marks the action for sending and saves
 * the submittal with ActionAuthorization cleared. It then stores the action, publishes a
 * StartWorkflowActionEvent, and records the CC, reviewer and approver participants in one batch.
 * Finally it starts a background push through SyncManager.
 * BuildSubmittalWorkflowActionBySubmittalId wraps an expanded submittal in a new action, and
 * IsSubmittalPendingSend asks the action repository for queued actions. Unity fills in the
 * repositories, services and event aggregator as properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Events;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Sync;
using Field.Mobile.SubmittalModule.Services.Interfaces;
using Field.Models;
using Field.Models.Enums;
using Unity;

namespace Field.Mobile.SubmittalModule.Services
{
    public class SubmittalWorkflowActionService : BaseService, ISubmittalWorkflowActionService
    {
        [Dependency]
        public Interfaces.ISubmittalService SubmittalService { get; set; }
        
        [Dependency]
        public ISubmittalRepository SubmittalRepository { get; set; }
        
        [Dependency]
        public ISubmittalWorkflowActionRepository SubmittalWorkflowActionRepository { get; set; }

        [Dependency]
        public IWorkflowActionUpdateParticipantRepository WorkflowActionUpdateParticipantRepository { get; set; }

        [Dependency]
        public Prism.Events.IEventAggregator EventAggregator { get; set; }

        public async Task CreateSubmittalWorkflowAction(SubmittalWorkflowAction submittalWorkflowAction,
            List<Assignment> CCs = null, 
            List<Assignment> additionalApprovers = null, 
            List<Assignment> additionalReviewers = null, 
            CancellationToken token = default)
        {
            // A null action ends the call before any write, event or push, so callers can pass it
            // unchecked.
            if(submittalWorkflowAction == null)
                return;

            // The action is marked before it is created, so the stored record already carries the
            // sending state.
            submittalWorkflowAction.MarkForSending();

            var submittal =
                await SubmittalRepository.Read(submittalWorkflowAction.EntityId, token)
                    .ConfigureAwait(false);

            // The submittal is saved with ActionAuthorization set to 0 before the action itself is
            // stored.
            submittal.ActionAuthorization = 0;

            await SubmittalRepository.Upsert(submittal, token)
                .ConfigureAwait(false);

            await SubmittalWorkflowActionRepository.Create(submittalWorkflowAction, token)
                .ConfigureAwait(false);

            // Publishing comes after both writes, so a subscriber that reloads the submittal sees
            // the updated record and the new action.
            EventAggregator.GetEvent<StartWorkflowActionEvent>()
                .Publish(new ProjectItemIdentifier(submittal));

            // All three optional lists feed one batch for a single CreateAll call. A null list
            // adds nothing. For example, 2 CCs, null reviewers and 1 approver give 3 participants.
            // If every list is null, CreateAll still runs with an empty list.
            var participantsToCreate = new List<WorkflowActionUpdateParticipant>();

            if (CCs != null)
            {
                // Each participant is tied to the action through the action's ClientId. The
                // assignment's id and type are copied over, and the participant type comes from
                // the list it was drawn from.
                var ccUpdateParticipants = CCs.Select(x => new WorkflowActionUpdateParticipant()
                {
                    AssignmentId = x.AssignmentId,
                    AssignmentType = x.AssignmentType,
                    WorkflowActionUpdateClientId = submittalWorkflowAction.ClientId,
                    ParticipantType = WorkflowActionUpdateParticipandType.CC
                });

                participantsToCreate.AddRange(ccUpdateParticipants);
            }

            if (additionalReviewers != null)
            {
                var reviewerParticipants = additionalReviewers.Select(x => new WorkflowActionUpdateParticipant()
                {
                    AssignmentId = x.AssignmentId,
                    AssignmentType = x.AssignmentType,
                    WorkflowActionUpdateClientId = submittalWorkflowAction.ClientId,
                    ParticipantType = WorkflowActionUpdateParticipandType.Reviewer
                });

                participantsToCreate.AddRange(reviewerParticipants);
            }

            if (additionalApprovers != null)
            {
                var approverParticipants = additionalApprovers.Select(x => new WorkflowActionUpdateParticipant()
                {
                    AssignmentId = x.AssignmentId,
                    AssignmentType = x.AssignmentType,
                    WorkflowActionUpdateClientId = submittalWorkflowAction.ClientId,
                    ParticipantType = WorkflowActionUpdateParticipandType.Approver
                });

                participantsToCreate.AddRange(approverParticipants);
            }

            await WorkflowActionUpdateParticipantRepository.CreateAll(participantsToCreate, token)
                .ConfigureAwait(false);

            // The push starts only after every local write has finished, so it runs with the
            // action and its participants already stored.
            SyncManager.StartBackgroundPush(true);
        }

        public async Task<SubmittalWorkflowAction> BuildSubmittalWorkflowActionBySubmittalId(ProjectItemIdentifier projectItemIdentifier, CancellationToken token)
        {
            var submittal = await SubmittalService.GetExpandedSubmittalAsync(projectItemIdentifier, token)
                .ConfigureAwait(false);

            // When no expanded submittal is found, callers get null rather than an empty action.
            var action = submittal != null ? new SubmittalWorkflowAction(submittal) : null;

            return action;
        }

        public async Task<bool> IsSubmittalPendingSend(long id, CancellationToken token)
        {
            var pending = await SubmittalWorkflowActionRepository.GetPendingSendForSubmittal(id, token)
                .ConfigureAwait(false);

            // A null or empty result from the repository both count as nothing pending, so the
            // method returns false.
            var action = pending?.Any() ?? false;

            return action;
        }
    }
}
