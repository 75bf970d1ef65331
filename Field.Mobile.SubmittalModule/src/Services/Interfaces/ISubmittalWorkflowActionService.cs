/*
 * Declares how a submittal workflow action is recorded, built from an existing submittal's
 * identifier, and checked for whether it is still pending send.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Sync;
using Field.Models;

namespace Field.Mobile.SubmittalModule.Services.Interfaces
{
    public interface ISubmittalWorkflowActionService
    {
        /// <summary>
        /// The CC, additional approver and additional reviewer lists all default to null, so
        /// callers can omit any of them.
        /// </summary>
        Task CreateSubmittalWorkflowAction(
                    SubmittalWorkflowAction submittalWorkflowAction, 
                    List<Assignment> CCs = null,
                    List<Assignment> AdditionalApprovers = null,
                    List<Assignment> AdditionalReviewers = null,
                    CancellationToken token = default);

        Task<SubmittalWorkflowAction> BuildSubmittalWorkflowActionBySubmittalId(ProjectItemIdentifier projectItemIdentifier, CancellationToken token);
    
        Task<bool> IsSubmittalPendingSend(long id, CancellationToken token);

    }
}
