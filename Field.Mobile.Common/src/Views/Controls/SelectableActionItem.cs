/*
 * Builds a 50-unit-high tappable row of bound text and a chevron on the right. A tap runs
 * SelectedCommand only when the row is enabled and the command allows it.
 */
using System.Windows.Input;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Style;
using Xamarin.Forms;

namespace Field.Mobile.Common.Views.Controls
{
    /// <summary>
    /// A row that opens a choice: ActionText (in ActionTextColor) and a chevron; a tap runs
    /// SelectedCommand while the row is enabled.
    /// </summary>
    public class SelectableActionItem : ContentView
    {
        public static readonly BindableProperty ActionTextProperty = BindableProperty.Create(nameof(ActionText), typeof(string), typeof(SelectableActionItem));
        /// <summary>
        /// The text color defaults to BritetecBlue until ActionTextColor is set or bound.
        /// </summary>
        public static readonly BindableProperty ActionTextColorProperty = BindableProperty.Create(nameof(ActionTextColor), typeof(Color), typeof(SelectableActionItem), Colors.BritetecBlue);
        public static readonly BindableProperty SelectedCommandProperty = BindableProperty.Create(nameof(SelectedCommand), typeof(ICommand), typeof(SelectableActionItem));

        public SelectableActionItem()
        {
            // StartAndExpand lets the text take the spare width, which pushes the chevron to the
            // right end.
            var text = new Label { FontSize = 16, VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.StartAndExpand };
            text.SetBinding(Label.TextProperty, new Binding(nameof(ActionText), source: this));
            text.SetBinding(Label.TextColorProperty, new Binding(nameof(ActionTextColor), source: this));
            // The 15×15 chevron has a fixed source and tint and binds to nothing.
            var chevron = new TintedSvgImage { Source = SVGResourcePaths.ChevronRight, HeightRequest = 15, WidthRequest = 15, TintColor = Colors.BritetecGravelLight, VerticalOptions = LayoutOptions.Center };

            HeightRequest = 50;
            Content = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { text, chevron } };
            GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(() =>
                {
                    // All three checks must pass. If IsEnabled is false, the command is null, or
                    // CanExecute(null) is false, the tap does nothing; for example, a disabled row
                    // bound to an executable command still ignores the tap.
                    if (IsEnabled && SelectedCommand?.CanExecute(null) == true)
                        SelectedCommand.Execute(null);
                })
            });
        }

        public string ActionText { get => (string)GetValue(ActionTextProperty); set => SetValue(ActionTextProperty, value); }
        public Color ActionTextColor { get => (Color)GetValue(ActionTextColorProperty); set => SetValue(ActionTextColorProperty, value); }
        public ICommand SelectedCommand { get => (ICommand)GetValue(SelectedCommandProperty); set => SetValue(SelectedCommandProperty, value); }
    }
}
