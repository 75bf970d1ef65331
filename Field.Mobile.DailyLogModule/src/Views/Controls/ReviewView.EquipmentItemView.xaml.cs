/*
 * Builds, in code, the view for one equipment entry on the review screen. A header row shows the
 * bound equipment name on the left and, pushed right, the quantity, the Buldozer SVG icon, the
 * hours and a localized hours caption. Below it come the bound description and an attachment list.
 * Bindings name paths only, so values come from whatever binding context the returned view gets.
 * Styles and the converter are looked up by key through FindResource.
 */
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Style;
using Field.Strings.XamlMarkupExtensions;
using Xamarin.Forms;

namespace Field.Mobile.DailyLogModule.Views.Controls
{
    public partial class ReviewView : ContentView
    {
        private View CreateEquipmentItemView()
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

            var titleLabel = new Label();
            titleLabel.SetBinding(Label.TextProperty, new Binding("Item.EquipmentName"));
            titleLabel.Style = (Style)FindResource("CellTitle");
            header.Children.Add(titleLabel);

            // EndAndExpand takes the header's leftover width and pins this group to its right
            // edge, so long names push against it rather than move it.
            var details = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Margin = new Thickness(0, 15, 20, 0),
                Spacing = 0
            };

            var quantityLabel = new Label();
            quantityLabel.SetBinding(Label.TextProperty, new Binding("Item.Quantity"));
            quantityLabel.Style = (Style)FindResource("CellQuantity");
            details.Children.Add(quantityLabel);

            var equipmentImage = new TintedSvgImage();
            equipmentImage.SetValue(TintedSvgImage.SourceProperty, SVGResourcePaths.Buldozer);
            equipmentImage.Style = (Style)FindResource("CellImage");
            details.Children.Add(equipmentImage);

            var hoursLabel = new Label();
            hoursLabel.SetBinding(Label.TextProperty, new Binding("Item.Hours"));
            hoursLabel.Style = (Style)FindResource("CellHours");
            details.Children.Add(hoursLabel);

            var hoursTextLabel = new Label();
            // The caption is resolved once while the view is built and assigned as plain text, not
            // bound, so it does not update afterwards.
            var workHoursText = new DailyLogLocalizationExtension { Text = "DailyLog_WorkHours" };
            hoursTextLabel.Text = (string)workHoursText.ProvideValue(null);
            hoursTextLabel.Style = (Style)FindResource("CellHoursText");
            details.Children.Add(hoursTextLabel);

            header.Children.Add(details);
            root.Children.Add(header);

            var descriptionLabel = new Label();
            descriptionLabel.SetBinding(Label.TextProperty, new Binding("Item.Description"));
            descriptionLabel.Style = (Style)FindResource("CellDescription");
            root.Children.Add(descriptionLabel);

            var attachmentList = new AttachmentList();
            var countConverter = (IValueConverter)FindResource("ListCountToBooleanConverter");
            // Paths here are "Attachments", not "Item.…", so the binding context must expose
            // Attachments beside Item; the list is hidden whenever the converter turns the
            // collection into false.
            attachmentList.SetBinding(VisualElement.IsVisibleProperty, new Binding("Attachments", converter: countConverter));
            attachmentList.SetBinding(AttachmentList.AttachmentsProperty, new Binding("Attachments"));
            attachmentList.SetValue(Xamarin.Forms.Layout.PaddingProperty, new Thickness(0, 5, 0, 5));
            root.Children.Add(attachmentList);

            return root;
        }

        private object FindResource(string key)
        {
            // Resources on this view win over application-level ones with the same key.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            // Yields null when there is no current application; the dictionary indexer throws if
            // the key is absent there.
            return Application.Current?.Resources[key];
        }
    }
}
