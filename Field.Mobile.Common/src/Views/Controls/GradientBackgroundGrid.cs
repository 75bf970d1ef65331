/*
 * Paints the grid's background as a two-color linear gradient that runs top to bottom and is
 * rebuilt when either end color changes.
 */
using Xamarin.Forms;

namespace Field.Mobile.Common.Views.Controls
{
    /// <summary>
    /// A grid whose background fades from BackgroundColorStart at the top to BackgroundColorEnd at
    /// the bottom.
    /// </summary>
    public class GradientBackgroundGrid : Grid
    {
        /// <summary>
        /// Both properties share one callback, so a change to either one rebuilds the whole brush
        /// from the current pair. The defaults (transparent to white) take effect only once a color
        /// is set, because no callback runs for a default value.
        /// </summary>
        public static readonly BindableProperty BackgroundColorStartProperty = BindableProperty.Create(nameof(BackgroundColorStart), typeof(Color), typeof(GradientBackgroundGrid), Color.Transparent, propertyChanged: OnColorsChanged);
        public static readonly BindableProperty BackgroundColorEndProperty = BindableProperty.Create(nameof(BackgroundColorEnd), typeof(Color), typeof(GradientBackgroundGrid), Color.White, propertyChanged: OnColorsChanged);

        public Color BackgroundColorStart { get => (Color)GetValue(BackgroundColorStartProperty); set => SetValue(BackgroundColorStartProperty, value); }
        public Color BackgroundColorEnd { get => (Color)GetValue(BackgroundColorEndProperty); set => SetValue(BackgroundColorEndProperty, value); }

        private static void OnColorsChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var grid = (GradientBackgroundGrid)bindable;
            // Start point (0,0) and end point (0,1) are relative coordinates, so the fade runs
            // straight down; offsets 0 and 1 pin each color to its edge.
            grid.Background = new LinearGradientBrush(new GradientStopCollection
            {
                new GradientStop(grid.BackgroundColorStart, 0),
                new GradientStop(grid.BackgroundColorEnd, 1)
            }, new Point(0, 0), new Point(0, 1));
        }
    }
}
