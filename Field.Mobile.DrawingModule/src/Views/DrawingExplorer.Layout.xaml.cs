/*
 * Builds the drawing explorer page's view tree in code and binds it to the page's view model. A
 * six-row grid holds a navigation bar, a search and area header, the list area and a footer. Row 3
 * is shared by an empty-list placeholder, a pull-to-refresh list and a loading skeleton, and
 * LoadingState bindings decide which of them shows. Data triggers on IsGridView switch the list's
 * item size and template between tile and list layouts.
 */
using Field.Mobile.Common.Converters;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Models;
using Field.Mobile.Common.Style;
using Field.Mobile.Common.Views;
using Field.Mobile.Common.Views.Controls;
using Field.Mobile.DrawingModule.Comparers;
using Field.Mobile.DrawingModule.ViewModels;
using Field.Mobile.DrawingModule.Views.Cells;
using Field.Strings.XamlMarkupExtensions;
using Syncfusion.DataSource;
using Syncfusion.ListView.XForms;
using Syncfusion.SfPullToRefresh.XForms;
using DralaRix.Common.Behaviors;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DrawingModule.Views
{
    public partial class DrawingExplorer : TelemetryMenuContainerPage
    {
        private TeamNavigationBar NavigationBar;
        private SearchBar drawingListSearch;
        private TintedSvgImage FilterSVGImage;
        private SfPullToRefresh pullToRefresh;
        private SfListView drawingsListView;
        private GridLayout ListGridLayout;

        /// <summary>
        /// Assigns the six page fields, which stay null until this method runs.
        /// </summary>
        private void InitializeComponent()
        {
            var selectionColorConverter = new BooleanToColorConverter
            {
                TrueColor = Color.FromRgb(237, 241, 244),
                FalseColor = GetStaticResource<Color>("BritetecWhite")
            };

            var darkTextStyle = new Xamarin.Forms.Style(typeof(Label));
            darkTextStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 14d });
            darkTextStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = GetStaticResource<object>("BritetecAsphaltDark") });

            var drawingSheetNumberComparer = new DrawingSheetNumberComparer();

            var resources = new ResourceDictionary
            {
                { "SelectionColorConverter", selectionColorConverter },
                { "BooleanToGroupExpanderConverter", new BooleanToGroupExpanderConverter() },
                { "DarkTextStyle", darkTextStyle },
                { "DrawingSheetNumberComparer", drawingSheetNumberComparer },
                { "DrawingDisciplineGroupComparer", new DrawingDisciplineGroupComparer() },
                { "DrawingListItemTemplate", CreateListItemTemplate() },
                { "DrawingTileItemTemplate", CreateTileItemTemplate() }
            };

            SetValue(Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);

            var rootLayout = new AbsoluteLayout
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = GetStaticResource<Color>("BritetecWhite")
            };

            var mainGrid = new Grid
            {
                RowSpacing = 0,
                ColumnSpacing = 0,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Resources = resources
            };
            AbsoluteLayout.SetLayoutFlags(mainGrid, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(mainGrid, new Rectangle(0, 0, 1, 1));
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(4) });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            // Navigation bar
            NavigationBar = new TeamNavigationBar();
            NavigationBar.SetValue(TeamNavigationBar.LeftButtonStyleProperty, TeamNavigationBar.LeftButtonType.Menu);
            NavigationBar.SetBinding(TeamNavigationBar.RightButtonCommandProperty, new Binding("MoreCommand"));
            NavigationBar.SetValue(TeamNavigationBar.RightButtonImageSourceProperty, SVGResourcePaths.More);
            NavigationBar.SetBinding(TeamNavigationBar.SecondaryRightButtonCommandProperty, new Binding("RecentDrawingsCommand"));
            NavigationBar.SetValue(TeamNavigationBar.SecondaryRightButtonImageSourceProperty, SVGResourcePaths.Recent);
            NavigationBar.SetValue(TeamNavigationBar.IsSecondaryRightButtonEnabledProperty, true);
            NavigationBar.SetValue(TeamNavigationBar.IsSecondaryRightButtonVisibleProperty, true);
            NavigationBar.SetValue(TeamNavigationBar.IsRightButtonVisibleProperty, true);
            NavigationBar.SetValue(TeamNavigationBar.IsRightButtonEnabledProperty, true);
            NavigationBar.SetBinding(TeamNavigationBar.NavigationMenuViewModelProperty, new Binding("NavigationMenuViewModel"));
            NavigationBar.SetBinding(TeamNavigationBar.ModalTitleProperty, new Binding("Title"));
            NavigationBar.SetBinding(TeamNavigationBar.IsSyncingProperty, new Binding("IsFetchingData"));
            NavigationBar.SetBinding(TeamNavigationBar.ModalSubtitleProperty, new Binding("ProjectName"));
            Grid.SetRow(NavigationBar, 0);
            NavigationBar.SetBinding(TeamNavigationBar.IsImpersonatingProperty, new Binding("IsImpersonating"));
            NavigationBar.SetBinding(TeamNavigationBar.UserNameProperty, new Binding("UserName"));
            mainGrid.Children.Add(NavigationBar);

            // Search and area header
            var headerStack = new StackLayout { Spacing = 0 };
            Grid.SetRow(headerStack, 1);

            var searchGrid = new Grid
            {
                ColumnSpacing = 0,
                BackgroundColor = Color.FromRgb(237, 241, 244)
            };
            searchGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            searchGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            drawingListSearch = new SearchBar
            {
                Margin = new Thickness(5, 5, 5, 5),
                HeightRequest = 40,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Placeholder = "Search here to filter",
                AutomationId = GetDrawingAutomationId("Drawing_SearchBar")
            };
            Grid.SetColumn(drawingListSearch, 0);
            drawingListSearch.SetBinding(SearchBar.TextProperty, new Binding("FilterText", BindingMode.TwoWay));
            drawingListSearch.TextChanged += OnFilteredTextChanged;
            searchGrid.Children.Add(drawingListSearch);

            var areaGrid = new Grid
            {
                ColumnSpacing = 0,
                Margin = new Thickness(15, 0, 15, 0)
            };
            areaGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowAreaButton"));
            Grid.SetColumn(areaGrid, 1);
            areaGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });
            areaGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(40) });
            areaGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(40) });
            var areaTapGesture = new TapGestureRecognizer();
            areaTapGesture.Tapped += ChangedArea_Tapped;
            areaGrid.GestureRecognizers.Add(areaTapGesture);

            FilterSVGImage = new TintedSvgImage
            {
                IsEnabled = false,
                TintColor = GetStaticResource<Color>("BritetecGravelDark"),
                HeightRequest = 20,
                WidthRequest = 20,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(FilterSVGImage, 0);
            FilterSVGImage.SetValue(TintedSvgImage.SourceProperty, SVGResourcePaths.List_Layout);
            areaGrid.Children.Add(FilterSVGImage);

            var areaLabel = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                LineBreakMode = LineBreakMode.NoWrap,
                Text = GetFieldLocalization("Area_AllCaps"),
                FontSize = 16,
                TextColor = Color.FromRgb(79, 78, 77),
                FontFamily = GetStaticResource<string>("FiraSansRegular")
            };
            Grid.SetColumn(areaLabel, 1);
            areaGrid.Children.Add(areaLabel);

            searchGrid.Children.Add(areaGrid);
            headerStack.Children.Add(searchGrid);

            var lastSyncedBanner = new LastSyncedBanner
            {
                Padding = new Thickness(10, 0, 10, 0)
            };
            lastSyncedBanner.SetBinding(LastSyncedBanner.LastSyncDateProperty, new Binding("LastSyncDate"));
            lastSyncedBanner.SetBinding(LastSyncedBanner.SyncErrorCountProperty, new Binding("SyncErrorCount"));
            headerStack.Children.Add(lastSyncedBanner);

            mainGrid.Children.Add(headerStack);

            // Divider
            var divider = new BoxView
            {
                HeightRequest = 1,
                BackgroundColor = GetStaticResource<Color>("BritetecWhite")
            };
            Grid.SetRow(divider, 4);
            mainGrid.Children.Add(divider);

            // Empty list placeholder
            var emptyListPlaceholder = new EmptyListPlaceholder
            {
                AutomationId = GetDrawingAutomationId("Drawing_EmptyListLabel"),
                ReloadButtonText = GetDrawingLocalization("RefreshList")
            };
            Grid.SetRow(emptyListPlaceholder, 3);
            emptyListPlaceholder.SetBinding(VisualElement.IsVisibleProperty, new Binding("LoadingState.IsNoContentVisible"));
            emptyListPlaceholder.SetValue(EmptyListPlaceholder.ImageNameProperty, (ImageSource)SVGResourcePaths.Drawings);
            emptyListPlaceholder.SetValue(EmptyListPlaceholder.ImageHeightProperty, 60d);
            emptyListPlaceholder.SetValue(EmptyListPlaceholder.ImageWidthProperty, 40d);
            emptyListPlaceholder.SetBinding(EmptyListPlaceholder.TitleProperty,
                new Binding("ModuleNames.Drawings", stringFormat: GetDrawingLocalization("EmptyDrawingTitle_Format")));
            emptyListPlaceholder.SetBinding(EmptyListPlaceholder.TextProperty,
                new Binding("ModuleNames.Drawings", stringFormat: GetDrawingLocalization("EmptyDrawingText_Format")));
            emptyListPlaceholder.SetValue(EmptyListPlaceholder.IsReloadButtonVisibleProperty, true);
            emptyListPlaceholder.SetBinding(EmptyListPlaceholder.RetryCommandProperty, new Binding("RefreshItemList"));
            mainGrid.Children.Add(emptyListPlaceholder);

            // Pull to refresh with drawings list
            pullToRefresh = new SfPullToRefresh
            {
                Margin = new Thickness(0, -2, 0, 0),
                RefreshContentHeight = 50,
                RefreshContentWidth = 50,
                ProgressStrokeColor = GetStaticResource<Color>("BritetecBlue"),
                TransitionMode = TransitionType.SlideOnTop
            };
            pullToRefresh.SetBinding(SfPullToRefresh.IsRefreshingProperty, new Binding("IsRefreshing"));
            pullToRefresh.SetBinding(VisualElement.IsVisibleProperty, new Binding("LoadingState.IsContentVisible"));
            Grid.SetRow(pullToRefresh, 3);
            var refreshingBehavior = new EventToCommandBehavior();
            refreshingBehavior.SetValue(EventToCommandBehavior.EventNameProperty, "Refreshing");
            refreshingBehavior.SetBinding(EventToCommandBehavior.CommandProperty, new Binding("RefreshingCommand"));
            pullToRefresh.Behaviors.Add(refreshingBehavior);

            var listContainer = new Grid();

            drawingsListView = new SfListView
            {
                ItemSpacing = new Thickness(0),
                AllowGroupExpandCollapse = true,
                AutomationId = GetDrawingAutomationId("DrawingExplorerListView"),
                BackgroundColor = GetStaticResource<Color>("BritetecWhite"),
                SelectionBackgroundColor = Color.Transparent,
                SelectionMode = Syncfusion.ListView.XForms.SelectionMode.None,
                IsStickyGroupHeader = true,
                ItemSize = 215
            };
            drawingsListView.SetBinding(SfListView.ItemsSourceProperty, new Binding("ItemList"));
            drawingsListView.SelectionChanged += drawingsListView_SelectionChanged;
            drawingsListView.SetBinding(VisualElement.IsVisibleProperty, new Binding("LoadingState.IsContentVisible"));
            drawingsListView.GroupCollapsed += drawingsListView_GroupCollapsed;
            drawingsListView.GroupExpanded += drawingsListView_GroupExpanded;

            drawingsListView.Triggers.Add(new DataTrigger(typeof(SfListView))
            {
                Binding = new Binding("IsGridView"),
                Value = "True",
                Setters = { new Setter { Property = SfListView.ItemSizeProperty, Value = 215d } }
            });
            drawingsListView.Triggers.Add(new DataTrigger(typeof(SfListView))
            {
                Binding = new Binding("IsGridView"),
                Value = "False",
                Setters = { new Setter { Property = SfListView.ItemSizeProperty, Value = 100d } }
            });
            drawingsListView.Triggers.Add(new DataTrigger(typeof(SfListView))
            {
                Binding = new Binding("IsGridView"),
                Value = "True",
                Setters = { new Setter { Property = SfListView.ItemTemplateProperty, Value = resources["DrawingTileItemTemplate"] } }
            });
            drawingsListView.Triggers.Add(new DataTrigger(typeof(SfListView))
            {
                Binding = new Binding("IsGridView"),
                Value = "False",
                Setters = { new Setter { Property = SfListView.ItemTemplateProperty, Value = resources["DrawingListItemTemplate"] } }
            });

            ListGridLayout = new GridLayout();
            ListGridLayout.SetBinding(GridLayout.SpanCountProperty, new Binding("ListSpan"));
            drawingsListView.LayoutManager = ListGridLayout;

            var sheetNumberSort = new Syncfusion.DataSource.SortDescriptor
            {
                PropertyName = "Drawing.SheetNumber",
                Direction = Syncfusion.DataSource.ListSortDirection.Ascending,
                Comparer = drawingSheetNumberComparer
            };
            var drawingsDataSource = new Syncfusion.DataSource.DataSource();
            drawingsDataSource.SortDescriptors.Add(sheetNumberSort);
            drawingsListView.SetValue(SfListView.DataSourceProperty, drawingsDataSource);

            drawingsListView.GroupHeaderTemplate = CreateGroupHeaderTemplate();

            listContainer.Children.Add(drawingsListView);
            pullToRefresh.PullableContent = listContainer;
            mainGrid.Children.Add(pullToRefresh);

            // Loading skeleton
            var skeletonListView = new SkeletonListView
            {
                AutomationId = GetDrawingAutomationId("ActivityIndicator")
            };
            Grid.SetRow(skeletonListView, 3);
            skeletonListView.SetBinding(VisualElement.IsVisibleProperty, new Binding("LoadingState.IsSkeletonVisible"));
            skeletonListView.SetValue(SkeletonListView.SkeletonCountProperty, 12);
            skeletonListView.SetValue(ItemsView<Cell>.ItemTemplateProperty, CreateSkeletonTemplate());
            mainGrid.Children.Add(skeletonListView);

            // Quick navigation footer
            var quickNavigationFooter = new QuickNavigationFooter
            {
                VerticalOptions = LayoutOptions.End
            };
            Grid.SetRow(quickNavigationFooter, 5);
            quickNavigationFooter.SetBinding(BindingContextProperty, new Binding("QuickNavFooterViewModel"));
            mainGrid.Children.Add(quickNavigationFooter);

            rootLayout.Children.Add(mainGrid);
            Content = rootLayout;
        }

        private static T GetStaticResource<T>(string key)
        {
            // A missing key or a resource of another type throws rather than yielding a default.
            return (T)Application.Current.Resources[key];
        }

        private static string GetDrawingAutomationId(string key)
        {
            // Calls the markup extension directly with a null service provider, outside of XAML.
            return (string)((IMarkupExtension)new DrawingAutomationIdsExtension { Text = key }).ProvideValue(null);
        }

        private static string GetDrawingLocalization(string key)
        {
            return (string)((IMarkupExtension)new DrawingLocalizationExtension { Text = key }).ProvideValue(null);
        }

        private static string GetFieldLocalization(string key)
        {
            return (string)((IMarkupExtension)new FieldLocalizationExtension { Text = key }).ProvideValue(null);
        }
    }
}
