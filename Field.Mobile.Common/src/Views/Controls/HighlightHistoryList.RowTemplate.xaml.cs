/*
 * Builds, in code, the visual tree for one row of the highlight history: a vertical root holding a
 * horizontal header of three labels, with a date label beneath it. Every style, colour, font and
 * converter is fetched through FindResource, which searches parentValues and then the
 * application's resources, and throws if the key is missing, so each key must exist somewhere in
 * that chain. Automation ids come from GetAutomationId, which runs a key through the automation-id
 * markup extension. Bindings name only a property path, so they resolve against each row's binding
 * context.
 */
using System.Collections.Generic;
using Field.Strings.XamlMarkupExtensions;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Common.Views.Controls
{
    public partial class HighlightHistoryList : ContentView
    {
        private sealed partial class ActivityLogItemTemplate
        {
            internal object LoadDataTemplate()
            {
                // The 5-unit top and bottom margin spaces consecutive rows apart.
                var root = new StackLayout
                {
                    Margin = new Thickness(0, 5, 0, 5)
                };

                // The 15-unit left indent matches the date label's left margin, so the header and
                // the date line up.
                var header = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Margin = new Thickness(15, 0, 0, 0)
                };

                var actionLabel = new Label();
                actionLabel.Style = (Style)FindResource("SecondaryTextStyle");
                actionLabel.AutomationId = GetAutomationId("Highlight_HistoryActionLabel");
                // Visibility binds to PropertyValue while the text binds to
                // PropertyValueStateChange, so the label can be hidden whatever text its converter
                // produces.
                actionLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding(
                    "PropertyValue",
                    converter: (IValueConverter)FindResource("StringPropertyValueToBooleanConverter")));
                actionLabel.SetBinding(Label.TextProperty, new Binding(
                    "PropertyValueStateChange",
                    converter: (IValueConverter)FindResource("StringNumberToStringStateConverter"),
                    converterParameter: "Highlight"));
                actionLabel.TextColor = (Color)FindResource("BritetecGravelLight");
                actionLabel.VerticalTextAlignment = TextAlignment.Center;
                header.Children.Add(actionLabel);

                var stateLabel = new Label();
                stateLabel.Style = (Style)FindResource("SecondaryTextStyle");
                stateLabel.AutomationId = GetAutomationId("Highlight_HistoryStateLabel");
                // Visibility and text both come from ActionName, each through its own converter.
                stateLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding(
                    "ActionName",
                    converter: (IValueConverter)FindResource("StringActionNameToBooleanConverter")));
                stateLabel.SetBinding(Label.TextProperty, new Binding(
                    "ActionName",
                    converter: (IValueConverter)FindResource("StringActionNameToStringStateConverter")));
                stateLabel.TextColor = (Color)FindResource("BritetecGravelLight");
                stateLabel.VerticalTextAlignment = TextAlignment.Center;
                header.Children.Add(stateLabel);

                var usernameLabel = new Label();
                usernameLabel.Style = (Style)FindResource("SecondaryTextStyle");
                usernameLabel.AutomationId = GetAutomationId("Highlight_HistoryUsernameLabel");
                // The cast requires the resource to be a string; any other type throws
                // InvalidCastException.
                usernameLabel.FontFamily = (string)FindResource("FiraSansRegular");
                usernameLabel.TextColor = (Color)FindResource("BritetecGravelDark");
                usernameLabel.SetBinding(Label.TextProperty, new Binding("Username"));
                usernameLabel.VerticalTextAlignment = TextAlignment.Center;
                header.Children.Add(usernameLabel);

                root.Children.Add(header);

                var dateLabel = new Label();
                dateLabel.SetBinding(Label.TextProperty, new Binding(
                    "ActivityTime",
                    converter: (IValueConverter)FindResource("LowerCaseDateTimeConverter"),
                    converterParameter: "DTG"));
                dateLabel.AutomationId = GetAutomationId("Highlight_HistoryDateLabel");
                dateLabel.VerticalOptions = LayoutOptions.CenterAndExpand;
                dateLabel.Style = (Style)FindResource("SecondaryTextStyle");
                dateLabel.TextColor = (Color)FindResource("BritetecGravelLight");
                // The -3 top margin pulls the date slightly up toward the header.
                dateLabel.Margin = new Thickness(15, -3, 0, 0);
                root.Children.Add(dateLabel);

                return root;
            }

            private object FindResource(string key)
            {
                // The first match wins, so a resource found earlier in parentValues shadows the
                // same key further along and in the application.
                foreach (object parent in parentValues)
                {
                    // IsResourcesCreated is tested first, so a provider without a created
                    // dictionary is skipped rather than read.
                    if (parent is IResourcesProvider provider
                        && provider.IsResourcesCreated
                        && provider.Resources.TryGetValue(key, out object value))
                    {
                        return value;
                    }
                }

                // Application.Current can be null, and in that case only the parent resources are
                // searched.
                if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out object appValue))
                {
                    return appValue;
                }

                // Reaching here means no parent and no application dictionary held the key.
                throw new KeyNotFoundException($"StaticResource not found for key {key}");
            }

            private static string GetAutomationId(string key)
            {
                // Text is set through the base extension type, and ProvideValue then receives a
                // null service provider.
                var extension = new FieldAutomationIdsExtension();
                ((BaseResourceFileExtension<FieldAutomationIdsExtension>)extension).Text = key;
                return (string)((IMarkupExtension)extension).ProvideValue(null);
            }
        }
    }
}
