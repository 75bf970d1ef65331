/*
 * Builds in code the row template for the page's selection list. Each row shows a header line
 * (quantity, a small image, total hours with a localized caption, and a check mark), then the item
 * description and a thin separator. Bindings resolve against each row's binding context and read
 * Item.Quantity, Item.TotalHours, Item.Description, ImageName and IsSelected. The two static
 * helpers turn keys into automation ids and application resources, so Application.Current and the
 * named resource keys must exist by the time a row is created.
 */
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Style;
using Field.Mobile.Common.Views.Controls;
using Field.Strings.XamlMarkupExtensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DailyLogModule.Views
{
    public partial class CopyPreviousSelectionList : ContentPage
    {
        /// <summary>
        /// The lambda passed to DataTemplate runs each time the list needs a row, so every cell
        /// gets its own controls and bindings rather than sharing one view tree.
        /// </summary>
        private static DataTemplate CreateItemTemplate()
        {
            return new DataTemplate(() =>
            {
                var quantityLabel = new Label
                {
                    AutomationId = AutomationId("CopyPrevious_ItemQuantity"),
                    TextColor = Resource<Color>("BritetecBlack"),
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Start,
                    FontSize = 18d,
                    LineBreakMode = LineBreakMode.NoWrap,
                    FontFamily = Resource<string>("FiraSansRegular")
                };
                // Binding paths are relative to the row's BindingContext, so that context must
                // expose an Item property carrying Quantity, TotalHours and Description.
                quantityLabel.SetBinding(Label.TextProperty, new Binding("Item.Quantity"));

                var itemImage = new Image
                {
                    HorizontalOptions = LayoutOptions.Start,
                    AutomationId = AutomationId("CopyPrevious_ItemImage"),
                    VerticalOptions = LayoutOptions.Center,
                    Margin = new Thickness(5d, 0d, 0d, 0d),
                    HeightRequest = 12d,
                    WidthRequest = 12d
                };
                itemImage.SetBinding(Image.SourceProperty, new Binding("ImageName"));

                var hoursLabel = new Label
                {
                    AutomationId = AutomationId("CopyPrevious_ItemHours"),
                    TextColor = Resource<Color>("BritetecBlack"),
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Start,
                    Margin = new Thickness(10d, 0d, 0d, 0d),
                    FontSize = 18d,
                    LineBreakMode = LineBreakMode.NoWrap,
                    FontFamily = Resource<string>("FiraSansRegular")
                };
                hoursLabel.SetBinding(Label.TextProperty, new Binding("Item.TotalHours"));

                // The caption is a plain string resolved once when the row is built, not a
                // binding, so it keeps whatever text the localization extension gave at that
                // moment.
                var hoursTextLabel = new Label
                {
                    Text = (string)(new DailyLogLocalizationExtension { Text = "DailyLog_WorkHours" }).ProvideValue(null),
                    AutomationId = AutomationId("CopyPrevious_ItemHoursText"),
                    TextColor = Resource<Color>("BritetecSteelDark"),
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    Margin = new Thickness(5d, 0d, 0d, 0d),
                    FontSize = 14d,
                    LineBreakMode = LineBreakMode.NoWrap,
                    FontFamily = Resource<string>("FiraSansRegular")
                };

                var selectedImage = new TintedSvgImage
                {
                    AutomationId = AutomationId("CopyPrevious_SelectedImage"),
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.Center,
                    HeightRequest = 16d,
                    WidthRequest = 16d
                };
                // Only visibility is bound. Source and tint are fixed, so the check mark simply
                // appears or disappears as IsSelected changes.
                selectedImage.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsSelected"));
                selectedImage.SetValue(TintedSvgImage.SourceProperty, SVGResourcePaths.Check);
                selectedImage.TintColor = Resource<Color>("BritetecBlue");

                // With Spacing 0, the gaps come only from the children's left margins: 5 before
                // the image, 10 before the hours and 5 before the caption.
                var headerLayout = new StackLayout
                {
                    Spacing = 0d,
                    Orientation = StackOrientation.Horizontal
                };
                headerLayout.Children.Add(quantityLabel);
                headerLayout.Children.Add(itemImage);
                headerLayout.Children.Add(hoursLabel);
                headerLayout.Children.Add(hoursTextLabel);
                headerLayout.Children.Add(selectedImage);

                var descriptionLabel = new Label
                {
                    AutomationId = AutomationId("CopyPrevious_ItemDescription"),
                    TextColor = Resource<Color>("BritetecBlack"),
                    FontSize = 14d,
                    FontFamily = Resource<string>("FiraSansRegular"),
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Start,
                    LineBreakMode = LineBreakMode.WordWrap
                };
                descriptionLabel.SetBinding(Label.TextProperty, new Binding("Item.Description"));

                // The right margin of -15 cancels the root layout's 15 right padding, so the line
                // reaches the cell's right edge while its left end stays inset by 15.
                var separator = new BoxView
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    HeightRequest = 1d,
                    BackgroundColor = Resource<Color>("BritetecAluminum"),
                    Margin = new Thickness(0d, 5d, -15d, 0d)
                };

                // Bottom padding is 0 because the separator, placed 10 below the description by
                // Spacing plus its own top margin of 5, closes off the row.
                var rootLayout = new StackLayout
                {
                    Padding = new Thickness(15d, 10d, 15d, 0d),
                    Spacing = 10d,
                    Orientation = StackOrientation.Vertical,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                rootLayout.Children.Add(headerLayout);
                rootLayout.Children.Add(descriptionLabel);
                rootLayout.Children.Add(separator);

                return new SelectionStyleViewCell { View = rootLayout };
            });
        }

        /// <summary>
        /// Calls the markup extension's ProvideValue directly, outside XAML, and casts the result
        /// to string to get the automation id for a key.
        /// </summary>
        private static string AutomationId(string key)
        {
            return (string)(new DailyLogAutomationIdExtension { Text = key }).ProvideValue(null);
        }

        /// <summary>
        /// Only the application-level dictionary is searched, not page resources. A missing key
        /// throws KeyNotFoundException, and a value of another type fails the cast.
        /// </summary>
        private static T Resource<T>(string key)
        {
            return (T)Application.Current.Resources[key];
        }
    }
}
