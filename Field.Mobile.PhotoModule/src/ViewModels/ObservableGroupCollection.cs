/*
 * Wraps one LINQ grouping as an observable list of its elements, and keeps the grouping's key,
 * read once at construction.
 */
using System.Collections.ObjectModel;
using System.Linq;

namespace Field.Mobile.PhotoModule.ViewModels
{
    public class ObservableGroupCollection<S, T> : ObservableCollection<T>
    {
        private readonly S _key;
        public S Key => _key;

        public ObservableGroupCollection(IGrouping<S, T> group) :
            base(group)
        {
            _key = group.Key;
        }
    }
}
