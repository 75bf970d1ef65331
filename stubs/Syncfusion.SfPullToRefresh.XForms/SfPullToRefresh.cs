// Stands in for the Syncfusion.SfPullToRefresh.XForms package, which is not served here: a small
// working replacement written from this app's callers (a pull-to-refresh host for one view).
using System;
using Xamarin.Forms;

namespace Syncfusion.SfPullToRefresh.XForms
{
    /// <summary>
    /// Only SlideOnTop exists here, while Syncfusion's TransitionType also offers Push.
    /// </summary>
    public enum TransitionType
    {
        SlideOnTop
    }

    /// <summary>
    /// Shows PullableContent under a refresh indicator that is visible while IsRefreshing. A pull
    /// (a downward swipe, or Pull()) sets IsRefreshing and raises Refreshing; the handler or its
    /// command sets IsRefreshing back to false when done.
    /// </summary>
    public class SfPullToRefresh : ContentView
    {
        public static readonly BindableProperty IsRefreshingProperty = BindableProperty.Create(nameof(IsRefreshing), typeof(bool), typeof(SfPullToRefresh), false, BindingMode.TwoWay);
        public static readonly BindableProperty PullableContentProperty = BindableProperty.Create(nameof(PullableContent), typeof(View), typeof(SfPullToRefresh),
            propertyChanged: (bindable, oldValue, newValue) => ((SfPullToRefresh)bindable).ShowContent((View)oldValue, (View)newValue));
        public static readonly BindableProperty RefreshContentHeightProperty = BindableProperty.Create(nameof(RefreshContentHeight), typeof(double), typeof(SfPullToRefresh), 48d);
        public static readonly BindableProperty RefreshContentWidthProperty = BindableProperty.Create(nameof(RefreshContentWidth), typeof(double), typeof(SfPullToRefresh), 48d);
        public static readonly BindableProperty ProgressStrokeColorProperty = BindableProperty.Create(nameof(ProgressStrokeColor), typeof(Color), typeof(SfPullToRefresh), Color.Default);
        /// <summary>
        /// TransitionMode is only stored and nothing in this stub reads it, so the indicator just
        /// appears above the content; Syncfusion's control animates the refresh according to this
        /// mode.
        /// </summary>
        public static readonly BindableProperty TransitionModeProperty = BindableProperty.Create(nameof(TransitionMode), typeof(TransitionType), typeof(SfPullToRefresh), TransitionType.SlideOnTop);

        readonly Grid layout = new Grid { RowSpacing = 0 };

        public SfPullToRefresh()
        {
            var indicator = new ActivityIndicator { VerticalOptions = LayoutOptions.Start, HorizontalOptions = LayoutOptions.Center };
            indicator.SetBinding(ActivityIndicator.IsRunningProperty, new Binding(nameof(IsRefreshing), source: this));
            indicator.SetBinding(IsVisibleProperty, new Binding(nameof(IsRefreshing), source: this));
            indicator.SetBinding(ActivityIndicator.ColorProperty, new Binding(nameof(ProgressStrokeColor), source: this));
            indicator.SetBinding(HeightRequestProperty, new Binding(nameof(RefreshContentHeight), source: this));
            indicator.SetBinding(WidthRequestProperty, new Binding(nameof(RefreshContentWidth), source: this));
            layout.Children.Add(indicator);
            Content = layout;
            // A single downward swipe anywhere on the control starts a refresh, whereas
            // Syncfusion's control follows the drag, raises Pulling on the way and refreshes only
            // past its pulling threshold.
            GestureRecognizers.Add(new SwipeGestureRecognizer { Direction = SwipeDirection.Down, Command = new Command(Pull) });
        }

        public bool IsRefreshing { get => (bool)GetValue(IsRefreshingProperty); set => SetValue(IsRefreshingProperty, value); }
        public View PullableContent { get => (View)GetValue(PullableContentProperty); set => SetValue(PullableContentProperty, value); }
        public double RefreshContentHeight { get => (double)GetValue(RefreshContentHeightProperty); set => SetValue(RefreshContentHeightProperty, value); }
        public double RefreshContentWidth { get => (double)GetValue(RefreshContentWidthProperty); set => SetValue(RefreshContentWidthProperty, value); }
        public Color ProgressStrokeColor { get => (Color)GetValue(ProgressStrokeColorProperty); set => SetValue(ProgressStrokeColorProperty, value); }
        public TransitionType TransitionMode { get => (TransitionType)GetValue(TransitionModeProperty); set => SetValue(TransitionModeProperty, value); }

        public event EventHandler Refreshing;

        /// <summary>
        /// What a pull does; a pull while already refreshing is ignored.
        /// </summary>
        public void Pull()
        {
            if (IsRefreshing)
                return;
            IsRefreshing = true;
            Refreshing?.Invoke(this, EventArgs.Empty);
        }

        void ShowContent(View oldContent, View newContent)
        {
            if (oldContent != null)
                layout.Children.Remove(oldContent);
            if (newContent != null)
                layout.Children.Insert(0, newContent);
        }
    }
}
