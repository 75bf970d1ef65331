// Stands in for the Syncfusion.SfChart.XForms package, which is not served here: a small working
// replacement written from this app's callers (bar, 100% stacked bar and doughnut series).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Shapes;

namespace Syncfusion.SfChart.XForms
{
    public enum ChartColorPalette
    {
        Default,
        Custom
    }

    public enum DataMarkerPosition
    {
        Top
    }

    public enum DataMarkerType
    {
        Ellipse
    }

    public enum DataMarkerLabelPosition
    {
        Center
    }

    /// <summary>
    /// Draws its series: bar series as one row of bars per data point (the bars of 100% stacked
    /// series share a row, each as its share of the point's total) and doughnut series as rings
    /// around their CenterView. A tap on a bar goes to SelectDataPoint.
    /// </summary>
    [ContentProperty(nameof(Series))]
    public class SfChart : ContentView
    {
        static readonly Color[] DefaultPalette = { Color.FromHex("#00BDAE"), Color.FromHex("#404041"), Color.FromHex("#357CD2"), Color.FromHex("#E56590"), Color.FromHex("#F8B883") };

        public SfChart()
        {
            Series.CollectionChanged += OnSeriesCollectionChanged;
        }

        public ObservableCollection<ChartSeries> Series { get; } = new ObservableCollection<ChartSeries>();
        public ChartAxis PrimaryAxis { get; set; }
        /// <summary>
        /// SecondaryAxis is never read, so this stub draws no value axis, unlike Syncfusion's
        /// chart, which shows one with its labels.
        /// </summary>
        public ChartAxis SecondaryAxis { get; set; }
        public bool EnableSeriesSelection { get; set; }

        public event EventHandler<ChartSelectionChangingEventArgs> SelectionChanging;

        /// <summary>
        /// What a tap on a data point does when series or data point selection is on: it raises
        /// SelectionChanging and, unless cancelled, a series with data point selection keeps the
        /// index as its SelectedDataPointIndex.
        /// </summary>
        public void SelectDataPoint(ChartSeries series, int index)
        {
            if (!EnableSeriesSelection && !series.EnableDataPointSelection)
                return;
            var args = new ChartSelectionChangingEventArgs(series, index);
            SelectionChanging?.Invoke(this, args);
            if (!args.Cancel && series.EnableDataPointSelection)
                series.SelectedDataPointIndex = index;
        }

        void OnSeriesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            foreach (var series in e.OldItems?.Cast<ChartSeries>() ?? Enumerable.Empty<ChartSeries>())
                series.Changed -= Draw;
            foreach (var series in e.NewItems?.Cast<ChartSeries>() ?? Enumerable.Empty<ChartSeries>())
            {
                series.Parent = this;
                SetInheritedBindingContext(series, BindingContext);
                series.Changed += Draw;
            }
            Draw();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            foreach (var series in Series)
                SetInheritedBindingContext(series, BindingContext);
        }

        Size _drawnSize = new Size(-1, -1);

        /// <summary>
        /// Redraws only for a new size: setting the drawn Content lays the chart out again, at the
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

