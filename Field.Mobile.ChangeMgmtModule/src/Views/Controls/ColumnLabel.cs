/*
 * Lays out two wrapping labels side by side, each bound to this control's own text property, so
 * their texts do not depend on the control's BindingContext.
 */
using Xamarin.Forms;

namespace Field.Mobile.ChangeMgmtModule.Views.Controls
{
    /// <summary>
    /// One line of a change order's details: the name of a field in the left column and its value
    /// in the right one.
    /// </summary>
    public class ColumnLabel : ContentView
    {
        public static readonly BindableProperty ItemTypeTextProperty = BindableProperty.Create(nameof(ItemTypeText), typeof(string), typeof(ColumnLabel));

        public static readonly BindableProperty ItemValueTextProperty = BindableProperty.Create(nameof(ItemValueText), typeof(string), typeof(ColumnLabel));

        public string ItemTypeText
        {
            get => (string)GetValue(ItemTypeTextProperty);
            set => SetValue(ItemTypeTextProperty, value);
        }

        public string ItemValueText
        {
            get => (string)GetValue(ItemValueTextProperty);
            set => SetValue(ItemValueTextProperty, value);
        }

        public ColumnLabel()
        {
            // The fixed 125 width gives each ColumnLabel the same left column, so the values of
            // rows stacked under each other line up.
            var typeLabel = new Label { WidthRequest = 125, LineBreakMode = LineBreakMode.WordWrap };
            typeLabel.SetBinding(Label.TextProperty, new Binding(nameof(ItemTypeText), source: this));

            // The value takes the remaining width and wraps within it instead of pushing the row
            // wider.
            var valueLabel = new Label { LineBreakMode = LineBreakMode.WordWrap, HorizontalOptions = LayoutOptions.StartAndExpand };
            valueLabel.SetBinding(Label.TextProperty, new Binding(nameof(ItemValueText), source: this));

            Content = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = { typeLabel, valueLabel }
            };
        }
    }
}
