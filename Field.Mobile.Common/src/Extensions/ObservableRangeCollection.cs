using System.Collections.Generic;

namespace Field.Mobile.Common.Extensions
{
    /// <summary>
    /// The range collection the view models bind lists to: AddRange and ReplaceRange raise one
    /// change for the whole range.
    /// </summary>
    public class ObservableRangeCollection<T> : Xamarin.CommunityToolkit.ObjectModel.ObservableRangeCollection<T>
    {
        public ObservableRangeCollection()
        {
        }

        public ObservableRangeCollection(IEnumerable<T> collection) : base(collection)
        {
        }
    }
}
