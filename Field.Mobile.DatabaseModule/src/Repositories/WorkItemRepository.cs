/*
 * Loads WorkItem records with their name/value properties in one LEFT JOIN query. Each joined row
 * is read into the nested JoinedWorkItem, and the rows are grouped per work item. The property
 * columns are then collected into WorkItemProperties, and the result is copied into a plain
 * WorkItem. Base-class lookups match on EntityId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Field.DTOs.Enums;
using Field.Mobile.Common.Repositories;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Models;
using Unity;

namespace Field.Mobile.DatabaseModule.Repositories
{
    public class WorkItemRepository : BaseRepository<WorkItem, string>, IWorkItemRepository
    {
        [Dependency]
        public IWorkItemPropertyRepository WorkItemPropertyRepository { get; set; }


        public async Task<List<WorkItem>> GetWorkItems(CancellationToken token)
        {
            // The LEFT JOIN gives one row per property, or one row with null property columns for
            // a work item that has none, so items without properties are still returned.
            var sql = $@"SELECT * FROM WorkItem wi
                         LEFT JOIN WorkItemProperty wip 
                         ON wi.Id = wip.WorkItemId";

            List<JoinedWorkItem> results = await Query<JoinedWorkItem>(sql, token)
                .ConfigureAwait(false);

            // Example: item 7 with properties A and B comes back as two rows. These form one group
            // here and one WorkItem with two properties below.
            IEnumerable<IGrouping<long, JoinedWorkItem>> workItemGroups = results.GroupBy(wi => wi.Id);
            var workItems = new List<WorkItem>();
            foreach (var workItemGroup in workItemGroups)
            {
                JoinedWorkItem workItem = workItemGroup.First();
                // Rows with a null Name or Value, such as the placeholder row from the LEFT JOIN,
                // are dropped, so an item without properties gets an empty list.
                workItem.WorkItemProperties = workItemGroup.Where(item => item.Name != null && item.Value != null)
                                                .Select(item => new WorkItemProperty
                                                {
                                                    ClientId = item.ClientId,
                                                    Name = item.Name,
                                                    Value = item.Value,
                                                    WorkItemId = item.WorkItemId
                                                })
                                                .ToList();
                workItems.Add(ForceConversionToWorkItem(workItem));
            }

            return workItems;
        }

        public async Task<WorkItem> GetWorkItemByEntityId(WorkItemEntityType entityType, long entityId,
            CancellationToken token)
        {
            var sql = $@"SELECT * FROM {nameof(WorkItem)} wi
                         LEFT JOIN {nameof(WorkItemProperty)} wip ON wi.Id = wip.WorkItemId
                         WHERE wi.EntityTypeId = ? AND wi.EntityId = ?";

            // The enum is bound as its int value for the EntityTypeId comparison.
            List<JoinedWorkItem> results = await Query<JoinedWorkItem>(sql, token, (int)entityType, entityId)
                .ConfigureAwait(false);

            // The first row supplies the work item's own columns, and properties are gathered from
            // every returned row. When there are no rows, the method returns null.
            var joinedWorkItem = results?.FirstOrDefault();
            WorkItem workItem = null;
            if (joinedWorkItem != null)
            {
                joinedWorkItem.WorkItemProperties = results.Where(item => item.Name != null && item.Value != null)
                                                .Select(item => new WorkItemProperty
                                                {
                                                    ClientId = item.ClientId,
                                                    Name = item.Name,
                                                    Value = item.Value,
                                                    WorkItemId = item.WorkItemId
                                                })
                                                .ToList();
                workItem = ForceConversionToWorkItem(joinedWorkItem);
            }
            
            return workItem;
        }

        private WorkItem ForceConversionToWorkItem(JoinedWorkItem joinedWorkItem)
        {
            // Copy moves the joined row into a new plain WorkItem, so callers never receive the
            // nested JoinedWorkItem subclass.
            var workItem = new WorkItem();
            workItem.Copy(joinedWorkItem);

            return workItem;
        }

        protected override Expression<Func<WorkItem, bool>> FindQuery(WorkItem item)
        {
            return FindQueryById(item.EntityId);
        }

        protected override Expression<Func<WorkItem, bool>> FindQueryById(string id)
        {
            return wi =>
                wi.EntityId == id;
        }

        /// <summary>
        /// Row shape for the joined query: WorkItem's columns plus the property columns WorkItemId,
        /// Name and Value.
        /// </summary>
        internal class JoinedWorkItem : WorkItem
        {
            public long WorkItemId { get; set; }
            public string Name { get; set; }
            public string Value { get; set; }
        }
    }
}