        void Draw()
        {
            var layout = new Grid();
            var rows = new StackLayout { Spacing = 4, VerticalOptions = LayoutOptions.Center };
            layout.Children.Add(rows);

            var stacking = Series.OfType<StackingBar100Series>().ToList();
            var stackedPoints = stacking.Select(series => series.Points()).ToList();
            for (var index = 0; index < stackedPoints.Select(points => points.Count).DefaultIfEmpty(0).Max(); index++)
            {
                var row = new Grid { ColumnSpacing = 0 };
                for (var s = 0; s < stacking.Count; s++)
                {
                    var value = index < stackedPoints[s].Count ? stackedPoints[s][index].Value : 0;
                    row.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(Math.Max(0, value), GridUnitType.Star) });
                    if (value > 0)
                        row.Children.Add(Bar(stacking[s], index, value), s, 0);
                }
                rows.Children.Add(row);
            }

            // Each plain bar series gets its own rows here, one row per point, unlike Syncfusion's
            // chart, which sets the bars of several series side by side within each shared
            // category.
            foreach (var series in Series.OfType<BarSeries>().Where(series => !(series is StackingBar100Series)))
            {
                var points = series.Points();
                var maximum = points.Select(point => point.Value).DefaultIfEmpty(0).Max();
                for (var index = 0; index < points.Count; index++)
                {
                    var row = new Grid { ColumnSpacing = 8 };
                    row.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                    row.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(Math.Max(0, points[index].Value), GridUnitType.Star) });
                    row.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(Math.Max(0, maximum - points[index].Value), GridUnitType.Star) });
                    if (PrimaryAxis?.IsVisible != false)
                        row.Children.Add(AxisLabel(points[index].Label), 0, 0);
                    row.Children.Add(Bar(series, index, points[index].Value), 1, 0);
                    rows.Children.Add(row);
                }
            }

            foreach (var series in Series.OfType<DoughnutSeries>())
            {
                var points = series.Points().Where(point => point.Value > 0).ToList();
                var total = points.Sum(point => point.Value);
                var outer = Math.Min(Width, Height) / 2 * series.CircularCoefficient;
                var inner = outer * series.DoughnutCoefficient;
                var start = 0d;
                for (var index = 0; index < points.Count && outer > 0; index++)
                {
                    var sweep = points[index].Value / total;
                    layout.Children.Add(Arc((outer + inner) / 2, outer - inner, start, sweep, SliceColor(series, index)));
                    start += sweep;
                }
                if (series.CenterView != null)
                {
                    (series.CenterView.Parent as Grid)?.Children.Remove(series.CenterView);
                    series.CenterView.HorizontalOptions = series.CenterView.VerticalOptions = LayoutOptions.Center;
                    layout.Children.Add(series.CenterView);
                }
            }
            Content = layout;
        }

        View AxisLabel(string text)
        {
            var style = PrimaryAxis?.LabelStyle;
            var label = new Label { Text = text, VerticalOptions = LayoutOptions.Center };
            if (style != null)
            {
                label.TextColor = style.TextColor;
                label.FontFamily = style.FontFamily;
                if (style.FontSize > 0)
                    label.FontSize = style.FontSize;
            }
            return label;
        }

        View Bar(ChartSeries series, int index, double value)
        {
            var bar = new Grid();
            // A bar is filled only with its series' Color, so a series with no Color set draws in
            // Color.Default, unlike Syncfusion's chart, which then takes a colour from the chart's
            // palette.
            bar.Children.Add(new BoxView { Color = series.Color });
            var marker = series.DataMarker;
            if (marker?.ShowMarker == true)
                bar.Children.Add(new BoxView { Color = marker.MarkerColor, WidthRequest = marker.MarkerWidth, HeightRequest = marker.MarkerHeight, CornerRadius = marker.MarkerWidth / 2, HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.Center });
            if (marker?.ShowLabel == true)
            {
                var style = marker.LabelStyle ?? new DataMarkerLabelStyle();
                var label = new Label { Text = value.ToString("0.##"), TextColor = style.TextColor, BackgroundColor = style.BackgroundColor, FontFamily = style.FontFamily, FontAttributes = style.FontAttributes, HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.Center };
                if (style.FontSize > 0)
                    label.FontSize = style.FontSize;
                if (marker.ShowMarker)
                {
                    label.WidthRequest = marker.MarkerWidth;
                    label.HorizontalTextAlignment = TextAlignment.Center;
                }
                bar.Children.Add(label);
            }
            bar.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => SelectDataPoint(series, index)) });
            return bar;
        }

        static Color SliceColor(ChartSeries series, int index)
        {
            var brushes = series.ColorModel?.Palette == ChartColorPalette.Custom ? series.ColorModel.CustomBrushes : null;
            return brushes != null && brushes.Count > 0 ? brushes[index % brushes.Count] : DefaultPalette[index % DefaultPalette.Length];
        }

        /// <summary>
        /// A ring segment of the given radius and thickness, starting at a share of the full turn
        /// from the top and running clockwise for another share.
        /// </summary>
        View Arc(double radius, double thickness, double start, double sweep, Color color)
        {
            var brush = new SolidColorBrush(color);
            if (sweep >= 1)
                return new Ellipse { Stroke = brush, StrokeThickness = thickness, WidthRequest = radius * 2 + thickness, HeightRequest = radius * 2 + thickness, HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center };
            Point At(double share) => new Point(Width / 2 + radius * Math.Sin(share * 2 * Math.PI), Height / 2 - radius * Math.Cos(share * 2 * Math.PI));
            var figure = new PathFigure { StartPoint = At(start) };
            figure.Segments.Add(new ArcSegment(At(start + sweep), new Size(radius, radius), 0, SweepDirection.Clockwise, sweep > 0.5));
            var geometry = new PathGeometry();
            geometry.Figures.Add(figure);
            return new Path { Data = geometry, Stroke = brush, StrokeThickness = thickness };
        }
    }

    public class ChartSelectionChangingEventArgs : EventArgs
    {
        public ChartSelectionChangingEventArgs(ChartSeries selectedSeries, int selectedDataPointIndex)
        {
            SelectedSeries = selectedSeries;
            SelectedDataPointIndex = selectedDataPointIndex;
        }

        public ChartSeries SelectedSeries { get; }
        public int SelectedDataPointIndex { get; }
        public bool Cancel { get; set; }
    }

    /// <summary>
    /// Reads an X label and a Y value from each item of ItemsSource through XBindingPath and
    /// YBindingPath. Changed is raised when the items or a bindable property change.
    /// </summary>
    public abstract class ChartSeries : Element
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(ChartSeries),
            propertyChanged: (bindable, oldValue, newValue) => ((ChartSeries)bindable).OnItemsSourceChanged(oldValue, newValue));
        public static readonly BindableProperty ColorProperty = BindableProperty.Create(nameof(Color), typeof(Color), typeof(ChartSeries), Color.Default,
            propertyChanged: (bindable, oldValue, newValue) => ((ChartSeries)bindable).Changed?.Invoke());

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public Color Color { get => (Color)GetValue(ColorProperty); set => SetValue(ColorProperty, value); }
        public string XBindingPath { get; set; }
        public string YBindingPath { get; set; }
        /// <summary>
        /// EnableAnimation and AnimationDuration are kept but never read, so nothing animates in
        /// this stub, unlike Syncfusion's chart, which animates its series when EnableAnimation is
        /// set.
        /// </summary>
        public bool EnableAnimation { get; set; }
        public double AnimationDuration { get; set; }
        public bool EnableDataPointSelection { get; set; }
        public int SelectedDataPointIndex { get; set; } = -1;
        public ChartDataMarker DataMarker { get; set; }
        public ChartColorModel ColorModel { get; set; }
        /// <summary>
        /// StrokeWidth is never read here, so no series gets an outline, unlike Syncfusion's chart,
        /// which strokes the series with this width.
        /// </summary>
        public double StrokeWidth { get; set; }

        internal event Action Changed;

        internal List<(string Label, double Value)> Points()
        {
            return (ItemsSource?.Cast<object>() ?? Enumerable.Empty<object>())
                .Select(item => (Convert.ToString(Read(item, XBindingPath)), Convert.ToDouble(Read(item, YBindingPath) ?? 0d)))
                .ToList();
        }

        static object Read(object item, string path)
        {
            return string.IsNullOrEmpty(path) ? item : item?.GetType().GetRuntimeProperty(path)?.GetValue(item);
        }

        void OnItemsSourceChanged(object oldValue, object newValue)
        {
            if (oldValue is INotifyCollectionChanged oldCollection)
                oldCollection.CollectionChanged -= OnItemsChanged;
            if (newValue is INotifyCollectionChanged newCollection)
                newCollection.CollectionChanged += OnItemsChanged;
            Changed?.Invoke();
        }

        void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e) => Changed?.Invoke();
    }

    public class BarSeries : ChartSeries
    {
        public double Width { get; set; }
        public DataMarkerPosition DataMarkerPosition { get; set; }
    }

    public class StackingBar100Series : BarSeries
    {
    }

    public class DoughnutSeries : ChartSeries
    {
        public double CircularCoefficient { get; set; } = 0.8;
        public double DoughnutCoefficient { get; set; } = 0.5;
        public View CenterView { get; set; }
    }

    public class ChartColorModel
    {
        public ChartColorPalette Palette { get; set; }
        public List<Color> CustomBrushes { get; } = new List<Color>();
    }

    public class ChartDataMarker : BindableObject
    {
        public static readonly BindableProperty MarkerColorProperty = BindableProperty.Create(nameof(MarkerColor), typeof(Color), typeof(ChartDataMarker), Color.Default);

        public Color MarkerColor { get => (Color)GetValue(MarkerColorProperty); set => SetValue(MarkerColorProperty, value); }
        public bool ShowLabel { get; set; }
        public bool ShowMarker { get; set; }
        public double MarkerWidth { get; set; }
        public double MarkerHeight { get; set; }
        public DataMarkerType MarkerType { get; set; }
        public bool UseSeriesPalette { get; set; }
        public DataMarkerLabelStyle LabelStyle { get; set; }
    }

    public class DataMarkerLabelStyle
    {
        public DataMarkerLabelPosition LabelPosition { get; set; }
        public string FontFamily { get; set; }
        public Color TextColor { get; set; } = Color.Default;
        public Color BackgroundColor { get; set; } = Color.Default;
        public double FontSize { get; set; }
        public FontAttributes FontAttributes { get; set; }
    }

    public abstract class ChartAxis
    {
        public bool IsVisible { get; set; } = true;
        /// <summary>
        /// This stub draws no grid lines, ticks or axis line, so ShowMajorGridLines, MajorTickStyle
        /// and AxisLineStyle are kept but never read, unlike Syncfusion's chart, which draws them.
        /// </summary>
        public bool ShowMajorGridLines { get; set; } = true;
        public ChartAxisTickStyle MajorTickStyle { get; set; }
        public ChartAxisLabelStyle LabelStyle { get; set; }
        public ChartLineStyle AxisLineStyle { get; set; }
    }

    public class CategoryAxis : ChartAxis
    {
    }

    public class NumericalAxis : ChartAxis
    {
        public bool ShowMinorGridLines { get; set; }
    }

    public class ChartAxisTickStyle
    {
        public double TickSize { get; set; }
    }

    public class ChartAxisLabelStyle
    {
        public Color TextColor { get; set; } = Color.Default;
        public double FontSize { get; set; }
        public string FontFamily { get; set; }
    }

    public class ChartLineStyle
    {
        public Color StrokeColor { get; set; }
    }

    /// <summary>
    /// Holds no keys: the stand-in chart draws with the colours its series set.
    /// </summary>
    public class SfChartStyles : ResourceDictionary
    {
    }
}
