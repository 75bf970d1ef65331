/*
 * Shows a project's overdue, coming-due and on-track item counts as a doughnut chart, with a
 * single-colour placeholder ring when there is nothing to show. Setting EntityMetrics fires
 * OnMetricsChanged, which calls UpdateChartData to pick the counts, fill the chart segments and
 * total label, and switch between the populated and empty containers. Title drives the title
 * label's text and visibility through bindings made in the constructor. A tap runs
 * ChartTappedCommand with the current metrics.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Field.Mobile.Common.Converters;
using Field.Mobile.Common.Style;
using Field.Models;
using Field.Strings;
using Syncfusion.SfChart.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProjectEntityMetricsDoughnutChart : ContentView
    {
        /// <summary>
        /// Bindings write through SetValue directly, so the chart refresh hangs on this
        /// property-changed callback rather than on the CLR setter's equality guard.
        /// </summary>
        public static BindableProperty EntityMetricsProperty = BindableProperty.Create(nameof(EntityMetrics), typeof(ProjectEntityMetrics), typeof(ProjectEntityMetricsDoughnutChart), propertyChanged: OnMetricsChanged);
        public ProjectEntityMetrics EntityMetrics
        {
            get => (ProjectEntityMetrics)GetValue(EntityMetricsProperty);
            set
            {
                if (Equals(EntityMetrics, value))
                    return;

                SetValue(EntityMetricsProperty, value);
                OnPropertyChanged();
            }
        }

        public static BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(ProjectEntityMetricsDoughnutChart));
        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set
            {
                if (string.Equals(Title, value, StringComparison.Ordinal))
                    return;

                SetValue(TitleProperty, value);
                OnPropertyChanged();
            }
        }

        public static BindableProperty ChartTappedCommandProperty = BindableProperty.Create(nameof(ChartTappedCommand), typeof(ICommand), typeof(ProjectEntityMetricsDoughnutChart));
        public ICommand ChartTappedCommand
        {
            get => (ICommand)GetValue(ChartTappedCommandProperty);
            set
            {
                if (Equals(ChartTappedCommand, value))
                    return;

                SetValue(ChartTappedCommandProperty, value);
                OnPropertyChanged();
            }
        }

        public ProjectEntityMetricsDoughnutChart()
        {
            InitializeComponent();

            TitleLabel.SetBinding(Label.TextProperty, new Binding(nameof(Title), source: this));
            // The label's visibility follows Title through the converter, so an empty or null
            // title can change the label's visibility.
            TitleLabel.SetBinding(IsVisibleProperty, new Binding(nameof(Title), source: this, converter: new StringNullOrEmptyToBooleanConverter()));

            // Brushes are applied by position, matching the segment order built in
            // UpdateChartData: overdue, coming due, then on track.
            ChartColors.CustomBrushes.Add(Colors.BritetecRed500);
            ChartColors.CustomBrushes.Add(Colors.BritetecYellow500);
            ChartColors.CustomBrushes.Add(Colors.BritetecGreen500);

            EmptyChartColors.CustomBrushes.Add(Colors.BritetecSteelDark);
            // One segment with value 1 draws a complete ring in the placeholder colour.
            EmptyDoughnutChart.ItemsSource = new List<Tuple<string, int>>
            {
                new Tuple<string, int>(string.Empty, 1)
            };
        }

        /// <summary>
        /// A NullReferenceException raised by the base binding-context handling is caught and
        /// discarded here, so it does not propagate from a context change.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            try
            {
                base.OnBindingContextChanged();
            }
            catch (NullReferenceException)
            {
            }
        }

        private void UpdateChartData()
        {
            var overdueItems = 0;
            var comingDueItems = 0;
            var totalItems = 0;

            if (EntityMetrics != null)
            {
                // ShowInCourtOnly selects in-court counts for all three values; otherwise the
                // project-wide counts are used.
                var inCourt = EntityMetrics.ShowInCourtOnly;
                overdueItems = inCourt ? EntityMetrics.NumberInCourtOverdue : EntityMetrics.NumberProjectWideOverdue;
                comingDueItems = inCourt ? EntityMetrics.NumberInCourtComingDue : EntityMetrics.NumberProjectWideComingDue;
                totalItems = inCourt ? EntityMetrics.NumberInCourtTotal : EntityMetrics.NumberProjectWideTotal;
            }


            // Null metrics or a total of zero or less shows the empty chart and leaves the
            // previous segments and TotalLabel text untouched.
            if (totalItems < 1)
            {
                PopulatedChart.IsVisible = false;
                EmptyChart.IsVisible = true;
                return;
            }


            // On-track is the remainder, e.g. total 10 with 3 coming due and 2 overdue gives 5; if
            // those two exceed the total the result is negative.
            var inTimeItems = totalItems - (comingDueItems + overdueItems);
            DoughnutChart.ItemsSource = new List<Tuple<string, int>>
            {
                new Tuple<string, int>(FieldLocalization.overdue, overdueItems),
                new Tuple<string, int>(FieldLocalization.coming_due, comingDueItems),
                new Tuple<string, int>(FieldLocalization.on_track, inTimeItems)
            };

            TotalLabel.Text = totalItems.ToString();
            EmptyChart.IsVisible = false;
            PopulatedChart.IsVisible = true;
        }

        /// <summary>
        /// Runs only when the bound value actually changes, and ignores any bindable that is not
        /// this control type.
        /// </summary>
        public static void OnMetricsChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is ProjectEntityMetricsDoughnutChart control)
            {
                control.UpdateChartData();
            }
        }

        /// <summary>
        /// The metrics object is the command parameter; nothing runs without metrics or a command,
        /// and CanExecute is not consulted.
        /// </summary>
        private void OnChartTapped(object sender, EventArgs e)
        {
            if (EntityMetrics != null)
            {
                ChartTappedCommand?.Execute(EntityMetrics);
            }
        }

    }
}
