/*
 * Wraps a SyncingEntity for a list cell. When a WorkItem is assigned, it builds a
 * WorkItemCellViewModel from it and then reads the item back through that cell, so the cell holds
 * the only stored copy.
 */
using System.ComponentModel;
using PropertyChanged;
using Field.Mobile.Common.Models;

namespace Field.Mobile.Common.ViewModels
{
    [AddINotifyPropertyChangedInterface]
    public class SyncingEntityCellViewModel : INotifyPropertyChanged
    {
        public SyncingEntity SyncingEntity { get; set; }
        public Field.Models.WorkItem WorkItem
        {
            get { return WorkItemCell?.WorkItem; }
            set
            {
                // The comparison is against the item currently held by the cell, so assigning the
                // same item again neither rebuilds the cell nor raises a change notification.
                if (Equals(WorkItem, value))
                    return;

                if (value != null)
                {
                    // The single-argument constructor takes no repository, so no pending-sync
                    // query runs and IsPendingSync on this cell stays false.
                    WorkItemCell = new WorkItemCellViewModel(value);
                }
                OnPropertyChanged(nameof(WorkItem));
            }
        }
        public WorkItemCellViewModel WorkItemCell { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        public SyncingEntityCellViewModel(SyncingEntity syncingEntity)
        {
            SyncingEntity = syncingEntity;
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
