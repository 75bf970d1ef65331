/*
 * A list row view that shows or hides its secondary label according to that label's own text, and
 * shows its bottom border by the ShowBottomBorder property, which defaults to true.
 */
using Field.Mobile.Common.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectableListItem : ContentView
    {
        #region Properties

        static public BindableProperty ShowBottomBorderProperty = BindableProperty.Create(nameof(ShowBottomBorder), typeof(bool), typeof(SelectableListItem), true, BindingMode.OneWay);
        public bool ShowBottomBorder
        {
            get
            {
                return (bool)GetValue(ShowBottomBorderProperty);
            }
            set
            {
                // Returns early on an unchanged value, so assigning the same value raises no
                // notification.
                if (ShowBottomBorder == value) return;
                SetValue(ShowBottomBorderProperty, value);
                OnPropertyChanged();
            }
        }

        #endregion

        #region Overrides

        public SelectableListItem()
        {
            InitializeComponent();
            // The label is its own binding source, so its visibility is derived from its Text
            // through the converter.
            SecondaryText.SetBinding(IsVisibleProperty, new Binding("Text", BindingMode.Default, new Converters.StringNullOrEmptyToBooleanConverter(), null, null, SecondaryText));
            // Binds to this view, so setting ShowBottomBorder to false hides the border.
            BottomBorder.SetBinding(IsVisibleProperty, new Binding(nameof(ShowBottomBorder), source:this));
        }

        #endregion
    }
}
