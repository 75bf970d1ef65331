using Prism.Mvvm;

namespace Field.Mobile.Common.ViewModels
{
    /// <summary>
    /// One row of a selection list: the item it stands for, the text shown and whether it is
    /// selected. An expander row stands for no item and shows more rows when tapped.
    /// </summary>
    public class SelectableListItemViewModel : BindableBase
    {
        private bool _isSelected;

        public SelectableListItemViewModel(object item, string display, bool isExpander = false)
        {
            Item = item;
            Display = display;
            IsExpander = isExpander;
        }

        /// <summary>
        /// A row with an icon (ImageName, an SVG resource path) beside the item, as the daily log
        /// copy list shows it; the last argument is not used.
        /// </summary>
        public SelectableListItemViewModel(object item, string display, string imageName, object secondaryDisplay) : this(item, display)
        {
            ImageName = imageName;
        }

        public string ImageName { get; }

        public object Item { get; }

        public string Display { get; }

        public bool IsExpander { get; }

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }
    }
}
