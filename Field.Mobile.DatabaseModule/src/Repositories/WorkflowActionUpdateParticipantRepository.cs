/*
 * Gives the base repository its identity lookups for WorkflowActionUpdateParticipant rows,
 * matching on the ClientId Guid, with FindQuery deferring to FindQueryById so both use one key.
 */
using System;
using System.Linq.Expressions;
using Field.Mobile.Common.Repositories;
using Field.Models;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class WorkflowActionUpdateParticipantRepository :
        BaseRepository<WorkflowActionUpdateParticipant, Guid>, IWorkflowActionUpdateParticipantRepository
    {
        protected override Expression<Func<WorkflowActionUpdateParticipant, bool>> FindQuery(WorkflowActionUpdateParticipant item)
        {
            return FindQueryById(item.ClientId);
        }

        protected override Expression<Func<WorkflowActionUpdateParticipant, bool>> FindQueryById(Guid id)
        {
            return waup =>
                        waup.ClientId == id;
        }
    }
}
