using Xamarin.Forms;

namespace Field.Mobile.Common.Views.Controls
{
    /// <summary>
    /// The filter chip that Selected recolours: a header box holding the text; a tap runs
    /// SelectCommand with the text.
    /// </summary>
    public partial class CustomFilterItem
    {
        private readonly ContentView Header;
        private readonly Label HeaderText;

        public CustomFilterItem()
        {
            HeaderText = new Label { TextColor = Color, HorizontalTextAlignment = TextAlignment.Center };
            HeaderText.SetBinding(Label.TextProperty, new Binding(nameof(Text), source: this));
            Header = new ContentView { Padding = new Thickness(10, 5), Content = HeaderText };

            var tap = new TapGestureRecognizer();
            tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(SelectCommand), source: this));
            tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding(nameof(Text), source: this));
            Header.GestureRecognizers.Add(tap);
            Children.Add(Header);
        }
    }
}
