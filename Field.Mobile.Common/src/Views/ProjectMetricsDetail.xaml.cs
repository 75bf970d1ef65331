/*
 * Shows project metric charts without a navigation bar and, when a chart point is tapped, loads
 * loan detail rows for that point's originator through LoanDrawService. The rows and their totals
 * are stored on the bound ProjectMetricsDetailPageModel, and the organization and state chart
 * panels are hidden to show the drill-down.
 */
using Field.Mobile.Common.Services;
using Field.Mobile.Common.ViewModels;
using Syncfusion.SfChart.XForms;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProjectMetricsDetail : ContentPage
    {
        public ProjectMetricsDetail()
        {
            InitializeComponent();
            NavigationPage.SetHasBackButton(this, false);
            NavigationPage.SetHasNavigationBar(this, false);
        }

        private async void SfChart_OnSelectionChanging(object sender, ChartSelectionChangingEventArgs e)
        {
            // The cast throws if BindingContext is any other type.
            var currentVM = (ProjectMetricsDetailPageModel)this.BindingContext;
            
            // Cancelling stops the chart from marking the point as selected, so the point's data
            // is only used to start the drill-down.
            e.Cancel = true;
            var selectedPoint = e.SelectedSeries.SelectionData as ProjectMetricLoanChartDataPoint;
            if (selectedPoint != null)
            {
                // A point without an originator gets a newly generated Guid as its id instead of
                // null.
                var loanOriginatorId = selectedPoint.LoanOriginator != null ? selectedPoint.LoanOriginator.OriginatorId : Guid.NewGuid();
                
                var loanDrawProjectAccountAdminParams = new LoanDrawProjectAccountAdminParamsExtended() { AllProjects = true, LoanOriginatorId = loanOriginatorId,  FundingTypeId = currentVM.FilterModel.DrillDownFundingType, LoanLevel = currentVM.FilterModel.DrillDownLoanLevel }; 
                var metricDetailses = await LoanDrawService.Find(loanDrawProjectAccountAdminParams);
                
                currentVM.MetricDetails = new System.Collections.ObjectModel.ObservableCollection<ProjectMetricLoanDetail>(metricDetailses);
                // An empty result gives totals of zero.
                currentVM.TotalEstimatedAmount = metricDetailses.Sum(m => m.EstimatedAmount);
                currentVM.TotalFundedAmount = metricDetailses.Sum(m => m.FundedAmount);

                ByOrgCharts.IsVisible = false;
                ByStateCharts.IsVisible = false;
                // The chart panels are hidden and the state code is turned off, and the navigation
                // text now names the chosen category.
                currentVM.StateCodeVisible = false;
                currentVM.NavBarByStateText = "Projects By State";
                currentVM.DrillDownValue = selectedPoint.Category;
                currentVM.NavBarByOrgText = $"Projects {selectedPoint.Category}";
            }
        }
    }
}
