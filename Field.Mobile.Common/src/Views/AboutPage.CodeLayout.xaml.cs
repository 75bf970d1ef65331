/*
 * Builds the About page in code: it registers three row styles, then stacks a navigation bar, an
 * optional border line and a scrolling list of rows whose values and tap commands are bound to the
 * auto-wired view model.
 */
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Style;
using Field.Mobile.Common.Views.Controls;
using Field.Strings.XamlMarkupExtensions;
using Prism.Mvvm;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views
{
	[XamlFilePath("Views\\AboutPage.xaml")]
	public partial class AboutPage : ContentPage
	{
		private TeamNavigationBar NavigationBar;

		private void InitializeComponent()
		{
			var resources = new ResourceDictionary();
			Resources = resources;

			var leftSideHeaders = new Xamarin.Forms.Style(typeof(Label));
			leftSideHeaders.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 16d });
			leftSideHeaders.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = FindStaticResource("BritetecAsphaltDark") });
			leftSideHeaders.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = FindStaticResource("FiraSansRegular") });
			leftSideHeaders.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Start });
			leftSideHeaders.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.CenterAndExpand });
			leftSideHeaders.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(15, 0, 0, 0) });
			resources.Add("LeftSideHeaders", leftSideHeaders);

			var rightSideValues = new Xamarin.Forms.Style(typeof(Label));
			rightSideValues.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 16d });
			rightSideValues.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = FindStaticResource("BritetecGravelLight") });
			rightSideValues.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = FindStaticResource("FiraSansLight") });
			rightSideValues.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.End });
			rightSideValues.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.CenterAndExpand });
			rightSideValues.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(0, 0, 15, 0) });
			resources.Add("RightSideValues", rightSideValues);

			var rightSideCaret = new Xamarin.Forms.Style(typeof(TintedSvgImage));
			rightSideCaret.Setters.Add(new Setter { Property = TintedSvgImage.SourceProperty, Value = SVGResourcePaths.ChevronRight });
			rightSideCaret.Setters.Add(new Setter { Property = TintedSvgImage.TintColorProperty, Value = FindStaticResource("BritetecGravelLight") });
			rightSideCaret.Setters.Add(new Setter { Property = VisualElement.IsEnabledProperty, Value = false });
			rightSideCaret.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.End });
			rightSideCaret.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.CenterAndExpand });
			rightSideCaret.Setters.Add(new Setter { Property = VisualElement.HeightRequestProperty, Value = 15d });
			rightSideCaret.Setters.Add(new Setter { Property = VisualElement.WidthRequestProperty, Value = 15d });
			rightSideCaret.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(0, 0, 15, 0) });
			resources.Add("RightSideCaret", rightSideCaret);

			SetValue(ViewModelLocator.AutowireViewModelProperty, true);
			SetValue(Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);
			Title = "About Page";

			var innerGrid = new Grid
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				BackgroundColor = (Color)FindStaticResource("BritetecWhite"),
				VerticalOptions = LayoutOptions.FillAndExpand,
				RowSpacing = 0
			};
			innerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			innerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			innerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

			var navBar = new TeamNavigationBar();
			Grid.SetRow(navBar, 0);
			navBar.SetValue(TeamNavigationBar.LeftButtonStyleProperty, TeamNavigationBar.LeftButtonType.Close);
			navBar.ModalTitle = LocalizedText("About");
			navBar.SetBinding(TeamNavigationBar.CloseCommandProperty, new Binding("CloseCommand"));
			navBar.SetValue(TeamNavigationBar.IsRightButtonVisibleProperty, false);
			navBar.SetBinding(TeamNavigationBar.IsImpersonatingProperty, new Binding("IsImpersonating"));
			navBar.SetBinding(TeamNavigationBar.UserNameProperty, new Binding("UserName"));
			navBar.StyleId = "NavigationBar";
			NavigationBar = navBar;
			innerGrid.Children.Add(navBar);

			var navBorderBarBoxView = new BoxView();
			Grid.SetRow(navBorderBarBoxView, 1);
			navBorderBarBoxView.SetBinding(VisualElement.IsVisibleProperty, new Binding("NavigationBorderBarVisibility"));
			navBorderBarBoxView.Color = (Color)FindStaticResource("BritetecAluminumDark");
			navBorderBarBoxView.HorizontalOptions = LayoutOptions.FillAndExpand;
			navBorderBarBoxView.HeightRequest = 1;
			innerGrid.Children.Add(navBorderBarBoxView);

			var scrollView = new ScrollView
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				BackgroundColor = Color.Transparent,
				VerticalOptions = LayoutOptions.FillAndExpand
			};
			Grid.SetRow(scrollView, 2);

			var mainStackPanel = new StackLayout
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				Orientation = StackOrientation.Vertical,
				Margin = new Thickness(0, 10, 0, 0),
				Spacing = 0
			};

			var versionGrid = new Grid();
			var versionStyleLabel = new Label { Style = leftSideHeaders };
			versionStyleLabel.Text = LocalizedText("AboutPage_AppVersion");
			versionGrid.Children.Add(versionStyleLabel);
			var versionValueLabel = new Label { Style = rightSideValues };
			versionValueLabel.AutomationId = AutomationIdText("AboutScreen_VersionLabel");
			versionValueLabel.SetBinding(Label.TextProperty, new Binding("AppVersion"));
			var versionNumberTap = new TapGestureRecognizer();
			versionNumberTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("VersionNumberTapCommand"));
			versionValueLabel.GestureRecognizers.Add(versionNumberTap);
			versionGrid.Children.Add(versionValueLabel);
			mainStackPanel.Children.Add(versionGrid);
			mainStackPanel.Children.Add(new Seperator());

			var backendVersionGrid = new Grid { Margin = new Thickness(0, 15, 0, 0) };
			var backendVersionStyleLabel = new Label { Style = leftSideHeaders };
			backendVersionStyleLabel.Text = LocalizedText("AboutPage_BackendVersion");
			backendVersionGrid.Children.Add(backendVersionStyleLabel);
			var backendVersionValueLabel = new Label { Style = rightSideValues };
			backendVersionValueLabel.AutomationId = AutomationIdText("AboutScreen_BackendVersionLabel");
			backendVersionValueLabel.SetBinding(Label.TextProperty, new Binding("BackendVersion"));
			backendVersionGrid.Children.Add(backendVersionValueLabel);
			mainStackPanel.Children.Add(backendVersionGrid);
			mainStackPanel.Children.Add(new Seperator());

			var dataCenterGrid = new Grid { Margin = new Thickness(0, 15, 0, 0) };
			var dataCenterStyleLabel = new Label { Style = leftSideHeaders };
			dataCenterStyleLabel.Text = LocalizedText("AboutPage_DataCenter");
			dataCenterGrid.Children.Add(dataCenterStyleLabel);
			var dataCenterLabel = new Label { Style = rightSideValues };
			dataCenterLabel.AutomationId = AutomationIdText("AboutScreen_DataCenterLabel");
			dataCenterLabel.SetBinding(Label.TextProperty, new Binding("DataCenter"));
			dataCenterGrid.Children.Add(dataCenterLabel);
			mainStackPanel.Children.Add(dataCenterGrid);
			mainStackPanel.Children.Add(new Seperator());

			var licensesGrid = new Grid { Margin = new Thickness(0, 15, 0, 0), BackgroundColor = Color.Transparent };
			var licensesTap = new TapGestureRecognizer();
			licensesTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("OpenThirdPartyLicensesCommand"));
			licensesGrid.GestureRecognizers.Add(licensesTap);
			var licensesStyleLabel = new Label { Style = leftSideHeaders };
			licensesStyleLabel.AutomationId = AutomationIdText("AboutScreen_ThirdPartyLabel");
			licensesStyleLabel.Text = LocalizedText("ThirdPartyLicenses");
			licensesGrid.Children.Add(licensesStyleLabel);
			var licensesCaret = new TintedSvgImage { Style = rightSideCaret };
			licensesGrid.Children.Add(licensesCaret);
			mainStackPanel.Children.Add(licensesGrid);
			mainStackPanel.Children.Add(new Seperator());

			var privacyPolicyAndTermsOfUse = new Grid { Margin = new Thickness(0, 15, 0, 0), BackgroundColor = Color.Transparent };
			var privacyPolicyAndTermsOfUseTap = new TapGestureRecognizer();
			privacyPolicyAndTermsOfUseTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("OpenPrivacyPolicyCommand"));
			privacyPolicyAndTermsOfUse.GestureRecognizers.Add(privacyPolicyAndTermsOfUseTap);
			var privacyPolicyAndTermsOfUseLabel = new Label { Style = leftSideHeaders };
			privacyPolicyAndTermsOfUseLabel.AutomationId = AutomationIdText("AboutScreen_PrivacyPolicyLabel");
			privacyPolicyAndTermsOfUseLabel.Text = LocalizedText("PrivacyPolicyAndTermsOfUse");
			privacyPolicyAndTermsOfUse.Children.Add(privacyPolicyAndTermsOfUseLabel);
			var privacyPolicyAndTermsOfUseCaret = new TintedSvgImage { Style = rightSideCaret };
			privacyPolicyAndTermsOfUse.Children.Add(privacyPolicyAndTermsOfUseCaret);
			mainStackPanel.Children.Add(privacyPolicyAndTermsOfUse);
			mainStackPanel.Children.Add(new Seperator());

			var exportLogsGrid = new Grid { Margin = new Thickness(0, 15, 0, 0), BackgroundColor = Color.Transparent };
			var exportLogsTap = new TapGestureRecognizer();
			exportLogsTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ExportLogsCommand"));
			exportLogsGrid.GestureRecognizers.Add(exportLogsTap);
			var exportLogsStyleLabel = new Label { Style = leftSideHeaders };
			exportLogsStyleLabel.AutomationId = AutomationIdText("AboutScreen_ExportLogsLabel");
			exportLogsStyleLabel.Text = LocalizedText("ExportLogs");
			exportLogsGrid.Children.Add(exportLogsStyleLabel);
			var exportLogsCaret = new TintedSvgImage { Style = rightSideCaret };
			exportLogsGrid.Children.Add(exportLogsCaret);
			mainStackPanel.Children.Add(exportLogsGrid);
			mainStackPanel.Children.Add(new Seperator());

			var goToSyncingEntitiesGrid = new Grid { Margin = new Thickness(0, 15, 0, 0), BackgroundColor = Color.Transparent };
			var goToSyncingEntitiesTap = new TapGestureRecognizer();
			goToSyncingEntitiesTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("GoToSyncingEntitiesCommand"));
			goToSyncingEntitiesGrid.GestureRecognizers.Add(goToSyncingEntitiesTap);
			var goToSyncingEntitiesStyleLabel = new Label { Style = leftSideHeaders };
			goToSyncingEntitiesStyleLabel.AutomationId = AutomationIdText("AboutScreen_ViewSyncingItemsLabel");
			goToSyncingEntitiesStyleLabel.Text = LocalizedText("AboutPage_SyncingEntities");
			goToSyncingEntitiesGrid.Children.Add(goToSyncingEntitiesStyleLabel);
			var goToSyncingEntitiesCaret = new TintedSvgImage { Style = rightSideCaret };
			goToSyncingEntitiesGrid.Children.Add(goToSyncingEntitiesCaret);
			mainStackPanel.Children.Add(goToSyncingEntitiesGrid);
			mainStackPanel.Children.Add(new Seperator());

			var goToImpersonateUserGrid = new Grid { Margin = new Thickness(0, 15, 0, 0), BackgroundColor = Color.Transparent };
			goToImpersonateUserGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("CanImpersonate"));
			var goToImpersonateUserTap = new TapGestureRecognizer();
			goToImpersonateUserTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("GoToImpersonateUserCommand"));
			goToImpersonateUserGrid.GestureRecognizers.Add(goToImpersonateUserTap);
			var goToImpersonateUserStyleLabel = new Label { Style = leftSideHeaders };
			goToImpersonateUserStyleLabel.Text = LocalizedText("ImpersonateUser");
			goToImpersonateUserGrid.Children.Add(goToImpersonateUserStyleLabel);
			var goToImpersonateUserCaret = new TintedSvgImage { Style = rightSideCaret };
			goToImpersonateUserGrid.Children.Add(goToImpersonateUserCaret);
			mainStackPanel.Children.Add(goToImpersonateUserGrid);
			var goToImpersonateUserBottomBar = new Seperator();
			goToImpersonateUserBottomBar.SetBinding(VisualElement.IsVisibleProperty, new Binding("CanImpersonate"));
			mainStackPanel.Children.Add(goToImpersonateUserBottomBar);

			scrollView.Content = mainStackPanel;
			innerGrid.Children.Add(scrollView);
			Content = innerGrid;
		}

		private object FindStaticResource(string key)
		{
			// Page resources are checked first; otherwise the key is looked up in the
			// application-wide dictionary.
			if (Resources != null && Resources.TryGetValue(key, out var value))
				return value;
			return Application.Current.Resources[key];
		}

		private static string LocalizedText(string key)
		{
			return (string)((IMarkupExtension)new FieldLocalizationExtension { Text = key }).ProvideValue(null);
		}

		private static string AutomationIdText(string key)
		{
			return (string)((IMarkupExtension)new FieldAutomationIdsExtension { Text = key }).ProvideValue(null);
		}
	}
}
