/*
 * Holds items in an observable collection tagged with a fixed key and a changeable group id, so
 * bindings see both item changes and group id changes.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Field.Models
{
    public class ProjectGroup<S, T> : ObservableCollection<T>
    {
        public S Key { get; }
        long groupId;
        public long GroupId {
            get => groupId;
            set {
                // An unchanged id raises no PropertyChanged event.
                if (groupId != value) {
                    groupId = value;
                    OnPropertyChanged(new PropertyChangedEventArgs(nameof(GroupId)));
                }
            }
        }
    
        public ProjectGroup(S key, long groupId, IEnumerable<T> items) : base(items)
        {
            Key = key;
            GroupId = groupId;
        }
    }
}
