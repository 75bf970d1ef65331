/*
 * Builds, in code, the list cell for one entry of a page that lists items being synced. The top
 * section shows an entity's type, title, action and a pending or errored status, with its bindings
 * resolved against the entry's SyncingEntity. The indented section below shows a work item's
 * header, subject and project, with its bindings resolved against the entry's WorkItemCell, and it
 * is hidden when that value is null. Fonts, colors and the state-icon converter come from
 * FindResource, which checks the page's own resources before the application's.
 */
using Field.Mobile.Common.Converters;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Style;
using Field.Mobile.Common.Views.Controls;
using Field.Strings.XamlMarkupExtensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views
{
	public partial class CurrentlySyncingList : ContentPage
	{
		/// <summary>
		/// Resolves a resource key from the page's dictionary first and falls back to the
		/// application dictionary. A missing key in both makes the application indexer throw, and a
		/// stored value of another type makes the cast throw.
		/// </summary>
		private T FindResource<T> (string key)
		{
			// Resources can be null when the page defines no dictionary, so the null check stops
			// the TryGetValue call from failing.
			if (Resources != null && Resources.TryGetValue (key, out var value))
				return (T)value;
			return (T)Application.Current.Resources[key];
		}

		/// <summary>
		/// Returns a new cell with no BindingContext of its own, so every binding path below
		/// resolves against whatever object the cell is given, or against a context one of the
		/// sub-layouts sets.
		/// </summary>
		private ViewCell CreateSyncingItemCell ()
		{
			var entityTypeLabel = new Label
			{
				FontFamily = FindResource<string> ("FiraSansRegular"),
				TextColor = FindResource<Color> ("BritetecAsphaltDark"),
				FontSize = 14
			};
			// EntityType, Title and Action are read from SyncingEntity and not from the cell's
			// item, because entityLayout sets its own BindingContext and its children inherit it.
			entityTypeLabel.SetBinding (Label.TextProperty, "EntityType");

			var titleLabel = new Label
			{
				FontFamily = FindResource<string> ("FiraSansRegular"),
				TextColor = FindResource<Color> ("BritetecAsphaltDark"),
				FontSize = 18
			};
			titleLabel.SetBinding (Label.TextProperty, "Title");

			var actionLabel = new Label
			{
				FontFamily = FindResource<string> ("FiraSansLight"),
				TextColor = FindResource<Color> ("BritetecAsphaltDark"),
				FontSize = 14
			};
			actionLabel.SetBinding (Label.TextProperty, "Action");

			var actionSeparatorLabel = new Label
			{
				Text = "•",
				FontFamily = FindResource<string> ("FiraSansLight"),
				TextColor = FindResource<Color> ("BritetecAsphaltDark"),
				FontSize = 14,
				Margin = new Thickness (6, 0)
			};
			// Only the dot next to the action depends on TypeIsVisible; the action text stays
			// visible either way.
			actionSeparatorLabel.SetBinding (VisualElement.IsVisibleProperty, "TypeIsVisible");

			var refreshImage = new Image
			{
				Source = "refresh.png",
				WidthRequest = 10,
				HeightRequest = 10
			};
			// The refresh icon and "Pending..." get IsErrored through BooleanNegatedConverter,
			// while the clear icon and "Errored" bind to it directly, so the status row shows one
			// pair or the other.
			refreshImage.SetBinding (VisualElement.IsVisibleProperty, new Binding ("IsErrored", converter: new BooleanNegatedConverter ()));

			var pendingLabel = new Label
			{
				Text = "Pending...",
				FontFamily = FindResource<string> ("FiraSansLight"),
				FontSize = 14,
				TextColor = FindResource<Color> ("BritetecAsphaltDark")
			};
			pendingLabel.SetBinding (VisualElement.IsVisibleProperty, new Binding ("IsErrored", converter: new BooleanNegatedConverter ()));

			var clearImage = new Image
			{
				Source = "clear.png",
				WidthRequest = 20,
				HeightRequest = 20
			};
			clearImage.SetBinding (VisualElement.IsVisibleProperty, "IsErrored");

			var erroredLabel = new Label
			{
				Text = "Errored",
				FontFamily = FindResource<string> ("FiraSansLight"),
				FontSize = 14,
				TextColor = FindResource<Color> ("BritetecRed500")
			};
			erroredLabel.SetBinding (VisualElement.IsVisibleProperty, "IsErrored");

			// Children are added in display order, left to right: action, dot, then the pending
			// pair and the errored pair.
			var statusLayout = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				Spacing = 6
			};
			statusLayout.Children.Add (actionLabel);
			statusLayout.Children.Add (actionSeparatorLabel);
			statusLayout.Children.Add (refreshImage);
			statusLayout.Children.Add (pendingLabel);
			statusLayout.Children.Add (clearImage);
			statusLayout.Children.Add (erroredLabel);

			var entityLayout = new StackLayout
			{
				Spacing = 5,
				Orientation = StackOrientation.Vertical
			};
			// Rebinding this layout's context to SyncingEntity is what the plain paths on the
			// labels above depend on.
			entityLayout.SetBinding (BindableObject.BindingContextProperty, "SyncingEntity");
			entityLayout.Children.Add (entityTypeLabel);
			entityLayout.Children.Add (titleLabel);
			entityLayout.Children.Add (statusLayout);

			var moduleNameLabel = new Label
			{
				FontSize = 14,
				FontFamily = FindResource<string> ("FiraSansRegular"),
				TextColor = FindResource<Color> ("BritetecAsphaltDark")
			};
			// A shrink of 0 keeps the module name at full width. When the header runs out of room,
			// only typeLabel, with a shrink of 1, gives up space and tail-truncates, and the
			// FlexWrap setting can push later items onto a new line.
			FlexLayout.SetShrink (moduleNameLabel, 0f);
			moduleNameLabel.SetBinding (Label.TextProperty, "WorkItem.CustomModuleName");

			var moduleSeparatorLabel = new Label
			{
				Text = "•",
				FontFamily = FindResource<string> ("FiraSansRegular"),
				TextColor = FindResource<Color> ("BritetecAsphaltDark"),
				FontSize = 14,
				Margin = new Thickness (6, 0)
			};
			FlexLayout.SetShrink (moduleSeparatorLabel, 0f);

			var typeLabel = new Label
			{
				LineBreakMode = LineBreakMode.TailTruncation,
				TextColor = FindResource<Color> ("BritetecAsphaltDark"),
				FontSize = 14
			};
			FlexLayout.SetShrink (typeLabel, 1f);
			typeLabel.SetBinding (Label.TextProperty, "Type");
			typeLabel.SetBinding (VisualElement.IsVisibleProperty, "TypeIsVisible");

			var typeSeparatorLabel = new Label
			{
				Text = "•",
				FontFamily = FindResource<string> ("FiraSansRegular"),
				TextColor = FindResource<Color> ("BritetecAsphaltDark"),
				FontSize = 14,
				Margin = new Thickness (6, 0)
			};
			FlexLayout.SetShrink (typeSeparatorLabel, 0f);
			typeSeparatorLabel.SetBinding (VisualElement.IsVisibleProperty, "TypeIsVisible");

			var numberOrDateLabel = new Label
			{
				LineBreakMode = LineBreakMode.NoWrap,
				TextColor = FindResource<Color> ("BritetecAsphaltDark"),
				FontSize = 14
			};
			FlexLayout.SetShrink (numberOrDateLabel, 0f);
			numberOrDateLabel.SetBinding (Label.TextProperty, "NumberOrDate");

			var stateIconImage = new Image
			{
				HeightRequest = 20,
				Margin = new Thickness (6, 0, 0, 0)
			};
			FlexLayout.SetShrink (stateIconImage, 0f);
			// The converter receives the whole WorkItem object rather than one property, and comes
			// from the resource lookup rather than being created here.
			stateIconImage.SetBinding (Image.SourceProperty, new Binding ("WorkItem", converter: FindResource<IValueConverter> ("WorkItemToStateIconSourceConverter")));

			// A default Thickness is zero on every side, so platforms other than Android, iOS and
			// UWP get no margin. Android gets a 1-unit bottom margin and iOS and UWP get 3, which
			// raises the label against its End alignment on the flex line.
			var stateMargin = default (Thickness);
			if (Device.RuntimePlatform == Device.Android)
				stateMargin = new Thickness (6, 0, 0, 1);
			else if (Device.RuntimePlatform == Device.iOS || Device.RuntimePlatform == Device.UWP)
				stateMargin = new Thickness (6, 0, 0, 3);

			var stateLabel = new Label
			{
				FontFamily = FindResource<string> ("FiraSansRegular"),
				TextColor = FindResource<Color> ("BritetecGravelDark"),
				FontSize = 12,
				Margin = stateMargin
			};
			FlexLayout.SetShrink (stateLabel, 0f);
			FlexLayout.SetAlignSelf (stateLabel, FlexAlignSelf.End);
			stateLabel.SetBinding (Label.TextProperty, "State");
			// Whether the state label is shown follows the State string through
			// StringNullOrEmptyToBooleanConverter, while its text binds to the same State
			// property.
			stateLabel.SetBinding (VisualElement.IsVisibleProperty, new Binding ("State", converter: new StringNullOrEmptyToBooleanConverter ()));

			var workItemHeaderLayout = new FlexLayout
			{
				AlignItems = FlexAlignItems.Center,
				Wrap = FlexWrap.Wrap,
				Margin = new Thickness (0, 4, 0, 4)
			};
			workItemHeaderLayout.Children.Add (moduleNameLabel);
			workItemHeaderLayout.Children.Add (moduleSeparatorLabel);
			workItemHeaderLayout.Children.Add (typeLabel);
			workItemHeaderLayout.Children.Add (typeSeparatorLabel);
			workItemHeaderLayout.Children.Add (numberOrDateLabel);
			workItemHeaderLayout.Children.Add (stateIconImage);
			workItemHeaderLayout.Children.Add (stateLabel);

			// ProvideValue on both markup extensions is called directly with a null service
			// provider, and the result is cast to string.
			var subjectLabel = new Label
			{
				AutomationId = (string)((IMarkupExtension)new RfiAutomationIdExtension { Text = "RfiCell_SubjectLabel" }).ProvideValue (null),
				FontFamily = FindResource<string> ("FiraSansRegular"),
				TextColor = FindResource<Color> ("BritetecAsphaltDark"),
				FontSize = 18
			};
			subjectLabel.SetBinding (Label.TextProperty, "SubjectOrTitle");

			var projectIcon = new TintedSvgImage
			{
				TintColor = FindResource<Color> ("BritetecGray"),
				WidthRequest = 18,
				HeightRequest = 18,
				HorizontalOptions = LayoutOptions.Start,
				VerticalOptions = LayoutOptions.Center
			};
			// The hammer icon is a fixed source set once; only its tint comes from resources.
			projectIcon.SetValue (TintedSvgImage.SourceProperty, SVGResourcePaths.Hammer);

			var projectLabel = new Label
			{
				FontSize = 14,
				HorizontalOptions = LayoutOptions.Start,
				VerticalOptions = LayoutOptions.Center,
				TextColor = FindResource<Color> ("BritetecGravelDark")
			};
			projectLabel.SetBinding (Label.TextProperty, "WorkItem.ProjectDescription");

			var pendingSyncLabel = new Label
			{
				Text = (string)((IMarkupExtension)new RfiLocalizationExtension { Text = "Pending_Sync" }).ProvideValue (null),
				FontFamily = FindResource<string> ("FiraSansLight"),
				TextColor = FindResource<Color> ("BritetecGravelLight"),
				FontSize = 12,
				HorizontalOptions = LayoutOptions.EndAndExpand
			};
			pendingSyncLabel.SetBinding (VisualElement.IsVisibleProperty, "IsPendingSync");

			var projectLayout = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				Margin = new Thickness (0, 8, 0, 1)
			};
			projectLayout.Children.Add (projectIcon);
			projectLayout.Children.Add (projectLabel);
			projectLayout.Children.Add (pendingSyncLabel);

			// The 32-unit left margin indents the work-item block under the entity block.
			var workItemLayout = new StackLayout
			{
				Margin = new Thickness (32, 0, 0, 0),
				Orientation = StackOrientation.Vertical
			};
			// The context becomes WorkItemCell, so paths such as WorkItem.CustomModuleName and
			// SubjectOrTitle resolve from there. The "." binding passes that same object to
			// NullToBooleanConverter to decide whether the whole section is visible.
			workItemLayout.SetBinding (BindableObject.BindingContextProperty, "WorkItemCell");
			workItemLayout.SetBinding (VisualElement.IsVisibleProperty, new Binding (".", converter: new NullToBooleanConverter ()));
			workItemLayout.Children.Add (workItemHeaderLayout);
			workItemLayout.Children.Add (subjectLabel);
			workItemLayout.Children.Add (projectLayout);

			// The zero bottom margin lets the separator, added last, sit at the cell's lower edge.
			var rootLayout = new StackLayout
			{
				Spacing = 0,
				Orientation = StackOrientation.Vertical,
				Margin = new Thickness (10, 10, 10, 0)
			};
			rootLayout.Children.Add (entityLayout);
			rootLayout.Children.Add (workItemLayout);
			rootLayout.Children.Add (new Seperator ());

			return new ViewCell { View = rootLayout };
		}
	}
}
