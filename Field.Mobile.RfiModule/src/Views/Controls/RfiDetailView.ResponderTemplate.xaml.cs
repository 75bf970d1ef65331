/*
 * Builds in code the row template for the additional responders list and resolves the static
 * resources it needs. Each row is a horizontal stack holding a decided-state icon and an
 * assignment label. Item fields bind to the row's item, while project and navigation values bind
 * through the list's binding context. Resources are found by walking this view's parent chain,
 * then the application's resources.
 */
using Field.Mobile.Common.Style;
using Field.Mobile.Common.Views.Controls;
using Field.Strings.XamlMarkupExtensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.RfiModule.Views.Controls;

public partial class RfiDetailView : ContentView
{
    DataTemplate CreateAdditionalResponderTemplate()
    {
        // The factory runs once for each created row, so every row gets fresh controls and repeats
        // its resource lookups.
        return new DataTemplate(() =>
        {
            var layout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 0
            };

            var decidedImage = new TintedSvgImage();
            decidedImage.SetBinding(TintedSvgImage.SourceProperty, new Binding("HasDecided")
            {
                Converter = (IValueConverter)FindStaticResource("AdditionalResponderConverter")
            });
            // Unboxing to Color needs this key to resolve, because a null lookup result would
            // throw here.
            decidedImage.TintColor = (Color)FindStaticResource("BritetecBlue");
            decidedImage.HeightRequest = 10d;
            decidedImage.WidthRequest = 10d;
            decidedImage.Margin = new Thickness(-16d, 2d, 0d, 0d);
            decidedImage.VerticalOptions = LayoutOptions.Start;
            layout.Children.Add(decidedImage);

            var responderLabel = new AssignmentLabel();
            responderLabel.AutomationId = (string)((IMarkupExtension)new RfiAutomationIdExtension { Text = "RfiDetail_ToUserNameLabel" }).ProvideValue(null);
            // The source is the list itself because each row's binding context is its item, so
            // page-level values come from the list's binding context.
            responderLabel.SetBinding(AssignmentLabel.BindingProjectIdentifierProperty, new Binding("BindingContext.ProjectIdentifier", source: AdditionalResponderList));
            // The "." path passes the whole item as the tappable assignment.
            responderLabel.SetBinding(AssignmentLabel.TappableAssignmentProperty, new Binding("."));
            responderLabel.SetBinding(AssignmentLabel.OrgIsVisibleProperty, new Binding(".")
            {
                Converter = (IValueConverter)FindStaticResource("AssignmentTypeToBooleanConverter")
            });
            responderLabel.SetBinding(AssignmentLabel.TeamNavigationServiceProperty, new Binding("BindingContext.TeamNavigationService", source: AdditionalResponderList));
            responderLabel.SetBinding(AssignmentLabel.OrgNameLabelProperty, new Binding("OrgName"));
            responderLabel.SetBinding(AssignmentLabel.AssignmentNameLabelProperty, new Binding("Name"));
            responderLabel.Margin = new Thickness(3d, 0d, 0d, -3d);
            layout.Children.Add(responderLabel);

            return layout;
        });
    }

    object FindStaticResource(string key)
    {
        Element element = this;
        while (element != null)
        {
            // The first dictionary holding the key wins, so nearer elements override their
            // ancestors and the application.
            if (element is VisualElement visual && visual.Resources != null && visual.Resources.TryGetValue(key, out var value))
                return value;
            element = element.Parent;
        }

        var appResources = Application.Current?.Resources;
        // Returns null when no dictionary, including the application's, contains the key.
        return appResources != null && appResources.TryGetValue(key, out var appValue) ? appValue : null;
    }
}
