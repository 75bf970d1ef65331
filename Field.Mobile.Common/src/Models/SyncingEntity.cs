using System;
using Field.DTOs.Enums;
using Field.Models;

namespace Field.Mobile.Common.Models
{
    /// <summary>
    /// One record waiting to be sent or whose send failed, as the currently syncing list shows
    /// it. WorkItemId, WorkItemClientId and WorkItemType name the work item the record belongs
    /// to, so a tap can open it; a WorkItemId of "-1000" means there is none.
    /// </summary>
    public class SyncingEntity
    {
        public SyncingEntity(object entity, object parentId, string title, SyncableEntityType entityType,
            object workItemId = null, Guid? workItemClientId = null,
            WorkItemEntityType workItemType = WorkItemEntityType.Default, long enterpriseId = 0, int itemIndex = 0)
        {
            Entity = entity;
            ParentId = parentId;
            Title = title;
            EntityType = entityType;
            WorkItemId = workItemId?.ToString();
            WorkItemClientId = workItemClientId;
            WorkItemType = workItemType;
            EnterpriseId = enterpriseId;
            ItemIndex = itemIndex;
        }

        public object Entity { get; }
        public object ParentId { get; }
        public string Title { get; }
        public SyncableEntityType EntityType { get; }
        public string WorkItemId { get; }
        public Guid? WorkItemClientId { get; }
        public WorkItemEntityType WorkItemType { get; }
        public long EnterpriseId { get; }
        public int ItemIndex { get; }

        /// <summary>
        /// The client id of the record itself, or Guid.Empty for a record that has none.
        /// </summary>
        public Guid EntityClientId => (Entity as ISyncableModel)?.ClientId ?? Guid.Empty;

        /// <summary>
        /// True once the record's last send failed; false while it is still waiting.
        /// </summary>
        public bool IsErrored => Entity is OfflineModelBase model && model.HasSendError;

        /// <summary>
        /// What the pending send will do with the record.
        /// </summary>
        public string Action => Entity is OfflineModelBase model && model.IsPendingDelete ? "Delete" : "Send";
    }
}
