/*
 * Shows a bound sub-metrics object as three bars (overdue, coming due, on track) plus a title, and
 * turns a tap on the chart into a filter passed to a bound command. Changing SubMetrics fires
 * OnSubMetricsChanged, which rebuilds every bar source and the title through UpdateChartData. The
 * tap handler reads SubMetrics and SeriesTappedCommand when it runs, and a counter shared across
 * taps limits how many taps reach the command.
 */
using Field.Mobile.Common.Models;
using Field.Models;
using Field.Models.Enums;
using Field.Strings;
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ProjectSubMetricsBarChart : ContentView
	{
		public ProjectSubMetricsBarChart ()
		{
			InitializeComponent ();
		}

        #region Bindable Properties

        /// <summary>
        /// The property-changed callback is the only path that refreshes the chart, so data set
        /// through a binding still redraws.
        /// </summary>
        public static BindableProperty SubMetricsProperty = BindableProperty.Create(
            nameof(SubMetrics),
            typeof(ProjectEntitySubMetrics),
            typeof(ProjectSubMetricsBarChart),
            null,
            BindingMode.OneWay,
            null,
            OnSubMetricsChanged,
            null,
            null,
            null);


        public ProjectEntitySubMetrics SubMetrics
        {
            get { return (ProjectEntitySubMetrics)GetValue(SubMetricsProperty); }
            set
            {
                // Bindings call SetValue directly and skip this setter, so this equality check
                // only applies to assignments made in code.
                if (Equals(SubMetrics, value)) return;
                SetValue(SubMetricsProperty, value);
                OnPropertyChanged(nameof(SubMetrics));
            }
        }

        public static BindableProperty SeriesTappedCommandProperty = BindableProperty.Create(
            nameof(SeriesTappedCommand),
            typeof(ICommand),
            typeof(ProjectSubMetricsBarChart));

        public ICommand SeriesTappedCommand
        {
            get { return (ICommand)GetValue(SeriesTappedCommandProperty); }
            set
            {
                if (Equals(SeriesTappedCommand, value)) return;
                SetValue(SeriesTappedCommandProperty, value);
                OnPropertyChanged(nameof(SeriesTappedCommand));
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Each bar gets a one-item list of (label, count), or null when the count is zero or less,
        /// so empty categories show no bar.
        /// </summary>
        private void UpdateChartData()
        {
            if (SubMetrics != null)
            {
                OverdueBar.ItemsSource = SubMetrics.NumberProjectWideOverdue > 0
                    ? new List<Tuple<string, int>>
                    {
                        new Tuple<string, int>(FieldLocalization.overdue, SubMetrics.NumberProjectWideOverdue)
                    }
                    : null;

                ComingDueBar.ItemsSource = SubMetrics.NumberProjectWideComingDue > 0
                    ? new List<Tuple<string, int>>
                    {
                        new Tuple<string, int>(FieldLocalization.coming_due, SubMetrics.NumberProjectWideComingDue)
                    }
                    : null;

                // On track is the total minus the other two counts. For example, a total of 10
                // with 3 coming due and 2 overdue gives 5; if the parts exceed the total, the
                // result is negative and the bar is cleared.
                var onTrack = SubMetrics.NumberProjectWideTotal - (SubMetrics.NumberProjectWideComingDue + SubMetrics.NumberProjectWideOverdue);
                OnTrackBar.ItemsSource = onTrack > 0
                    ? new List<Tuple<string, int>>
                    {
                        new Tuple<string, int>(
                            FieldLocalization.on_track,
                            SubMetrics.NumberProjectWideTotal - (SubMetrics.NumberProjectWideComingDue + SubMetrics.NumberProjectWideOverdue))
                    }
                    : null;

                TitleLabel.Text = $"{SubMetrics.Label}: {SubMetrics.NumberProjectWideTotal}";
            }
            else
            {
                // A null SubMetrics clears all three bars and the title, so no values from an
                // earlier object stay on screen.
                OverdueBar.ItemsSource = null;
                ComingDueBar.ItemsSource = null;
                OnTrackBar.ItemsSource = null;
                TitleLabel.Text = null;
            }
        }

        #endregion

        #region Static Methods

        public static void OnSubMetricsChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is ProjectSubMetricsBarChart chart)
            {
                chart.UpdateChartData();
            }
        }

        #endregion

        /// <summary>
        /// Starts at 1 and each handled tap subtracts one. Nothing here raises it again, so only
        /// the first tap made while a command is set reaches the command.
        /// </summary>
        int NavsRemaining = 1;

        private async void MainChart_OnSelectionChanging(object sender, Syncfusion.SfChart.XForms.ChartSelectionChangingEventArgs e)
        {
            if (SeriesTappedCommand != null && NavsRemaining >= 1)
            {
                NavsRemaining -= 1;
                // Cancelling the selection stops the chart from keeping the tapped point selected.
                e.Cancel = true;
                var selectedSeries = e?.SelectedSeries;
                var chartIndex = selectedSeries?.SelectedDataPointIndex;

                // Indexes 0, 1 and 2 pick overdue, coming due and on track. Any other index, or a
                // null one, gives null, and the command still runs with that null.
                var series = chartIndex switch
                {
                    0 => (new FilterProperties()
                    {
                        FilterName = SubMetrics.Label,
                        FilterType = SubMetrics.MetricType,
                        DueDateState = DueDateState.Overdue
                    }),
                    1 => (new FilterProperties()
                    {
                        FilterName = SubMetrics.Label,
                        FilterType = SubMetrics.MetricType,
                        DueDateState = DueDateState.ComingDue
                    }),
                    2 => (new FilterProperties()
                    {
                        FilterName = SubMetrics.Label,
                        FilterType = SubMetrics.MetricType,
                        DueDateState = DueDateState.OnTrack
                    }),
                    _ => null
                };

                SeriesTappedCommand?.Execute(series);
            }
        }


    }
}
