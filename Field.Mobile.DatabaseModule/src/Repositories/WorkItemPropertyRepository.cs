/*
 * Reads the WorkItemProperty rows that belong to one WorkItem, matched on WorkItemId, and also
 * defines the base repository's lookups in terms of WorkItemId.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Field.Mobile.Common.Repositories;
using Field.Models;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class WorkItemPropertyRepository : BaseRepository<WorkItemProperty, long>, IWorkItemPropertyRepository
    {
        public Task<List<WorkItemProperty>> GetPropertiesForWorkItem(WorkItem item, CancellationToken token)
        {
            var sql = @"SELECT *
                         FROM WorkItemProperty 
                         WHERE WorkItemId = ?";

            // The query task is returned without awaiting, so the caller awaits it. The item must
            // not be null, because its Id is read here.
            var results = Query<WorkItemProperty>(sql, token, item.Id);
            return results;
        }

        protected override Expression<Func<WorkItemProperty, bool>> FindQuery(WorkItemProperty item)
        {
            return FindQueryById(item.WorkItemId);
        }

        protected override Expression<Func<WorkItemProperty, bool>> FindQueryById(long id)
        {
            return wip =>
                wip.WorkItemId == id;
        }
    }
}
