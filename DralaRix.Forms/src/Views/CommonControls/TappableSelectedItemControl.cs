/*
 * Shows, in a label beside a chevron, a text chosen from SelectedItem, DisplayText and
 * UseSelectedItemName. All three properties share one change callback that recomputes the label,
 * so they can be set in any order and the last change wins.
 */
using DralaRix.Forms.Style;
using Xamarin.Forms;

namespace DralaRix.Forms.Views.CommonControls
{
    /// <summary>
    /// Shows what is selected in a row that the page makes tappable: with UseSelectedItemName the
    /// name in DisplayText, otherwise the selected item's property that DisplayText names (e.g.
    /// "Name"), or only whether something is selected.
    /// </summary>
    public class TappableSelectedItemControl : ContentView
    {
        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(TappableSelectedItemControl), null, propertyChanged: OnDisplayChanged);
        public static readonly BindableProperty DisplayTextProperty = BindableProperty.Create(nameof(DisplayText), typeof(string), typeof(TappableSelectedItemControl), null, propertyChanged: OnDisplayChanged);
        public static readonly BindableProperty UseSelectedItemNameProperty = BindableProperty.Create(nameof(UseSelectedItemName), typeof(bool), typeof(TappableSelectedItemControl), false, propertyChanged: OnDisplayChanged);

        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        public string DisplayText
        {
            get => (string)GetValue(DisplayTextProperty);
            set => SetValue(DisplayTextProperty, value);
        }

        public bool UseSelectedItemName
        {
            get => (bool)GetValue(UseSelectedItemNameProperty);
            set => SetValue(UseSelectedItemNameProperty, value);
        }

        private readonly Label _label = new Label { TextColor = Colors.BritetecGray, VerticalOptions = LayoutOptions.CenterAndExpand };

        public TappableSelectedItemControl()
        {
            Content = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { _label, new Label { Text = "›", HorizontalOptions = LayoutOptions.EndAndExpand, TextColor = Colors.BritetecGravel } } };
            // Default values raise no change callback, so this call puts "Select" in the label
            // before any property is set.
            ShowSelection();
        }

        private static void OnDisplayChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((TappableSelectedItemControl)bindable).ShowSelection();
        }

        private void ShowSelection()
        {
            // No item gives "Select". Otherwise, with a SelectedItem whose Name is "Crane" and
            // DisplayText "Name", the reflection branch gives "Crane", while with
            // UseSelectedItemName also set the label shows "Name" itself. A missing property or a
            // null value falls back to "Selected". A null DisplayText is looked up as an empty
            // name, because GetProperty would throw on null.
            if (SelectedItem == null)
                _label.Text = "Select";
            else
                _label.Text = UseSelectedItemName && !string.IsNullOrEmpty(DisplayText) ? DisplayText
                    : SelectedItem.GetType().GetProperty(DisplayText ?? string.Empty)?.GetValue(SelectedItem)?.ToString() ?? "Selected";
        }
    }
}
