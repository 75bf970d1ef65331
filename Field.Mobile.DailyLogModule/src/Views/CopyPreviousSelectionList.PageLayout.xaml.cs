/*
 * Builds the page in code: a navigation bar, a header of bound texts, and a list whose selected
 * item goes to the view model's command.
 */
using Field.Mobile.Common.Converters;
using Field.Mobile.Common.Views.Controls;
using Field.Strings.XamlMarkupExtensions;
using Prism.Mvvm;
using DralaRix.Common.Behaviors;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DailyLogModule.Views
{
    public partial class CopyPreviousSelectionList : ContentPage
    {
        private TeamNavigationBar NavigationBar;
        private ListView SelectionList;

        /// <summary>
        /// Registers both fields in the page's name scope so they can be found by name.
        /// </summary>
        private void InitializeComponent()
        {
            SetValue(ViewModelLocator.AutowireViewModelProperty, true);
            SetValue(Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);

            var layout = new StackLayout { Spacing = 0 };

            NavigationBar = new TeamNavigationBar();
            NavigationBar.SetValue(TeamNavigationBar.LeftButtonStyleProperty, TeamNavigationBar.LeftButtonType.Close);
            NavigationBar.SetBinding(TeamNavigationBar.BackCommandProperty, "BackCommand");
            NavigationBar.ModalTitle = (string)(new DailyLogLocalizationExtension { Text = "CopyPreviousEntry" }).ProvideValue(null);
            NavigationBar.SetValue(TeamNavigationBar.IsRightButtonVisibleProperty, true);
            NavigationBar.SetBinding(TeamNavigationBar.RightButtonCommandProperty, "ActionCommand");
            NavigationBar.RightButtonText = (string)(new FieldLocalizationExtension { Text = "Copy_AllCaps" }).ProvideValue(null);
            NavigationBar.SetBinding(TeamNavigationBar.IsRightButtonEnabledProperty, "CanCopy");
            NavigationBar.SetBinding(TeamNavigationBar.IsImpersonatingProperty, "IsImpersonating");
            NavigationBar.SetBinding(TeamNavigationBar.UserNameProperty, "UserName");
            layout.Children.Add(NavigationBar);

            var borderBar = new BoxView
            {
                Color = (Color)Application.Current.Resources["BritetecAluminumDark"],
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 1
            };
            borderBar.SetBinding(VisualElement.IsVisibleProperty, "NavigationBorderBarVisibility");
            layout.Children.Add(borderBar);

            var header = new StackLayout
            {
                Spacing = 0,
                Orientation = StackOrientation.Vertical,
                BackgroundColor = (Color)Application.Current.Resources["BritetecAluminum"],
                Padding = new Thickness(20, 15, 20, 15)
            };

            var headerLabel = new Label
            {
                FontFamily = (string)Application.Current.Resources["FiraSansRegular"],
                AutomationId = (string)(new DailyLogAutomationIdExtension { Text = "CopyPrevious_HeaderText" }).ProvideValue(null),
                TextColor = (Color)Application.Current.Resources["BritetecAsphaltDark"],
                FontSize = 18,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center
            };
            headerLabel.SetBinding(Label.TextProperty, "HeaderText");
            header.Children.Add(headerLabel);

            var secondaryLabel = new Label
            {
                FontFamily = (string)Application.Current.Resources["FiraSansLight"],
                AutomationId = (string)(new DailyLogAutomationIdExtension { Text = "CopyPrevious_SecondaryText" }).ProvideValue(null),
                TextColor = (Color)Application.Current.Resources["BritetecAsphalt"],
                FontSize = 14,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center
            };
            secondaryLabel.SetBinding(Label.TextProperty, "SecondaryHeaderText");
            secondaryLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("SecondaryHeaderText", converter: new StringNullOrEmptyToBooleanConverter()));
            header.Children.Add(secondaryLabel);

            var explanationLabel = new Label
            {
                FontFamily = (string)Application.Current.Resources["FiraSansLight"],
                AutomationId = (string)(new DailyLogAutomationIdExtension { Text = "CopyPrevious_ExplanationText" }).ProvideValue(null),
                FontSize = 14,
                TextColor = (Color)Application.Current.Resources["BritetecAsphaltDark"],
                LineBreakMode = LineBreakMode.WordWrap,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Start,
                Margin = new Thickness(0, 10, 0, 0),
                Text = (string)(new DailyLogLocalizationExtension { Text = "CopyPrevious_ExplanationText" }).ProvideValue(null)
            };
            header.Children.Add(explanationLabel);

            layout.Children.Add(header);

            SelectionList = new ListView(ListViewCachingStrategy.RecycleElement)
            {
                AutomationId = (string)(new DailyLogAutomationIdExtension { Text = "CopyPrevious_SelectionList" }).ProvideValue(null),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                SeparatorVisibility = SeparatorVisibility.None,
                HasUnevenRows = true
            };
            SelectionList.SetBinding(ItemsView<Cell>.ItemsSourceProperty, "Items");

            var itemSelectedBehavior = new EventToCommandBehavior();
            itemSelectedBehavior.SetValue(EventToCommandBehavior.EventNameProperty, "ItemSelected");
            itemSelectedBehavior.SetBinding(EventToCommandBehavior.CommandProperty, "ItemSelectedCommand");
            itemSelectedBehavior.Converter = (IValueConverter)Application.Current.Resources["EventArgsToSelectedItemConverter"];
            SelectionList.Behaviors.Add(itemSelectedBehavior);

            SelectionList.ItemTemplate = CreateItemTemplate();
            layout.Children.Add(SelectionList);

            var nameScope = NameScope.GetNameScope(this) ?? new NameScope();
            NameScope.SetNameScope(this, nameScope);
            nameScope.RegisterName("NavigationBar", NavigationBar);
            nameScope.RegisterName("SelectionList", SelectionList);

            Content = layout;
        }
    }
}
