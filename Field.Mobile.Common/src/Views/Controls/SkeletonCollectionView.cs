/*
 * Shows a fixed number of placeholder rows. Setting SkeletonCount rebuilds ItemsSource as a list
 * of that many zeros, so the item template draws the same row once per entry. The view passes
 * touch input through and paints a fixed background.
 */
using System.Linq;
using Field.Mobile.Common.Style;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views.Controls
{
    public class SkeletonCollectionView : CollectionView
    {
        /// <summary>
        /// Assigning through XAML bindings or SetValue skips the property setter but still runs
        /// OnSkeletonCountChanged, which is where the items are rebuilt.
        /// </summary>
        public static readonly BindableProperty SkeletonCountProperty = BindableProperty.Create(
            nameof(SkeletonCount),
            typeof(int),
            typeof(SkeletonCollectionView),
            2,
            BindingMode.OneWay,
            null,
            OnSkeletonCountChanged);

        public SkeletonCollectionView()
        {
            InitializeComponent();
        }
        
        private void InitializeComponent()
        {
            InputTransparent = true;
            BackgroundColor = Colors.BritetecWhite;
        }

        public int SkeletonCount
        {
            get => (int) GetValue(SkeletonCountProperty);
            set
            {
                if (SkeletonCount == value) return;

                SetValue(SkeletonCountProperty, value);
                OnPropertyChanged();
            }
        }

        private static void OnSkeletonCountChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((SkeletonCollectionView) bindable).SetConstantItemsSource((int) newValue);
        }

        private void SetConstantItemsSource(int elementCount)
        {
            // The items carry no data, only a count; for example, 3 gives [0, 0, 0]. A negative
            // count makes Enumerable.Repeat throw ArgumentOutOfRangeException.
            var skeletonElements =  Enumerable.Repeat(0, elementCount).ToList();
            ItemsSource = skeletonElements;
        }
    }
}
