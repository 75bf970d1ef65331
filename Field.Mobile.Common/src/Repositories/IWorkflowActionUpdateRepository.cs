/*
 * Declares storage for workflow action updates and their participants, each keyed by entity id and
 * work item entity type.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Field.Models;
using Field.Mobile.Common.Services.Interfaces;
using Field.DTOs.Enums;
namespace Field.Mobile.Common.Repositories
{
    public interface IWorkflowActionUpdateRepository : IRepository<WorkflowActionUpdate>
    {
        /// <summary>
        /// Lookups need the entity type as well as the id, so one id can be read under different
        /// types.
        /// </summary>
        Task<WorkflowActionUpdate> GetByEntityId(long entityId, WorkItemEntityType entityType, CancellationToken token);
        Task<List<WorkflowActionUpdateParticipant>> GetParticipantsByEntityId(long entityId, WorkItemEntityType entityType, CancellationToken token);
    }
}
