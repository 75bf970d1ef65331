/*
 * Shows a bound, tail-truncated label. Once placed in a visual tree, it finds the nearest ListView
 * ancestor and listens to that list's ItemTapped event. Each tap event is checked against this
 * row's binding context, and a match sends the telemetry name, split on underscores, to
 * Telemetry.TrackEvent.
 */
using DralaRix.Telemetry;
using Xamarin.Forms;

namespace Field.Mobile.Common.Views.Controls
{
    /// <summary>
    /// A list row of one line of text (TextLabelText). When its list reports the row tapped, the
    /// tap is recorded under TapCommandNameTelemetry ("Page_Subject_Action"); the list itself
    /// still handles the tap.
    /// </summary>
    public class TextWithTelemetryViewCellView : ContentView
    {
        public static readonly BindableProperty TextLabelTextProperty = BindableProperty.Create(nameof(TextLabelText), typeof(string), typeof(TextWithTelemetryViewCellView));
        public static readonly BindableProperty TapCommandNameTelemetryProperty = BindableProperty.Create(nameof(TapCommandNameTelemetry), typeof(string), typeof(TextWithTelemetryViewCellView));

        private ListView _list;

        public TextWithTelemetryViewCellView()
        {
            Padding = new Thickness(15, 0);
            var label = new Label { FontSize = 16, TextColor = Common.Style.Colors.BritetecAsphaltDark, VerticalOptions = LayoutOptions.CenterAndExpand, LineBreakMode = LineBreakMode.TailTruncation };
            label.SetBinding(Label.TextProperty, new Binding(nameof(TextLabelText), source: this));
            Content = label;
        }

        public string TextLabelText { get => (string)GetValue(TextLabelTextProperty); set => SetValue(TextLabelTextProperty, value); }
        public string TapCommandNameTelemetry { get => (string)GetValue(TapCommandNameTelemetryProperty); set => SetValue(TapCommandNameTelemetryProperty, value); }

        protected override void OnParentSet()
        {
            base.OnParentSet();
            // Unsubscribing from the previous list first means a view that is moved or detached
            // stops recording that list's taps, and it is never subscribed twice.
            if (_list != null)
                _list.ItemTapped -= OnItemTapped;

            Element ancestor = Parent;
            while (ancestor != null && !(ancestor is ListView))
                ancestor = ancestor.Parent;
            _list = ancestor as ListView;

            if (_list != null)
                _list.ItemTapped += OnItemTapped;
        }

        private void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            // Every row in the list receives each ItemTapped event, so only the row whose binding
            // context equals the tapped item records it.
            if (e.Item == null || !Equals(e.Item, BindingContext) || string.IsNullOrEmpty(TapCommandNameTelemetry))
                return;

            // The split yields at most three parts: "Page_Subject_Action_Extra" gives Page,
            // Subject and Action_Extra, while "Page" alone gives Page with two empty strings.
            var parts = TapCommandNameTelemetry.Split(new[] { '_' }, 3);
            Telemetry.TrackEvent(parts[0], parts.Length > 1 ? parts[1] : string.Empty, parts.Length > 2 ? parts[2] : string.Empty);
        }
    }
}
