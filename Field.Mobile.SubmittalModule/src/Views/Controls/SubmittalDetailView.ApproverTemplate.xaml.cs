/*
 * Builds, in code, the row for one additional approver: a small tinted icon driven by the item's
 * HasDecided value, stacked in one grid cell with an assignment label. Bindings without a source
 * resolve against the list item, while the project identifier and navigation service come from the
 * AdditionalApproverList's binding context. Converters and the tint color come from FindResource,
 * so they must be defined before the template is built.
 */
using Field.Mobile.Common.Style;
using Field.Mobile.Common.Views.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FieldStrings = Field.Strings;

namespace Field.Mobile.SubmittalModule.Views.Controls
{
    public partial class SubmittalDetailView : ContentView
    {
        private object LoadDataTemplate()
        {
            Grid grid;
            grid = new Grid();

            var decisionImage = new TintedSvgImage();
            decisionImage.SetBinding(TintedSvgImage.SourceProperty, new Binding(
                "HasDecided",
                converter: (IValueConverter)FindResource("AdditionalResponderConverter")));
            // If the tint resource is missing, FindResource returns null, and unboxing null to
            // Color throws.
            decisionImage.TintColor = (Color)FindResource("BritetecBlue");
            decisionImage.HeightRequest = 10.0;
            decisionImage.WidthRequest = 10.0;
            // The negative left margin moves the icon 15 units left of the cell's edge, outside
            // the label's area.
            decisionImage.Margin = new Thickness(-15.0, 3.0, 0.0, 0.0);
            decisionImage.HorizontalOptions = LayoutOptions.Start;
            decisionImage.VerticalOptions = LayoutOptions.Start;
            grid.Children.Add(decisionImage);

            var approverLabel = new AssignmentLabel();
            // The automation id is resolved once, with a null service provider, when the template
            // is built.
            approverLabel.AutomationId = (string)((IMarkupExtension)new FieldStrings.XamlMarkupExtensions.SubmittalAutomationIdExtension
            {
                Text = "SubmittalDetail_AdditionalApprovers"
            }).ProvideValue(null);
            approverLabel.SetBinding(AssignmentLabel.BindingProjectIdentifierProperty, new Binding(
                "BindingContext.ProjectIdentifier",
                source: AdditionalApproverList));
            // Path "." binds the whole approver item rather than one of its properties, and the
            // converter below receives that same item.
            approverLabel.SetBinding(AssignmentLabel.TappableAssignmentProperty, new Binding("."));
            approverLabel.SetBinding(AssignmentLabel.TeamNavigationServiceProperty, new Binding(
                "BindingContext.TeamNavigationService",
                source: AdditionalApproverList));
            approverLabel.SetBinding(AssignmentLabel.OrgNameLabelProperty, new Binding("OrgName"));
            approverLabel.SetBinding(AssignmentLabel.OrgIsVisibleProperty, new Binding(
                ".",
                converter: (IValueConverter)FindResource("AssignmentTypeToBooleanConverter")));
            approverLabel.SetBinding(AssignmentLabel.AssignmentNameLabelProperty, new Binding("Name"));
            approverLabel.Margin = new Thickness(0.0, 0.0, 0.0, -3.0);
            grid.Children.Add(approverLabel);

            return grid;
        }

        /// <summary>
        /// Searches from AdditionalApproverList up through its parents, then this view's resources,
        /// then the application's, and the first match wins. A key defined on an ancestor therefore
        /// shadows the same key in the application, and null comes back when no level has it.
        /// </summary>
        private object FindResource(string key)
        {
            object value;
            for (Element element = AdditionalApproverList; element != null; element = element.Parent)
            {
                if (element is VisualElement visualElement
                    && visualElement.Resources != null
                    && visualElement.Resources.TryGetValue(key, out value))
                {
                    return value;
                }
            }

            if (Resources != null && Resources.TryGetValue(key, out value))
            {
                return value;
            }

            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
            {
                return value;
            }

            return null;
        }
    }
}
