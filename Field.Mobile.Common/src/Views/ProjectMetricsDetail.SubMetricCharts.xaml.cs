/*
 * Builds the item templates for sub-metric bar charts and turns a tapped chart point into a filter
 * for the view model. Both templates bind each chart to its whole list item and send series taps
 * to the ChartDataSelectedCommand found on ProjectMetricsPage's BindingContext. The selection
 * handler stops the chart from keeping its own selection, finds the tapped impact sub-metric by
 * index, and passes an impact filter to that same command.
 */
using Field.Mobile.Common.Models;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.Common.Views.Controls;
using Xamarin.Forms.Xaml;
using Field.Models;
using Field.Models.Enums;
using Syncfusion.SfChart.XForms;

namespace Field.Mobile.Common.Views
{
    public partial class ProjectMetricsDetail : Xamarin.Forms.ContentPage
    {
        private Xamarin.Forms.DataTemplate CreateOrgSubMetricsChartTemplate()
        {
            // Each item rendered from this template gets a new chart instance.
            return new Xamarin.Forms.DataTemplate(() =>
            {
                var chart = new ProjectSubMetricsBarChart();
                // The "." path makes the item itself the chart's sub-metrics data.
                chart.SetBinding(ProjectSubMetricsBarChart.SubMetricsProperty, new Xamarin.Forms.Binding("."));
                chart.Padding = new Xamarin.Forms.Thickness(10, 0, 10, 0);
                chart.SetBinding(ProjectSubMetricsBarChart.SeriesTappedCommandProperty,
                    new Xamarin.Forms.Binding("BindingContext.ChartDataSelectedCommand", source: ProjectMetricsPage));
                return chart;
            });
        }

        private Xamarin.Forms.DataTemplate CreateStateSubMetricsChartTemplate()
        {
            return new Xamarin.Forms.DataTemplate(() =>
            {
                var chart = new ProjectSubMetricsBarChart();
                chart.SetBinding(ProjectSubMetricsBarChart.SubMetricsProperty, new Xamarin.Forms.Binding("."));
                chart.SetBinding(ProjectSubMetricsBarChart.SeriesTappedCommandProperty,
                    new Xamarin.Forms.Binding("BindingContext.ChartDataSelectedCommand", source: ProjectMetricsPage));
                chart.Padding = new Xamarin.Forms.Thickness(10, 0, 10, 0);
                return chart;
            });
        }

        /// <summary>
        /// The sender's BindingContext must be a ProjectMetricsDetailViewModel, or the tap is
        /// ignored.
        /// </summary>
        private async void cht_SelectionChanged(object sender, ChartSelectionChangingEventArgs e)
        {   
            int selectedIndex = e.SelectedDataPointIndex;
            // Cancelling the selection stops the tapped point from staying selected, so tapping it
            // again raises the event again.
            e.Cancel = true;

            var bindingContext = ((Xamarin.Forms.Element)sender)?.BindingContext;
            var projectMetricsDetailViewModel = bindingContext as ProjectMetricsDetailViewModel;

            // This means 0 <= index < Count: with 3 sub-metrics, index 2 passes and index 3 fails;
            // an index of -1 also fails.
            if (projectMetricsDetailViewModel != null && selectedIndex >= 0 && selectedIndex + 1 <= projectMetricsDetailViewModel.ImpactSubMetrics.Count)
            {
                ProjectEntitySubMetrics selectedSubMetric = projectMetricsDetailViewModel.ImpactSubMetrics[selectedIndex];

                // The filter type is always ByImpact, and it is matched by the sub-metric's label.
                FilterProperties filterProperties = new FilterProperties()
                {
                    FilterType = ProjectMetricType.ByImpact,
                    FilterName = selectedSubMetric.Label,
                    DueDateState = DueDateState.None
                };

                // If the command is null, nothing happens.
                projectMetricsDetailViewModel.ChartDataSelectedCommand?.Execute(filterProperties);
            }
        }
    }
}
