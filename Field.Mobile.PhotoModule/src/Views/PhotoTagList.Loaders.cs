/*
 * Builds the tag list's cells in code. One loader makes the per-letter group header and the other
 * makes the tag row. Styling is read from the application resources, and the rows react to each
 * tag's IsSelected through bindings and triggers rather than through code.
 */
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Style;
using Field.Mobile.Common.Views;
using Field.Mobile.Common.Views.Controls;
using Xamarin.Forms;

namespace Field.Mobile.PhotoModule.Views
{
	/// <summary>
	/// The named controls and the two template loaders that the page built in
	/// PhotoTagList.Layout.xaml.cs uses: a group header per first letter and a row per tag, the row
	/// showing a check while its tag is selected.
	/// </summary>
	public partial class PhotoTagList : TelemetryMenuContainerPage
	{
		private TeamNavigationBar NavigationBar;
		private BorderedSearchBar TagSearch;
		private ListView TagList;

		/// <summary>
		/// Looks the key up in the application-wide resource dictionary. Callers cast the result to
		/// the type they expect, so a key holding a different type fails at the cast.
		/// </summary>
		private static object Resource(string key) => Application.Current.Resources[key];

		private class GroupHeaderTemplateLoader
		{
			public object[] parentValues;
			public PhotoTagList root;

			/// <summary>
			/// Each call builds a new view tree, so every header cell gets its own controls.
			/// </summary>
			public object LoadDataTemplate()
			{
				var header = new StackLayout
				{
					BackgroundColor = (Color)Resource("BritetecAluminumDark"),
					HeightRequest = Device.RuntimePlatform == Device.iOS ? 20 : 28,
					Padding = new Thickness(10, 0, 10, 0),
					VerticalOptions = LayoutOptions.Fill
				};
				var key = new Label
				{
					FontSize = 16,
					TextColor = (Color)Resource("BritetecAsphaltDark"),
					FontFamily = (string)Resource("FiraSansBold"),
					VerticalOptions = LayoutOptions.CenterAndExpand,
					VerticalTextAlignment = TextAlignment.Center,
					FontAttributes = FontAttributes.Bold
				};
				// Shows the group's Key from the grouped list's binding context.
				key.SetBinding(Label.TextProperty, "Key");
				header.Children.Add(key);
				return new ViewCell { View = header };
			}
		}

		private class TagTemplateLoader
		{
			public object[] parentValues;
			public PhotoTagList root;

			/// <summary>
			/// Each call returns a new ViewCell, so rows never share controls.
			/// </summary>
			public object LoadDataTemplate()
			{
				var row = new StackLayout
				{
					Orientation = StackOrientation.Horizontal,
					HorizontalOptions = LayoutOptions.FillAndExpand,
					VerticalOptions = LayoutOptions.CenterAndExpand,
					BackgroundColor = (Color)Resource("BritetecWhite"),
					HeightRequest = 35,
					Padding = new Thickness(10, 5, 20, 5)
				};
				var name = new Label
				{
					LineBreakMode = LineBreakMode.TailTruncation,
					FontSize = 16,
					HorizontalOptions = LayoutOptions.Start,
					VerticalOptions = LayoutOptions.Center,
					TextColor = (Color)Resource("BritetecGravelDark"),
					FontFamily = (string)Resource("FiraSansRegular")
				};
				name.SetBinding(Label.TextProperty, "Name");
				// While the bound item's IsSelected is true, the name turns the accent blue. When
				// it turns false, the trigger's setter is undone and the normal colour returns.
				var selected = new DataTrigger(typeof(Label)) { Binding = new Binding("IsSelected"), Value = true };
				selected.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Resource("BritetecBlue") });
				name.Triggers.Add(selected);
				row.Children.Add(name);
				var check = new TintedSvgImage
				{
					HorizontalOptions = LayoutOptions.EndAndExpand,
					HeightRequest = 15,
					MinimumHeightRequest = 15,
					MinimumWidthRequest = 15,
					WidthRequest = 15
				};
				check.SetValue(TintedSvgImage.SourceProperty, SVGResourcePaths.Check);
				check.SetValue(TintedSvgImage.TintColorProperty, Resource("BritetecBlue"));
				// The check shows only for selected tags, so the name colour and the check always
				// change together.
				check.SetBinding(VisualElement.IsVisibleProperty, "IsSelected");
				row.Children.Add(check);
				return new ViewCell { View = row };
			}
		}
	}
}
