/*
 * Builds the history list in code: local styles and converters, then a divider, a tappable History
 * header and a stack whose items come from ActivityLogs, with visibility and underline following
 * bound properties.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Field.Mobile.Common.Converters;
using Field.Strings.XamlMarkupExtensions;

namespace Field.Mobile.Common.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HighlightHistoryList : ContentView
    {
        public HighlightHistoryList()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            var resources = new ResourceDictionary();
            var rootLayout = new StackLayout();

            var secondaryTextStyle = new Style(typeof(Label));
            secondaryTextStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 14d });
            secondaryTextStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = FindResource(resources, "BritetecAsphaltDark") });
            secondaryTextStyle.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = FindResource(resources, "FiraSansLight") });
            resources.Add("SecondaryTextStyle", secondaryTextStyle);

            var secondaryLabelStyle = new Style(typeof(Label));
            secondaryLabelStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 14d });
            secondaryLabelStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = FindResource(resources, "BritetecGravelLight") });
            secondaryLabelStyle.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = FindResource(resources, "FiraSansRegular") });
            secondaryLabelStyle.Setters.Add(new Setter { Property = VisualElement.WidthRequestProperty, Value = 110d });
            resources.Add("SecondaryLabelStyle", secondaryLabelStyle);

            var mainHeaderStyle = new Style(typeof(Label));
            mainHeaderStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 16d });
            mainHeaderStyle.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = FindResource(resources, "FiraSansRegular") });
            mainHeaderStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = FindResource(resources, "BritetecAsphaltDark") });
            mainHeaderStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.FillAndExpand });
            mainHeaderStyle.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(0, 5, 0, 5) });
            resources.Add("MainHeaderStyle", mainHeaderStyle);

            var mainTextStyle = new Style(typeof(Label));
            mainTextStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 16d });
            mainTextStyle.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = FindResource(resources, "FiraSansLight") });
            mainTextStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = FindResource(resources, "BritetecAsphaltDark") });
            resources.Add("MainTextStyle", mainTextStyle);

            var horizontalDividerStyle = new Style(typeof(BoxView));
            horizontalDividerStyle.Setters.Add(new Setter { Property = VisualElement.HeightRequestProperty, Value = 1d });
            horizontalDividerStyle.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = FindResource(resources, "BritetecSteelDark") });
            horizontalDividerStyle.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(-15, 5, -15, 5) });
            resources.Add("HorizontalDividerStyle", horizontalDividerStyle);

            var pageTabBoxStyle = new Style(typeof(BoxView));
            pageTabBoxStyle.Setters.Add(new Setter { Property = VisualElement.HeightRequestProperty, Value = 4d });
            pageTabBoxStyle.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(0, 8, 0, 0) });
            pageTabBoxStyle.Setters.Add(new Setter { Property = BoxView.ColorProperty, Value = FindResource(resources, "BritetecBlue") });
            resources.Add("PageTabBoxStyle", pageTabBoxStyle);

            var pageUnselectedTabBoxStyle = new Style(typeof(BoxView));
            pageUnselectedTabBoxStyle.Setters.Add(new Setter { Property = VisualElement.HeightRequestProperty, Value = 1d });
            pageUnselectedTabBoxStyle.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(0, 8, 0, 0) });
            pageUnselectedTabBoxStyle.Setters.Add(new Setter { Property = BoxView.ColorProperty, Value = FindResource(resources, "BritetecSteelDark") });
            resources.Add("PageUnselectedTabBoxStyle", pageUnselectedTabBoxStyle);

            var pageTabLabelStyle = new Style(typeof(Label));
            pageTabLabelStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.CenterAndExpand });
            pageTabLabelStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.CenterAndExpand });
            pageTabLabelStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 20d });
            pageTabLabelStyle.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = FindResource(resources, "FiraSansRegular") });
            resources.Add("PageTabLabelStyle", pageTabLabelStyle);

            var secondaryDetailsRowStyle = new Style(typeof(StackLayout));
            secondaryDetailsRowStyle.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(0, 2, 0, 2) });
            resources.Add("SecondaryDetailsRowStyle", secondaryDetailsRowStyle);

            resources.Add("PriorityToText", new PriorityToTextConverter());
            resources.Add("NullToPlaceholderConverter", new NullEmptyToPlaceholderStringConverter { Placeholder = "-" });
            resources.Add("LowerCaseDateTimeConverter", new TeamDateTimeConverter { ToUpper = false, Placeholder = "-" });
            resources.Add("PriorityToColor", new PriorityToColorConverter());
            resources.Add("BooleanNegatedConverter", new BooleanNegatedConverter());
            resources.Add("NullToBooleanConverter", new NullToBooleanConverter());

            rootLayout.VerticalOptions = LayoutOptions.FillAndExpand;
            rootLayout.Resources = resources;

            var divider = new BoxView();
            divider.Style = (Style)FindResource(resources, "HorizontalDividerStyle");
            divider.SetBinding(VisualElement.IsVisibleProperty, new Binding("AreActivityLogsVisible"));
            divider.VerticalOptions = LayoutOptions.End;
            rootLayout.Children.Add(divider);

            var historyHeader = new StackLayout();
            historyHeader.Margin = new Thickness(-15, -11, -15, -6);
            historyHeader.Padding = new Thickness(0, 15, 0, 0);
            historyHeader.SetBinding(VisualElement.IsVisibleProperty, new Binding("AreActivityLogsVisible"));
            historyHeader.BackgroundColor = (Color)FindResource(resources, "BritetecAluminum");
            historyHeader.HorizontalOptions = LayoutOptions.FillAndExpand;

            var historyLabel = new UnderlineLabel();
            historyLabel.Style = (Style)FindResource(resources, "SecondaryTextStyle");
            historyLabel.BackgroundColor = (Color)FindResource(resources, "BritetecAluminum");
            historyLabel.SetBinding(UnderlineLabel.IsUnderlinedProperty, new Binding("IsHistoryTapped"));
            historyLabel.LineBreakMode = LineBreakMode.TailTruncation;
            historyLabel.TextColor = (Color)FindResource(resources, "BritetecBlue");
            historyLabel.Margin = new Thickness(0, 0, 15, 0);
            historyLabel.HorizontalOptions = LayoutOptions.End;
            historyLabel.Text = (string)((IMarkupExtension)new FieldLocalizationExtension { Text = "History" }).ProvideValue(null);

            var historyTap = new TapGestureRecognizer();
            historyTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("OnHistoryTappedCommand"));
            historyLabel.GestureRecognizers.Add(historyTap);

            historyHeader.Children.Add(historyLabel);
            rootLayout.Children.Add(historyHeader);

            var historyStack = new StackLayout();
            historyStack.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("ActivityLogs"));
            historyStack.AutomationId = (string)((IMarkupExtension)new FieldAutomationIdsExtension { Text = "Highlight_HistoryStackView" }).ProvideValue(null);
            historyStack.BackgroundColor = (Color)FindResource(resources, "BritetecAluminum");
            historyStack.VerticalOptions = LayoutOptions.FillAndExpand;
            historyStack.Margin = new Thickness(-15, 0, -15, 0);
            historyStack.Padding = new Thickness(0, -5, 0, 5);

            var itemTemplateLoader = new ActivityLogItemTemplate();
            var itemTemplate = new DataTemplate(itemTemplateLoader.LoadDataTemplate);
            itemTemplateLoader.parentValues = new object[] { itemTemplate, historyStack, rootLayout, this };
            itemTemplateLoader.root = this;
            BindableLayout.SetItemTemplate(historyStack, itemTemplate);
            rootLayout.Children.Add(historyStack);

            Content = rootLayout;
        }

        /// <summary>
        /// Checks the local dictionary first, then application resources, else returns null; colour
        /// and font keys are never added locally, so they come from the application.
        /// </summary>
        private static object FindResource(ResourceDictionary resources, string key)
        {
            if (resources.TryGetValue(key, out var value))
                return value;
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            return null;
        }
    }
}
