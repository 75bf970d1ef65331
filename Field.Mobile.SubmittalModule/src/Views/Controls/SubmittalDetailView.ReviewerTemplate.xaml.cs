/*
 * Builds in code the row template for each additional reviewer: a grid holding a small tinted icon
 * and an assignment label, with their bindings resolved against the row item. Converters and
 * colours are looked up by key, first in this view and its ancestors and then in the application
 * resources. A missing key throws while the template is being built.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Field.Mobile.Common.Style;
using Field.Mobile.Common.Views.Controls;
using Field.Strings.XamlMarkupExtensions;
using Field.DTOs;
using Field.Mobile.Common.Helpers;

namespace Field.Mobile.SubmittalModule.Views.Controls
{
	public partial class SubmittalDetailView
    {
        object LoadReviewerDataTemplate()
        {
            var grid = new Grid();

            var svgImage = new TintedSvgImage();

            // The icon source comes from the item's HasDecided value, passed through a converter
            // found by key.
            svgImage.SetBinding(TintedSvgImage.SourceProperty, new Binding("HasDecided", converter: (IValueConverter)FindStaticResource("AdditionalResponderConverter")));
            svgImage.TintColor = (Color)FindStaticResource("BritetecBlue");

            svgImage.HeightRequest = 10;
            svgImage.WidthRequest = 10;
            // The negative left margin pulls the icon 15 units to the left of the grid's edge.
            svgImage.Margin = new Thickness(-15, 3, 0, 0);
            svgImage.HorizontalOptions = LayoutOptions.Start;
            svgImage.VerticalOptions = LayoutOptions.Start;
            grid.Children.Add(svgImage);

            var extension = new SubmittalAutomationIdExtension
            {
                Text = "SubmittalDetail_AdditionalReviewers"
            };

            AssignmentLabel assignment = new AssignmentLabel
            {
                AutomationId = (string)((IMarkupExtension)extension).ProvideValue(null)
            };

            // The project identifier and the navigation service are taken from the
            // AdditionalReviewerList's own binding context, not from the row item.
            assignment.SetBinding(AssignmentLabel.BindingProjectIdentifierProperty, new Binding("BindingContext.ProjectIdentifier", source: this.AdditionalReviewerList));
            // The "." path binds the whole row item rather than one of its properties.
            assignment.SetBinding(AssignmentLabel.TappableAssignmentProperty, new Binding("."));
            assignment.SetBinding(AssignmentLabel.TeamNavigationServiceProperty, new Binding("BindingContext.TeamNavigationService", source: this.AdditionalReviewerList));
            assignment.SetBinding(AssignmentLabel.OrgNameLabelProperty, new Binding("OrgName"));
            assignment.SetBinding(AssignmentLabel.OrgIsVisibleProperty, new Binding(".", converter: (IValueConverter)FindStaticResource("AssignmentTypeToBooleanConverter")));
            assignment.SetBinding(AssignmentLabel.AssignmentNameLabelProperty, new Binding("Name"));
            assignment.Margin = new Thickness(0, 0, 0, -3);

            //
            // Add the label to the UI
            grid.Children.Add(assignment);

            return grid;
        }

        /// <summary>
        /// The nearest element wins, so a key in this view's resources hides the same key in a
        /// parent or in the application.
        /// </summary>
        object FindStaticResource(string key)
        {
            for (Element element = this; element != null; element = element.Parent)
            {
                // Elements that are not a VisualElement are passed over but still walked through.
                if (element is VisualElement visual && visual.Resources != null && visual.Resources.TryGetValue(key, out var value))
                    return value;
            }

            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out var appValue))
                return appValue;

            throw new KeyNotFoundException($"StaticResource not found for key {key}");
        }
    }
}
