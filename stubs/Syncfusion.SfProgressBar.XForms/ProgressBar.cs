// Stands in for the Syncfusion.SfProgressBar.XForms package, which is not served here: a small
// working replacement written from this app's callers (a linear and a circular progress bar).
using System;
using Xamarin.Forms;
using Xamarin.Forms.Shapes;

namespace Syncfusion.XForms.ProgressBar
{
    public enum EasingEffects
    {
        Linear,
        CubicOut
    }

    /// <summary>
    /// Draws the share of the way from Minimum to Maximum that Progress has reached, over a track.
    /// An indeterminate bar draws a segment of IndeterminateIndicatorWidth standing still.
    /// </summary>
    public abstract class ProgressBarBase : ContentView
    {
        public static readonly BindableProperty ProgressProperty = Create(nameof(Progress), 0d);
        public static readonly BindableProperty MinimumProperty = Create(nameof(Minimum), 0d);
        public static readonly BindableProperty MaximumProperty = Create(nameof(Maximum), 100d);
        public static readonly BindableProperty TrackColorProperty = Create(nameof(TrackColor), Color.LightGray);
        public static readonly BindableProperty ProgressColorProperty = Create(nameof(ProgressColor), Color.Accent);
        public static readonly BindableProperty IsIndeterminateProperty = Create(nameof(IsIndeterminate), false);
        public static readonly BindableProperty IndeterminateIndicatorWidthProperty = Create(nameof(IndeterminateIndicatorWidth), 0.25d);
        /// <summary>
        /// Draw never reads AnimationDuration, IndeterminateAnimationDuration or EasingEffect in
        /// this stub, so a new Progress shows at once and the indeterminate segment stays still,
        /// unlike Syncfusion, which animates both.
        /// </summary>
        public static readonly BindableProperty AnimationDurationProperty = Create(nameof(AnimationDuration), 0d);
        public static readonly BindableProperty IndeterminateAnimationDurationProperty = Create(nameof(IndeterminateAnimationDuration), 0d);
        public static readonly BindableProperty EasingEffectProperty = Create(nameof(EasingEffect), EasingEffects.Linear);

        protected static BindableProperty Create<T>(string name, T defaultValue)
        {
            return BindableProperty.Create(name, typeof(T), typeof(ProgressBarBase), defaultValue,
                propertyChanged: (bindable, oldValue, newValue) => ((ProgressBarBase)bindable).Draw());
        }

        public double Progress { get => (double)GetValue(ProgressProperty); set => SetValue(ProgressProperty, value); }
        public double Minimum { get => (double)GetValue(MinimumProperty); set => SetValue(MinimumProperty, value); }
        public double Maximum { get => (double)GetValue(MaximumProperty); set => SetValue(MaximumProperty, value); }
        public Color TrackColor { get => (Color)GetValue(TrackColorProperty); set => SetValue(TrackColorProperty, value); }
        public Color ProgressColor { get => (Color)GetValue(ProgressColorProperty); set => SetValue(ProgressColorProperty, value); }
        public bool IsIndeterminate { get => (bool)GetValue(IsIndeterminateProperty); set => SetValue(IsIndeterminateProperty, value); }
        public double IndeterminateIndicatorWidth { get => (double)GetValue(IndeterminateIndicatorWidthProperty); set => SetValue(IndeterminateIndicatorWidthProperty, value); }
        public double AnimationDuration { get => (double)GetValue(AnimationDurationProperty); set => SetValue(AnimationDurationProperty, value); }
        public double IndeterminateAnimationDuration { get => (double)GetValue(IndeterminateAnimationDurationProperty); set => SetValue(IndeterminateAnimationDurationProperty, value); }
        public EasingEffects EasingEffect { get => (EasingEffects)GetValue(EasingEffectProperty); set => SetValue(EasingEffectProperty, value); }

        /// <summary>
        /// The drawn share, from 0 to 1.
        /// </summary>
        protected double Fraction
        {
            get
            {
                if (IsIndeterminate)
                    return Math.Max(0, Math.Min(1, IndeterminateIndicatorWidth));
                var range = Maximum - Minimum;
                return range <= 0 ? 0 : Math.Max(0, Math.Min(1, (Progress - Minimum) / range));
            }
        }

        protected abstract void Draw();

        private Size _drawnSize = new Size(-1, -1);

