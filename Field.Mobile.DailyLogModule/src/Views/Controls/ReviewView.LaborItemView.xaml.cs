/*
 * Builds, in code, the template for one labor entry: a header row with the bound organization or
 * contact name and a right-aligned group holding the quantity, a hard-hat icon, the hours and a
 * localized hours caption, followed by a bound description and an attachment list. Styles and the
 * converter come from LookupResource. All bindings are relative paths, so they resolve against
 * whatever BindingContext the caller gives the returned view.
 */
using System.Collections.Generic;
using Field.Mobile.Common.Helpers;
using Field.Strings.XamlMarkupExtensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DailyLogModule.Views.Controls
{
	public partial class ReviewView : global::Xamarin.Forms.ContentView
	{
		private View CreateLaborItemView()
		{
			var root = new StackLayout
			{
				Orientation = StackOrientation.Vertical,
				Margin = new Thickness(15, 0, 0, 0)
			};

			var header = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				Spacing = 0
			};

			var titleLabel = new Label
			{
				Style = LookupResource<Xamarin.Forms.Style>("CellTitle")
			};
			titleLabel.SetBinding(Label.TextProperty, "Item.OrgOrContactName");
			header.Children.Add(titleLabel);

			// EndAndExpand takes the header row's spare width and pushes this group to its right
			// end, away from the title.
			var details = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				HorizontalOptions = LayoutOptions.EndAndExpand,
				Margin = new Thickness(0, 15, 20, 0),
				Spacing = 0
			};

			var quantityLabel = new Label
			{
				Style = LookupResource<Xamarin.Forms.Style>("CellQuantity")
			};
			quantityLabel.SetBinding(Label.TextProperty, "Item.Quantity");
			details.Children.Add(quantityLabel);

			var workerImage = new Field.Mobile.Common.Style.TintedSvgImage
			{
				Style = LookupResource<Xamarin.Forms.Style>("CellImage")
			};
			workerImage.SetValue(Field.Mobile.Common.Style.TintedSvgImage.SourceProperty, SVGResourcePaths.UserHardHat);
			details.Children.Add(workerImage);

			var hoursLabel = new Label
			{
				Style = LookupResource<Xamarin.Forms.Style>("CellHours")
			};
			hoursLabel.SetBinding(Label.TextProperty, "Item.Hours");
			details.Children.Add(hoursLabel);

			var hoursTextLabel = new Label
			{
				Text = (new DailyLogLocalizationExtension { Text = "DailyLog_WorkHours" }).ProvideValue(null) as string,
				Style = LookupResource<Xamarin.Forms.Style>("CellHoursText")
			};
			details.Children.Add(hoursTextLabel);

			header.Children.Add(details);
			root.Children.Add(header);

			var descriptionLabel = new Label
			{
				Style = LookupResource<Xamarin.Forms.Style>("CellDescription")
			};
			descriptionLabel.SetBinding(Label.TextProperty, "Item.Description");
			root.Children.Add(descriptionLabel);

			var attachmentList = new AttachmentList
			{
				Padding = new Thickness(0, 5, 0, 5)
			};
			// Visibility and contents both read Attachments; visibility goes through the resource
			// converter.
			attachmentList.SetBinding(VisualElement.IsVisibleProperty, new Binding("Attachments", converter: LookupResource<IValueConverter>("ListCountToBooleanConverter")));
			attachmentList.SetBinding(AttachmentList.AttachmentsProperty, "Attachments");
			root.Children.Add(attachmentList);

			return root;
		}

		private T LookupResource<T>(string key) where T : class
		{
			object value;
			// The view's own resources are checked before the application's, so a local key
			// shadows an application one. If the key exists but holds another type, "as" yields
			// null instead of throwing.
			if (Resources != null && Resources.TryGetValue(key, out value))
				return value as T;
			if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
				return value as T;
			// Reached only when neither dictionary has the key.
			throw new KeyNotFoundException($"StaticResource not found for key {key}");
		}
	}
}
