/*
 * Builds the page's view tree in code: a navigation bar, a search header, a no-results message and
 * a grouped tag list, with most values bound by name to the binding context.
 */
using Field.Mobile.Common.Views;
using Field.Mobile.Common.Views.Controls;
using Field.Strings.XamlMarkupExtensions;
using Prism.Mvvm;
using DralaRix.Common.Behaviors;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.PhotoModule.Views
{
	public partial class PhotoTagList : TelemetryMenuContainerPage
	{
		/// <summary>
		/// The named controls are stored in their properties before the no-matches trigger is
		/// built, because that trigger's bindings use TagList and TagSearch as their sources.
		/// </summary>
		private void InitializeComponent()
		{
			object Resource(string key) => Application.Current.Resources[key];
			string Localized(IMarkupExtension extension) => (string)extension.ProvideValue(null);

			var navigationBar = new TeamNavigationBar();
			var searchBar = new BorderedSearchBar();
			var tagList = new ListView();
			var rootLayout = new StackLayout();

			var nameScope = NameScope.GetNameScope(this) ?? new NameScope();
			NameScope.SetNameScope(this, nameScope);
			nameScope.RegisterName("NavigationBar", navigationBar);
			if (navigationBar.StyleId == null) navigationBar.StyleId = "NavigationBar";
			nameScope.RegisterName("TagSearch", searchBar);
			if (searchBar.StyleId == null) searchBar.StyleId = "TagSearch";
			nameScope.RegisterName("TagList", tagList);
			if (tagList.StyleId == null) tagList.StyleId = "TagList";
			NavigationBar = navigationBar;
			TagSearch = searchBar;
			TagList = tagList;

			SetValue(ViewModelLocator.AutowireViewModelProperty, (bool?)true);
			SetValue(Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);
			BackgroundColor = (Color)Resource("BritetecWhite");

			rootLayout.BackgroundColor = (Color)Resource("BritetecWhite");
			rootLayout.Spacing = 0;

			// Navigation bar
			Grid.SetRow(navigationBar, 0);
			navigationBar.SetValue(TeamNavigationBar.LeftButtonStyleProperty, TeamNavigationBar.LeftButtonType.Close);
			navigationBar.SetBinding(TeamNavigationBar.CloseCommandProperty, "CloseCommand");
			navigationBar.SetBinding(TeamNavigationBar.NavigationMenuViewModelProperty, "NavigationMenuViewModel");
			navigationBar.SetBinding(TeamNavigationBar.ModalTitleProperty, "TagList_Title");
			navigationBar.SetBinding(TeamNavigationBar.ModalSubtitleProperty, "ProjectName");
			navigationBar.SetBinding(TeamNavigationBar.IsRightButtonVisibleProperty, "RequireSave");
			navigationBar.SetBinding(TeamNavigationBar.RightButtonTextProperty, "RightButtonCaption");
			navigationBar.SetBinding(TeamNavigationBar.RightButtonCommandProperty, "SaveTagsCommand");
			navigationBar.SetBinding(TeamNavigationBar.IsSyncingProperty, "IsFetchingData");
			navigationBar.AutomationId = Localized(new PhotoAutomationIdExtension { Text = "Photo_NavBar" });
			navigationBar.SetBinding(TeamNavigationBar.IsImpersonatingProperty, "IsImpersonating");
			navigationBar.SetBinding(TeamNavigationBar.UserNameProperty, "UserName");
			rootLayout.Children.Add(navigationBar);

			// Search header
			var headerLayout = new StackLayout
			{
				BackgroundColor = (Color)Resource("BritetecAluminumLight"),
				HeightRequest = 90
			};
			if (Device.RuntimePlatform == Device.iOS)
				headerLayout.Padding = new Thickness(15, 15, 15, 25);
			else if (Device.RuntimePlatform == Device.Android)
				headerLayout.Padding = new Thickness(15, 10, 15, 15);
			else if (Device.RuntimePlatform == Device.UWP)
				headerLayout.Padding = new Thickness(15, 15, 15, 10);

			var subtitleLayout = new StackLayout { Orientation = StackOrientation.Horizontal };

			var subtitleLabel = new Label();
			subtitleLabel.SetBinding(Label.TextProperty, "TagSubtitle");
			subtitleLabel.FontSize = 16;
			subtitleLabel.TextColor = (Color)Resource("BritetecGravel");
			subtitleLabel.FontFamily = (string)Resource("FiraSansBold");
			subtitleLayout.Children.Add(subtitleLabel);

			var createHintLabel = new Label();
			createHintLabel.Text = Localized(new PhotoLocalizationExtension { Text = "PressEnterToCreate" });
			createHintLabel.FontSize = 14;
			createHintLabel.FontFamily = (string)Resource("FiraSansRegular");
			createHintLabel.FontAttributes = FontAttributes.Italic;
			createHintLabel.VerticalOptions = LayoutOptions.End;
			createHintLabel.SetBinding(VisualElement.IsVisibleProperty, "CanTag");
			subtitleLayout.Children.Add(createHintLabel);

			headerLayout.Children.Add(subtitleLayout);

			searchBar.SetBinding(SearchBar.TextProperty, "SearchText", BindingMode.TwoWay);
			searchBar.FontSize = 16;
			searchBar.SetBinding(SearchBar.SearchCommandProperty, "CreateTagCommand");
			searchBar.Placeholder = Localized(new PhotoLocalizationExtension { Text = "TypeTagNamePlaceholder" });
			searchBar.BackgroundColor = (Color)Resource("BritetecWhite");
			searchBar.TextChanged += TagSearch_TextChanged;
			var searchBehavior = new EventToCommandBehavior();
			searchBehavior.SetValue(EventToCommandBehavior.EventNameProperty, "TextChanged");
			searchBehavior.SetBinding(EventToCommandBehavior.CommandProperty, "SearchCommand");
			searchBar.Behaviors.Add(searchBehavior);
			headerLayout.Children.Add(searchBar);

			var errorLabel = new Label();
			errorLabel.Style = (Style)Resource("CreateEditErrorLabelStyle");
			errorLabel.SetBinding(Label.TextProperty, "ErrorText");
			errorLabel.SetBinding(VisualElement.IsVisibleProperty, "IsErrorVisible");
			headerLayout.Children.Add(errorLabel);

			rootLayout.Children.Add(headerLayout);

			// No results message
			var noResultsLayout = new FlexLayout
			{
				AlignItems = FlexAlignItems.Center,
				Direction = FlexDirection.Column,
				JustifyContent = FlexJustify.Center
			};
			FlexLayout.SetGrow(noResultsLayout, 1f);
			noResultsLayout.AutomationId = Localized(new PhotoAutomationIdExtension { Text = "NoResults_TagSearch" });
			noResultsLayout.Padding = new Thickness(10);
			var hideWhenResults = new DataTrigger(typeof(FlexLayout))
			{
				Binding = new Binding("HasResults"),
				Value = "True"
			};
			hideWhenResults.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = false });
			noResultsLayout.Triggers.Add(hideWhenResults);

			var noTagsLabel = new Label();
			noTagsLabel.Text = Localized(new PhotoLocalizationExtension { Text = "NoTagsAvailable" });
			noTagsLabel.FontFamily = (string)Resource("FiraSansRegular");
			noTagsLabel.TextColor = (Color)Resource("BritetecAsphaltDark");
			noTagsLabel.FontSize = 16;

			var noMatchesTrigger = new MultiTrigger(typeof(Label));
			noMatchesTrigger.Conditions.Add(new BindingCondition
			{
				Binding = new Binding("ItemsSource.Count", converter: (IValueConverter)Resource("ListCountToBooleanConverter"), source: TagList),
				Value = "False"
			});
			noMatchesTrigger.Conditions.Add(new BindingCondition
			{
				Binding = new Binding("Text", converter: (IValueConverter)Resource("StringNullOrEmptyToBooleanConverter"), source: TagSearch),
				Value = "True"
			});
			noMatchesTrigger.Setters.Add(new Setter
			{
				Property = Label.TextProperty,
				Value = ((IMarkupExtension)new FieldLocalizationExtension { Text = "NoMatchesFound" }).ProvideValue(null)
			});
			noTagsLabel.Triggers.Add(noMatchesTrigger);

			noResultsLayout.Children.Add(noTagsLabel);
			rootLayout.Children.Add(noResultsLayout);

			// Tag list
			tagList.SetBinding(ListView.ItemsSourceProperty, "GroupedTags");
			tagList.BackgroundColor = (Color)Resource("BritetecWhite");
			tagList.SeparatorColor = (Color)Resource("BritetecGrayDark");
			tagList.HasUnevenRows = true;
			tagList.SetBinding(ListView.SelectedItemProperty, "SelectedTag", BindingMode.TwoWay);
			tagList.IsGroupingEnabled = true;
			tagList.GroupDisplayBinding = new Binding("Key");
			var hideWhenNoResults = new DataTrigger(typeof(ListView))
			{
				Binding = new Binding("HasResults"),
				Value = "False"
			};
			hideWhenNoResults.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = false });
			tagList.Triggers.Add(hideWhenNoResults);

			var groupHeaderLoader = new GroupHeaderTemplateLoader();
			var groupHeaderTemplate = new DataTemplate(groupHeaderLoader.LoadDataTemplate);
			groupHeaderLoader.parentValues = new object[] { groupHeaderTemplate, tagList, rootLayout, this };
			groupHeaderLoader.root = this;
			tagList.GroupHeaderTemplate = groupHeaderTemplate;

			var tagLoader = new TagTemplateLoader();
			var tagTemplate = new DataTemplate(tagLoader.LoadDataTemplate);
			tagLoader.parentValues = new object[] { tagTemplate, tagList, rootLayout, this };
			tagLoader.root = this;
			tagList.ItemTemplate = tagTemplate;

			var tagSelectedBehavior = new EventToCommandBehavior();
			tagSelectedBehavior.SetValue(EventToCommandBehavior.EventNameProperty, "ItemSelected");
			tagSelectedBehavior.SetBinding(EventToCommandBehavior.CommandProperty, "TagSelectedCommand");
			tagSelectedBehavior.Converter = (IValueConverter)Resource("EventArgsToSelectedItemConverter");
			tagList.Behaviors.Add(tagSelectedBehavior);
			rootLayout.Children.Add(tagList);

			Content = rootLayout;
		}
	}
}
