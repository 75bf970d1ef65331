/*
 * Reads the WorkflowActionUpdate stored for an entity id and WorkItemEntityType, along with the
 * participants linked to it. Base-class lookups are keyed on ClientId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Field.DTOs.Enums;
using Field.Mobile.Common.Repositories;
using Field.Models;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class WorkflowActionUpdateRepository : BaseRepository<WorkflowActionUpdate, Guid>,
        IWorkflowActionUpdateRepository
    {
        public async Task<WorkflowActionUpdate> GetByEntityId(long entityId, WorkItemEntityType entityType, CancellationToken token)
        {
            var sql = @"SELECT *
                         FROM WorkflowActionUpdate
                         WHERE EntityId == ? AND EntityType == ?";

            var results = await Query<WorkflowActionUpdate>(sql, token, entityId, entityType);

            // Returns null when no row matches, and when several match, the first in query order
            // is returned.
            return results.FirstOrDefault();
        }

        public async Task<List<WorkflowActionUpdateParticipant>> GetParticipantsByEntityId(long entityId, WorkItemEntityType entityType, CancellationToken token)
        {
            // Participants link to the update through WorkflowActionUpdateClientId. Only
            // participant columns are selected, so each row maps onto
            // WorkflowActionUpdateParticipant.
            var sql = @"SELECT waup.*
                         FROM WorkflowActionUpdate wau
                         INNER JOIN WorkflowActionUpdateParticipant waup ON wau.ClientId = waup.WorkflowActionUpdateClientId
                         WHERE wau.EntityId == ? AND EntityType == ?";

            var results = await Query<WorkflowActionUpdateParticipant>(sql, token, entityId, entityType);

            // An entity with no update, or an update with no participants, yields no rows.
            return results;
        }

        protected override Expression<Func<WorkflowActionUpdate, bool>> FindQuery(WorkflowActionUpdate item)
        {
            return FindQueryById(item.ClientId);
        }

        protected override Expression<Func<WorkflowActionUpdate, bool>> FindQueryById(Guid id)
        {
            return wau =>
                        wau.ClientId == id;
        }
    }
}
