/*
 * Builds the work list page in code: a navigation bar, a totals row, a list area that shows a
 * spinner, an empty placeholder or the list depending on loading state, a copy-previous-day button
 * and a sending banner. Prism's locator sets the view model that all bindings resolve against.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Prism.Mvvm;

using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Style;
using Field.Mobile.Common.Views.Controls;
using Field.Mobile.DailyLogModule.Views.Controls;
using Field.Strings.XamlMarkupExtensions;
using DralaRix.Common.Behaviors;

namespace Field.Mobile.DailyLogModule.Views
{
    [XamlFilePath("Views\\WorkList.xaml")]
    public partial class WorkList : ContentPage
    {
        private TeamNavigationBar NavigationBar;
        private ListView DailyLogWorkList;

        /// <summary>
        /// Resolves localized text by calling the markup extension's ProvideValue directly, without
        /// a service provider.
        /// </summary>
        private static string DailyLogText(string key)
        {
            return (string)(new DailyLogLocalizationExtension { Text = key }).ProvideValue(null);
        }

        private static string DailyLogAutomationId(string key)
        {
            return (string)(new DailyLogAutomationIdExtension { Text = key }).ProvideValue(null);
        }

        private static string FieldAutomationId(string key)
        {
            return (string)(new FieldAutomationIdsExtension { Text = key }).ProvideValue(null);
        }

        /// <summary>
        /// The list's header binds to "." so the header template receives the whole view model.
        /// </summary>
        private void InitializeComponent()
        {
            SetValue(ViewModelLocator.AutowireViewModelProperty, true);
            Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.SetUseSafeArea(this, true);

            StackLayout rootLayout = new StackLayout();
            rootLayout.Spacing = 0;
            rootLayout.HorizontalOptions = LayoutOptions.FillAndExpand;
            rootLayout.VerticalOptions = LayoutOptions.FillAndExpand;
            rootLayout.BackgroundColor = (Color)Application.Current.Resources["BritetecWhite"];

            NavigationBar = new TeamNavigationBar();
            NavigationBar.StyleId = "NavigationBar";
            NavigationBar.SetValue(TeamNavigationBar.LeftButtonStyleProperty, TeamNavigationBar.LeftButtonType.Back);
            NavigationBar.SetBinding(TeamNavigationBar.BackCommandProperty, "BackCommand");
            NavigationBar.SetBinding(TeamNavigationBar.IsSyncingProperty, "IsFetchingData");
            NavigationBar.ModalTitle = DailyLogText("Work");
            NavigationBar.SetValue(TeamNavigationBar.IsRightButtonVisibleProperty, true);
            NavigationBar.SetValue(TeamNavigationBar.RightButtonImageSourceProperty, SVGResourcePaths.Add);
            NavigationBar.SetBinding(TeamNavigationBar.RightButtonCommandProperty, "ActionCommand");
            NavigationBar.SetBinding(TeamNavigationBar.IsImpersonatingProperty, "IsImpersonating");
            NavigationBar.SetBinding(TeamNavigationBar.UserNameProperty, "UserName");
            rootLayout.Children.Add(NavigationBar);

            BoxView navBorderBar = new BoxView();
            navBorderBar.SetBinding(BoxView.IsVisibleProperty, "NavigationBorderBarVisibility");
            navBorderBar.Color = (Color)Application.Current.Resources["BritetecAluminumDark"];
            navBorderBar.HorizontalOptions = LayoutOptions.FillAndExpand;
            navBorderBar.HeightRequest = 1;
            rootLayout.Children.Add(navBorderBar);

            Grid contentGrid = new Grid();
            contentGrid.RowSpacing = 0;
            contentGrid.VerticalOptions = LayoutOptions.FillAndExpand;
            contentGrid.HorizontalOptions = LayoutOptions.FillAndExpand;
            contentGrid.RowDefinitions.Add(new RowDefinition() { Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("Auto") });
            contentGrid.RowDefinitions.Add(new RowDefinition() { Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("*") });
            contentGrid.RowDefinitions.Add(new RowDefinition() { Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("Auto") });
            contentGrid.RowDefinitions.Add(new RowDefinition() { Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("Auto") });
            contentGrid.RowDefinitions.Add(new RowDefinition() { Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("Auto") });
            contentGrid.RowDefinitions.Add(new RowDefinition() { Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("Auto") });

            StackLayout totalsSection = new StackLayout();
            totalsSection.Orientation = StackOrientation.Vertical;
            Grid.SetRow(totalsSection, 0);
            totalsSection.VerticalOptions = LayoutOptions.Start;
            totalsSection.HorizontalOptions = LayoutOptions.FillAndExpand;
            totalsSection.Spacing = 0;
            totalsSection.SetBinding(IsVisibleProperty, "LoadingState.IsSkeletonVisible",
                converter: (IValueConverter)Application.Current.Resources["BooleanNegatedConverter"]);

            StackLayout totalsRow = new StackLayout();
            totalsRow.Orientation = StackOrientation.Horizontal;
            totalsRow.HorizontalOptions = LayoutOptions.End;
            totalsRow.HeightRequest = 50;
            totalsRow.Spacing = 0;
            totalsRow.Margin = new Thickness(0, 5, 15, 5);

            Label totalQuantityLabel = new Label();
            totalQuantityLabel.SetBinding(Label.TextProperty, "TotalQuantity");
            totalQuantityLabel.AutomationId = DailyLogAutomationId("WorkList_TotalQuantity");
            totalQuantityLabel.TextColor = (Color)Application.Current.Resources["BritetecBlack"];
            totalQuantityLabel.VerticalOptions = LayoutOptions.Center;
            totalQuantityLabel.HorizontalOptions = LayoutOptions.End;
            totalQuantityLabel.FontSize = 34;
            totalQuantityLabel.FontFamily = (string)Application.Current.Resources["FiraSansLight"];
            totalsRow.Children.Add(totalQuantityLabel);

            TintedSvgImage totalHoursImage = new TintedSvgImage();
            totalHoursImage.HorizontalOptions = LayoutOptions.End;
            totalHoursImage.VerticalOptions = LayoutOptions.Center;
            totalHoursImage.SetValue(TintedSvgImage.SourceProperty, SVGResourcePaths.UserHardHat);
            totalHoursImage.Margin = new Thickness(7, 0, 0, 0);
            totalHoursImage.HeightRequest = 24;
            totalHoursImage.WidthRequest = 24;
            totalHoursImage.TintColor = (Color)Application.Current.Resources["BritetecSteelDark"];
            totalsRow.Children.Add(totalHoursImage);

            Label totalHoursLabel = new Label();
            totalHoursLabel.SetBinding(Label.TextProperty, "TotalHours");
            totalHoursLabel.AutomationId = DailyLogAutomationId("WorkList_TotalHours");
            totalHoursLabel.TextColor = (Color)Application.Current.Resources["BritetecBlack"];
            totalHoursLabel.VerticalOptions = LayoutOptions.Center;
            totalHoursLabel.HorizontalOptions = LayoutOptions.End;
            totalHoursLabel.Margin = new Thickness(15, 0, 0, 0);
            totalHoursLabel.FontSize = 34;
            totalHoursLabel.FontFamily = (string)Application.Current.Resources["FiraSansLight"];
            totalsRow.Children.Add(totalHoursLabel);

            Label totalHoursTextLabel = new Label();
            totalHoursTextLabel.Text = DailyLogText("TotalHours_AllCaps");
            totalHoursTextLabel.AutomationId = DailyLogAutomationId("WorkList_TotalHoursLabel");
            totalHoursTextLabel.TextColor = (Color)Application.Current.Resources["BritetecSteelDark"];
            totalHoursTextLabel.VerticalOptions = LayoutOptions.End;
            totalHoursTextLabel.HorizontalOptions = LayoutOptions.End;
            totalHoursTextLabel.FontSize = 22;
            totalHoursTextLabel.FontFamily = (string)Application.Current.Resources["FiraSansRegular"];
            totalHoursTextLabel.Margin = Device.RuntimePlatform == Device.Android
                ? new Thickness(7, 0, 0, 5)
                : Device.RuntimePlatform == Device.iOS || Device.RuntimePlatform == Device.UWP
                    ? new Thickness(7, 0, 0, 8)
                    : default(Thickness);
            totalsRow.Children.Add(totalHoursTextLabel);

            totalsSection.Children.Add(totalsRow);

            BoxView topSectionBackground = new BoxView();
            topSectionBackground.HorizontalOptions = LayoutOptions.FillAndExpand;
            topSectionBackground.HeightRequest = 5;
            topSectionBackground.BackgroundColor = (Color)Application.Current.Resources["BritetecAluminum"];
            totalsSection.Children.Add(topSectionBackground);

            contentGrid.Children.Add(totalsSection);

            Grid listGrid = new Grid();
            listGrid.RowSpacing = 0;
            Grid.SetRow(listGrid, 1);
            listGrid.HorizontalOptions = LayoutOptions.FillAndExpand;
            listGrid.VerticalOptions = LayoutOptions.FillAndExpand;
            listGrid.RowDefinitions.Add(new RowDefinition() { Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("*") });
            listGrid.RowDefinitions.Add(new RowDefinition() { Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("Auto") });
            listGrid.RowDefinitions.Add(new RowDefinition() { Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("Auto") });

            ActivityIndicator activityIndicator = new ActivityIndicator();
            activityIndicator.SetBinding(ActivityIndicator.IsRunningProperty, "LoadingState.IsSkeletonVisible");
            Grid.SetRow(activityIndicator, 0);
            activityIndicator.SetBinding(ActivityIndicator.IsVisibleProperty, "LoadingState.IsSkeletonVisible");
            activityIndicator.VerticalOptions = LayoutOptions.Center;
            activityIndicator.HorizontalOptions = LayoutOptions.Center;
            activityIndicator.Color = (Color)Application.Current.Resources["BritetecBlue"];
            activityIndicator.WidthRequest = Device.RuntimePlatform == Device.UWP
                ? 500
                : Device.RuntimePlatform == Device.Android || Device.RuntimePlatform == Device.iOS
                    ? 100
                    : default(double);
            listGrid.Children.Add(activityIndicator);

            EmptyListPlaceholder emptyListPlaceHolder = new EmptyListPlaceholder();
            Grid.SetRow(emptyListPlaceHolder, 0);
            emptyListPlaceHolder.SetBinding(IsVisibleProperty, "LoadingState.IsNoContentVisible");
            emptyListPlaceHolder.SetValue(EmptyListPlaceholder.ImageNameProperty, (ImageSource)SVGResourcePaths.Time);
            emptyListPlaceHolder.SetValue(EmptyListPlaceholder.ImageHeightProperty, 48d);
            emptyListPlaceHolder.SetValue(EmptyListPlaceholder.ImageWidthProperty, 48d);
            emptyListPlaceHolder.Title = DailyLogText("DailyLogWorkList_EmptyState");
            emptyListPlaceHolder.Text = DailyLogText("DailyLogWorkList_EmptyState_Description");
            listGrid.Children.Add(emptyListPlaceHolder);

            DailyLogWorkList = new ListView();
            DailyLogWorkList.StyleId = "DailyLogWorkList";
            DailyLogWorkList.AutomationId = DailyLogAutomationId("WorkList_EquipmentList");
            Grid.SetRow(DailyLogWorkList, 0);
            DailyLogWorkList.VerticalOptions = LayoutOptions.FillAndExpand;
            DailyLogWorkList.HorizontalOptions = LayoutOptions.FillAndExpand;
            DailyLogWorkList.IsPullToRefreshEnabled = true;
            DailyLogWorkList.SetBinding(ListView.RefreshCommandProperty, "RefreshWorkLogsCommand");
            DailyLogWorkList.SetBinding(ListView.IsRefreshingProperty, "IsRequestedRefresh");
            DailyLogWorkList.SetBinding(IsVisibleProperty, "LoadingState.IsContentVisible");
            DailyLogWorkList.SeparatorVisibility = SeparatorVisibility.None;
            DailyLogWorkList.SetBinding(ListView.ItemsSourceProperty, "ItemList");
            DailyLogWorkList.SetBinding(ListView.HeaderProperty, ".");
            DailyLogWorkList.HasUnevenRows = true;

            EventToCommandBehavior itemSelectedBehavior = new EventToCommandBehavior();
            itemSelectedBehavior.SetValue(EventToCommandBehavior.EventNameProperty, "ItemSelected");
            itemSelectedBehavior.SetBinding(EventToCommandBehavior.CommandProperty, "OpenDetailsCommand");
            itemSelectedBehavior.Converter = (IValueConverter)Application.Current.Resources["EventArgsToSelectedItemConverter"];
            DailyLogWorkList.Behaviors.Add(itemSelectedBehavior);

            DailyLogWorkList.HeaderTemplate = new DataTemplate(() =>
            {
                Grid headerGrid = new Grid();

                LastSyncedBanner lastSyncedBanner = new LastSyncedBanner();

                int lastSyncedBannerRow = 1;

                headerGrid.RowSpacing = 0;
                headerGrid.VerticalOptions = LayoutOptions.FillAndExpand;
                headerGrid.HorizontalOptions = LayoutOptions.FillAndExpand;
                headerGrid.RowDefinitions.Add(new RowDefinition() { Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("*") });
                headerGrid.RowDefinitions.Add(new RowDefinition() { Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("Auto") });
                headerGrid.RowDefinitions.Add(new RowDefinition() { Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("Auto") });

                Grid.SetRow(lastSyncedBanner, lastSyncedBannerRow);
                lastSyncedBanner.HorizontalOptions = LayoutOptions.FillAndExpand;

                headerGrid.Children.Add(lastSyncedBanner);

                return headerGrid;
            });
            DailyLogWorkList.ItemTemplate = new DataTemplate(() =>
            {
                Grid cellGrid = new Grid();

                cellGrid.RowDefinitions.Add(new RowDefinition() { Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("Auto") });
                View workCellView = new WorkCell().View;

                cellGrid.Children.Add(workCellView);

                return new ViewCell { View = cellGrid };
            });
            listGrid.Children.Add(DailyLogWorkList);

            contentGrid.Children.Add(listGrid);

            BoxView actionButtonsDivider = new BoxView();
            actionButtonsDivider.HeightRequest = 1;
            Grid.SetRow(actionButtonsDivider, 2);
            actionButtonsDivider.BackgroundColor = (Color)Application.Current.Resources["BritetecSteel"];
            actionButtonsDivider.HorizontalOptions = LayoutOptions.FillAndExpand;
            actionButtonsDivider.VerticalOptions = LayoutOptions.Start;
            contentGrid.Children.Add(actionButtonsDivider);

            Grid actionButtonGrid = new Grid();
            actionButtonGrid.VerticalOptions = LayoutOptions.End;
            Grid.SetRow(actionButtonGrid, 3);
            actionButtonGrid.HorizontalOptions = LayoutOptions.FillAndExpand;
            actionButtonGrid.Padding = new Thickness(10, 5, 10, 5);
            actionButtonGrid.BackgroundColor = (Color)Application.Current.Resources["BritetecAluminum"];

            ActionButton copyPreviousButton = new ActionButton();
            copyPreviousButton.AutomationId = DailyLogAutomationId("CreateEditWorkLog_RollOverPreviousButton");
            copyPreviousButton.ActionTintColor = (Color)Application.Current.Resources["BritetecGravel"];
            copyPreviousButton.HorizontalOptions = LayoutOptions.Center;
            copyPreviousButton.SetValue(ActionButton.ActionImgSrcProperty, SVGResourcePaths.Refresh);
            copyPreviousButton.SetValue(ActionButton.ActionImgHeightRequestProperty, 20d);
            copyPreviousButton.ActionText = DailyLogText("CopyPreviousDay_AllCaps");
            copyPreviousButton.ActionTextColor = (Color)Application.Current.Resources["BritetecGravel"];
            copyPreviousButton.SetValue(ActionButton.ActionTextFontSizeProperty, 12d);
            copyPreviousButton.SetBinding(ActionButton.IsActionEnabledProperty, "CanCopyPrevious");
            copyPreviousButton.SetBinding(ActionButton.TapCommandProperty, "RollOverPreviousCommand");
            actionButtonGrid.Children.Add(copyPreviousButton);

            contentGrid.Children.Add(actionButtonGrid);

            SendingBanner sendingBannerView = new SendingBanner();
            sendingBannerView.IsVisible = false;
            Grid.SetRow(sendingBannerView, 5);
            sendingBannerView.AutomationId = FieldAutomationId("SendingBanner");
            sendingBannerView.SetBinding(SendingBanner.IsSendingProperty, "IsSendingData");
            contentGrid.Children.Add(sendingBannerView);

            rootLayout.Children.Add(contentGrid);

            Content = rootLayout;
        }
    }
}
