/*
 * Builds a header with two arrow buttons, both drawn from the same "next" image. Each arrow's
 * command, enabled state and opacity follow the header's own bindable properties, so a page binds
 * two commands and two flags to step through records.
 */
using System.Windows.Input;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Style;
using Xamarin.Forms;

namespace Field.Mobile.Common.Views.Controls
{
    /// <summary>
    /// The bar above a record's detail that steps to the previous or next record of the list it
    /// was opened from; each arrow is shown dimmed and does nothing when there is no record that
    /// way.
    /// </summary>
    public class NextPreviousHeader : ContentView
    {
        public static readonly BindableProperty NextCommandProperty = BindableProperty.Create(nameof(NextCommand), typeof(ICommand), typeof(NextPreviousHeader));
        public static readonly BindableProperty PreviousCommandProperty = BindableProperty.Create(nameof(PreviousCommand), typeof(ICommand), typeof(NextPreviousHeader));
        /// <summary>
        /// Both flags default to false, so each arrow starts disabled and dimmed until the page
        /// binds or sets it.
        /// </summary>
        public static readonly BindableProperty IsNextEnabledProperty = BindableProperty.Create(nameof(IsNextEnabled), typeof(bool), typeof(NextPreviousHeader), false);
        public static readonly BindableProperty IsPreviousEnabledProperty = BindableProperty.Create(nameof(IsPreviousEnabled), typeof(bool), typeof(NextPreviousHeader), false);

        public NextPreviousHeader()
        {
            Padding = new Thickness(15, 5);
            // StartAndExpand pushes the previous arrow to the left edge and EndAndExpand pushes
            // the next arrow to the right edge.
            Content = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children =
                {
                    CreateArrow(180, nameof(PreviousCommand), nameof(IsPreviousEnabled), LayoutOptions.StartAndExpand),
                    CreateArrow(0, nameof(NextCommand), nameof(IsNextEnabled), LayoutOptions.EndAndExpand)
                }
            };
        }

        public ICommand NextCommand { get => (ICommand)GetValue(NextCommandProperty); set => SetValue(NextCommandProperty, value); }
        public ICommand PreviousCommand { get => (ICommand)GetValue(PreviousCommandProperty); set => SetValue(PreviousCommandProperty, value); }
        public bool IsNextEnabled { get => (bool)GetValue(IsNextEnabledProperty); set => SetValue(IsNextEnabledProperty, value); }
        public bool IsPreviousEnabled { get => (bool)GetValue(IsPreviousEnabledProperty); set => SetValue(IsPreviousEnabledProperty, value); }

        private View CreateArrow(double rotation, string commandName, string enabledName, LayoutOptions horizontalOptions)
        {
            // Rotation 180 turns the shared next glyph to point back; 0 leaves it pointing
            // forward.
            var arrow = new SvgImageButton { SvgImageSource = SVGResourcePaths.Next, ImageColor = Colors.BritetecWhite, Rotation = rotation, HorizontalOptions = horizontalOptions };
            // These bindings use source: this, so they follow the header's properties rather than
            // the BindingContext inherited from the page.
            arrow.SetBinding(SvgImageButton.ButtonCommandProperty, new Binding(commandName, source: this));
            arrow.SetBinding(IsEnabledProperty, new Binding(enabledName, source: this));
            // A false flag both disables the arrow and drops its opacity from 1 to 0.4, so a
            // disabled arrow ignores taps and also looks faded.
            arrow.SetBinding(OpacityProperty, new Binding(enabledName, source: this, converter: new Converters.BooleanToObjectConverter { TrueValue = 1d, FalseValue = 0.4d }));
            return arrow;
        }
    }
}