        /// <summary>
        /// Redraws only for a new size: setting the drawn Content lays the bar out again, at the
        /// same size.
        /// </summary>
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            if (_drawnSize == new Size(width, height))
                return;
            _drawnSize = new Size(width, height);
            Draw();
        }
    }

    public class SfLinearProgressBar : ProgressBarBase
    {
        public static readonly BindableProperty TrackHeightProperty = Create(nameof(TrackHeight), 4d);
        public static readonly BindableProperty CornerRadiusProperty = Create(nameof(CornerRadius), 0d);

        public SfLinearProgressBar()
        {
            Draw();
        }

        public double TrackHeight { get => (double)GetValue(TrackHeightProperty); set => SetValue(TrackHeightProperty, value); }
        public double CornerRadius { get => (double)GetValue(CornerRadiusProperty); set => SetValue(CornerRadiusProperty, value); }

        protected override void Draw()
        {
            var grid = new Grid { ColumnSpacing = 0, HeightRequest = TrackHeight, VerticalOptions = LayoutOptions.Center };
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(Fraction, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1 - Fraction, GridUnitType.Star) });
            var track = new BoxView { Color = TrackColor, CornerRadius = CornerRadius };
            grid.Children.Add(track, 0, 2, 0, 1);
            grid.Children.Add(new BoxView { Color = ProgressColor, CornerRadius = CornerRadius }, 0, 0);
            Content = grid;
        }
    }

    /// <summary>
    /// A ring between the inner and outer radii (shares of half the smaller side) with the
    /// progress drawn as an arc clockwise from the top, and the percentage in the middle when
    /// ShowProgressValue.
    /// </summary>
    public class SfCircularProgressBar : ProgressBarBase
    {
        public static readonly BindableProperty TrackInnerRadiusProperty = Create(nameof(TrackInnerRadius), 0.7d);
        public static readonly BindableProperty TrackOuterRadiusProperty = Create(nameof(TrackOuterRadius), 1d);
        public static readonly BindableProperty IndicatorInnerRadiusProperty = Create(nameof(IndicatorInnerRadius), 0.7d);
        public static readonly BindableProperty IndicatorOuterRadiusProperty = Create(nameof(IndicatorOuterRadius), 1d);
        public static readonly BindableProperty ShowProgressValueProperty = Create(nameof(ShowProgressValue), true);

        public double TrackInnerRadius { get => (double)GetValue(TrackInnerRadiusProperty); set => SetValue(TrackInnerRadiusProperty, value); }
        public double TrackOuterRadius { get => (double)GetValue(TrackOuterRadiusProperty); set => SetValue(TrackOuterRadiusProperty, value); }
        public double IndicatorInnerRadius { get => (double)GetValue(IndicatorInnerRadiusProperty); set => SetValue(IndicatorInnerRadiusProperty, value); }
        public double IndicatorOuterRadius { get => (double)GetValue(IndicatorOuterRadiusProperty); set => SetValue(IndicatorOuterRadiusProperty, value); }
        public bool ShowProgressValue { get => (bool)GetValue(ShowProgressValueProperty); set => SetValue(ShowProgressValueProperty, value); }

        protected override void Draw()
        {
            var grid = new Grid();
            var radius = Math.Min(Width, Height) / 2;
            if (radius > 0)
            {
                grid.Children.Add(Ring(radius, TrackInnerRadius, TrackOuterRadius, TrackColor, 1));
                grid.Children.Add(Ring(radius, IndicatorInnerRadius, IndicatorOuterRadius, ProgressColor, Fraction));
            }
            if (ShowProgressValue && !IsIndeterminate)
                grid.Children.Add(new Label { Text = $"{Fraction * 100:0}%", HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center });
            Content = grid;
        }

        View Ring(double radius, double inner, double outer, Color color, double fraction)
        {
            var thickness = radius * (outer - inner);
            var middle = radius * (outer + inner) / 2;
            var center = new Point(Width / 2, Height / 2);
            var brush = new SolidColorBrush(color);
            if (fraction >= 1)
                return new Ellipse { Stroke = brush, StrokeThickness = thickness, WidthRequest = middle * 2 + thickness, HeightRequest = middle * 2 + thickness, HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center };

            var angle = fraction * 2 * Math.PI;
            var end = new Point(center.X + middle * Math.Sin(angle), center.Y - middle * Math.Cos(angle));
            var figure = new PathFigure { StartPoint = new Point(center.X, center.Y - middle) };
            figure.Segments.Add(new ArcSegment(end, new Size(middle, middle), 0, SweepDirection.Clockwise, fraction > 0.5));
            var geometry = new PathGeometry();
            geometry.Figures.Add(figure);
            return new Path { Data = geometry, Stroke = brush, StrokeThickness = thickness };
        }
    }
}
