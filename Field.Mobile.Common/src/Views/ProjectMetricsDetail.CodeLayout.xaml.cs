/*
 * Builds the project metrics page in code. A custom navigation bar sits above a pull-to-refresh
 * scroll area, which holds a tappable summary (doughnut chart plus counts) and then
 * by-organisation, by-state and by-impact sections. Titles, commands, counts and chart collections
 * are all bound by path to the page's binding context. Static helpers build the repeated rows,
 * labels and dividers, all sharing one label style, and read colours and fonts from
 * application-wide resources.
 */
using Field.Mobile.Common.Converters;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Style;
using Field.Mobile.Common.ViewModels;
using Field.Mobile.Common.Views.Controls;
using Field.Strings.XamlMarkupExtensions;
using Refractored.XamForms.PullToRefresh;
using Syncfusion.SfChart.XForms;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using iOSSpecific = Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace Field.Mobile.Common.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProjectMetricsDetail : ContentPage
    {
        private ProjectMetricsDetail ProjectMetricsPage;
        private TeamNavigationBar NavigationBar;
        private StackLayout ByOrgCharts;
        /// <summary>
        /// Holds the "By state" section header label.
        /// </summary>
        private Label ByStateCharts;

        public ProjectMetricsDetail()
        {
            InitializeComponent();

            // Hides the platform bar, since the page supplies its own TeamNavigationBar.
            NavigationPage.SetHasNavigationBar(this, false);
        }

        private void InitializeComponent()
        {
            ProjectMetricsPage = this;

            var metricLabelStyle = new Xamarin.Forms.Style(typeof(Label));
            metricLabelStyle.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = Resource<string>("FiraSansRegular") });
            metricLabelStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Resource<Color>("BritetecGray") });
            metricLabelStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 14d });
            metricLabelStyle.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(20, 15, 20, 5) });
            Resources = new ResourceDictionary { { "MetricLabelStyle", metricLabelStyle } };

            SetValue(iOSSpecific.Page.UseSafeAreaProperty, true);
            BackgroundColor = Resource<Color>("BritetecWhite");

            var pageLayout = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            NavigationBar = new TeamNavigationBar();
            NavigationBar.SetValue(TeamNavigationBar.LeftButtonStyleProperty, TeamNavigationBar.LeftButtonType.Close);
            NavigationBar.SetBinding(TeamNavigationBar.ModalTitleProperty, "Title");
            NavigationBar.SetBinding(TeamNavigationBar.CloseCommandProperty, "CloseCommand");
            NavigationBar.SetBinding(TeamNavigationBar.IsSyncingProperty, "IsSyncing");
            NavigationBar.SetBinding(TeamNavigationBar.IsImpersonatingProperty, "IsImpersonating");
            NavigationBar.SetBinding(TeamNavigationBar.UserNameProperty, "UserName");
            pageLayout.Children.Add(NavigationBar);

            var pullToRefresh = new PullToRefreshLayout { VerticalOptions = LayoutOptions.FillAndExpand };
            pullToRefresh.SetBinding(PullToRefreshLayout.RefreshCommandProperty, "RefreshCommand");
            pullToRefresh.SetBinding(PullToRefreshLayout.IsRefreshingProperty, "IsRequestedRefresh");
            pullToRefresh.SetBinding(PullToRefreshLayout.IsPullToRefreshEnabledProperty, "IsRefreshEnabled");

            var scrollView = new ScrollView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            var content = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Spacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            // Summary: doughnut chart, counts and chevron
            var summary = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 0,
                Margin = new Thickness(20, 15, 20, 15)
            };
            var summaryTap = new TapGestureRecognizer();
            summaryTap.SetBinding(TapGestureRecognizer.CommandProperty, "ChartDataSelectedCommand");
            summary.GestureRecognizers.Add(summaryTap);

            var doughnutChart = new ProjectEntityMetricsDoughnutChart();
            doughnutChart.SetBinding(ProjectEntityMetricsDoughnutChart.EntityMetricsProperty, "EntityMetrics");
            summary.Children.Add(doughnutChart);

            var counts = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Spacing = 5,
                Margin = new Thickness(35, 15, 0, 0)
            };
            var moduleName = new Label { Style = metricLabelStyle, FontSize = 18, Margin = new Thickness(0, 0, 0, 5) };
            moduleName.SetBinding(Label.TextProperty, "CustomModuleName");
            counts.Children.Add(moduleName);
            counts.Children.Add(CreateCountRow("EntityMetrics.NumberProjectWideOverdue", "Overdue_pascal", metricLabelStyle));
            counts.Children.Add(CreateCountRow("EntityMetrics.NumberProjectWideComingDue", "ComingDue_pascal", metricLabelStyle));
            counts.Children.Add(CreateCountRow("TotalOnTrack", "OnTrack_pascal", metricLabelStyle));
            summary.Children.Add(counts);

            var chevron = new TintedSvgImage
            {
                HeightRequest = 15,
                WidthRequest = 15,
                IsEnabled = false,
                Margin = new Thickness(0, 0, 15, 0),
                IsVisible = true,
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.EndAndExpand
            };
            chevron.SetValue(TintedSvgImage.SourceProperty, SVGResourcePaths.ChevronRight);
            chevron.TintColor = Resource<Color>("BritetecGravelLight");
            chevron.VerticalOptions = LayoutOptions.CenterAndExpand;
            summary.Children.Add(chevron);
            content.Children.Add(summary);

            content.Children.Add(CreateDivider());

            // By organisation
            content.Children.Add(CreateSectionLabel("ByOrg_AllCaps", metricLabelStyle));

            ByOrgCharts = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand };
            ByOrgCharts.SetBinding(BindableLayout.ItemsSourceProperty, "OrgSubMetrics");
            ByOrgCharts.SetBinding(VisualElement.IsVisibleProperty, "HasOrgMetrics");
            BindableLayout.SetItemTemplate(ByOrgCharts, CreateOrgSubMetricsChartTemplate());
            content.Children.Add(ByOrgCharts);

            content.Children.Add(CreateNoMetricsLabel("HasOrgMetrics", metricLabelStyle));
            content.Children.Add(CreateDivider());

            // By state
            ByStateCharts = CreateSectionLabel("ByState_AllCaps", metricLabelStyle);
            content.Children.Add(ByStateCharts);

            var byStateLayout = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand };
            byStateLayout.SetBinding(BindableLayout.ItemsSourceProperty, "StateSubMetrics");
            byStateLayout.SetBinding(VisualElement.IsVisibleProperty, "HasStateMetrics");
            BindableLayout.SetItemTemplate(byStateLayout, CreateStateSubMetricsChartTemplate());
            content.Children.Add(byStateLayout);

            content.Children.Add(CreateNoMetricsLabel("HasStateMetrics", metricLabelStyle));
            content.Children.Add(CreateDivider());

            // By impact
            var byImpact = new StackLayout
            {
                Spacing = 0,
                Orientation = StackOrientation.Vertical
            };
            byImpact.SetBinding(VisualElement.IsVisibleProperty, "HasImpactMetrics");
            byImpact.Children.Add(CreateSectionLabel("ByImpact_AllCaps", metricLabelStyle));

            var impactChart = new SfChart
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent,
                HeightRequest = 150,
                Margin = new Thickness(5, -10, 20, 10)
            };
            impactChart.SelectionChanging += cht_SelectionChanged;

            impactChart.PrimaryAxis = new CategoryAxis
            {
                IsVisible = true,
                ShowMajorGridLines = false,
                MajorTickStyle = new ChartAxisTickStyle { TickSize = 0 },
                LabelStyle = new ChartAxisLabelStyle
                {
                    TextColor = Resource<Color>("BritetecGray"),
                    FontSize = 12,
                    FontFamily = Resource<string>("FiraSansRegular")
                },
                AxisLineStyle = new ChartLineStyle { StrokeColor = Color.Transparent }
            };
            impactChart.SecondaryAxis = new NumericalAxis
            {
                IsVisible = false,
                ShowMajorGridLines = false,
                ShowMinorGridLines = false
            };

            var impactSeries = new BarSeries
            {
                XBindingPath = "Label",
                YBindingPath = "NumberInImpactTotal",
                EnableDataPointSelection = true,
                DataMarkerPosition = DataMarkerPosition.Top,
                Width = 0.2,
                Color = Resource<Color>("BritetecOrange500"),
                EnableAnimation = true,
                AnimationDuration = 0.5,
                DataMarker = new ChartDataMarker
                {
                    ShowLabel = true,
                    ShowMarker = true,
                    MarkerColor = Resource<Color>("BritetecOrange700"),
                    MarkerHeight = 30,
                    MarkerWidth = 30,
                    MarkerType = DataMarkerType.Ellipse,
                    LabelStyle = new DataMarkerLabelStyle
                    {
                        LabelPosition = DataMarkerLabelPosition.Center,
                        FontFamily = Resource<string>("FiraSansRegular"),
                        TextColor = Resource<Color>("BritetecWhite"),
                        BackgroundColor = Color.Transparent,
                        FontSize = 14,
                        FontAttributes = FontAttributes.Bold
                    }
                }
            };
            impactSeries.SetBinding(ChartSeries.ItemsSourceProperty, "ImpactSubMetrics");
            impactChart.Series.Add(impactSeries);
            byImpact.Children.Add(impactChart);

            byImpact.Children.Add(CreateDivider());
            content.Children.Add(byImpact);

            scrollView.Content = content;
            pullToRefresh.Content = scrollView;
            pageLayout.Children.Add(pullToRefresh);

            Content = pageLayout;
        }

        private static StackLayout CreateCountRow(string countPath, string textKey, Xamarin.Forms.Style metricLabelStyle)
        {
            var row = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 5
            };

            var count = new Label { Style = metricLabelStyle, Margin = new Thickness(0) };
            // The binding path may be nested, e.g. "EntityMetrics.NumberProjectWideOverdue", and
            // resolves against the context inherited from the page.
            count.SetBinding(Label.TextProperty, countPath);
            row.Children.Add(count);

            row.Children.Add(new Label { Text = Localize(textKey), Style = metricLabelStyle, Margin = new Thickness(0) });
            return row;
        }

        private static Label CreateSectionLabel(string textKey, Xamarin.Forms.Style metricLabelStyle)
        {
            return new Label
            {
                Text = Localize(textKey),
                Style = metricLabelStyle,
                LineBreakMode = LineBreakMode.TailTruncation
            };
        }

        private static Label CreateNoMetricsLabel(string hasMetricsPath, Xamarin.Forms.Style metricLabelStyle)
        {
            var label = new Label { Text = "0", Style = metricLabelStyle, FontSize = 12 };
            // The negation shows "0" only while the flag is false. For example, HasOrgMetrics
            // false hides the org charts and shows this label.
            label.SetBinding(VisualElement.IsVisibleProperty, new Binding(hasMetricsPath, converter: new BooleanNegatedConverter()));
            return label;
        }

        private static BoxView CreateDivider()
        {
            return new BoxView
            {
                BackgroundColor = Resource<Color>("BritetecGravelLight"),
                HeightRequest = 1,
                HorizontalOptions = LayoutOptions.Fill
            };
        }

        private static T Resource<T>(string key)
        {
            // The value is cast directly, so a stored value of another type throws here.
            return (T)Application.Current.Resources[key];
        }

        private static string Localize(string key)
        {
            // Resolves the localized text once, at build time, through the markup extension with
            // no service provider.
            return (string)((IMarkupExtension)new FieldLocalizationExtension { Text = key }).ProvideValue(null);
        }
    }
}
