/*
 * Declares storage for workflow action update participants, adding a bulk delete to the base
 * repository.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Models;
using Field.Mobile.Common.Services.Interfaces;
namespace Field.Mobile.Common.Repositories
{
    public interface IWorkflowActionUpdateParticipantRepository : IRepository<WorkflowActionUpdateParticipant>
    {
        /// <summary>
        /// Returns an int and takes the participants to remove as a list.
        /// </summary>
        Task<int> DeleteMany(List<WorkflowActionUpdateParticipant> participants, CancellationToken token);
    }
}
