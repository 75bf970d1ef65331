/*
 * Builds in code the layout for one RFI response: a header with sender name and organization, the
 * HTML response text, a timestamp and a pending-sync marker, all bound to properties of the
 * binding context the returned layout receives. GetResource finds styles, fonts, colors and
 * converters, checking this view's resources before the application's, and GetAutomationId turns
 * keys into automation ids through RfiAutomationIdExtension.
 */
using Field.Mobile.Common.Views.Controls;
using Field.Strings.XamlMarkupExtensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.RfiModule.Views.Controls
{
    public partial class RfiDetailView : ContentView
    {
        internal object LoadDataTemplate()
        {
            var responseLayout = new StackLayout
            {
                Margin = new Thickness(0, 5, 0, 5)
            };

            var headerLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(0, 0, 0, -3)
            };

            var fromNameLabel = new Label
            {
                AutomationId = GetAutomationId("RfiDetail_ResponseFromNameLabel"),
                Style = (Style)GetResource("SecondaryTextStyle"),
                FontFamily = (string)GetResource("FiraSansRegular")
            };
            // These bindings name no source, so they resolve against whatever BindingContext the
            // returned layout inherits.
            fromNameLabel.SetBinding(Label.TextProperty, new Binding("FromName"));
            headerLayout.Children.Add(fromNameLabel);

            var fromOrganizationLabel = new Label
            {
                AutomationId = GetAutomationId("RfiDetail_ResponseFromOrganizationLabel"),
                Style = (Style)GetResource("SecondaryTextStyle"),
                LineBreakMode = LineBreakMode.WordWrap
            };
            // The organization text passes through the AddParanthesisConverter resource before
            // display.
            fromOrganizationLabel.SetBinding(Label.TextProperty,
                new Binding("FromOrganization", converter: (IValueConverter)GetResource("AddParanthesisConverter")));
            headerLayout.Children.Add(fromOrganizationLabel);

            responseLayout.Children.Add(headerLayout);

            var responseTextLabel = new RichTextLabel
            {
                AutomationId = GetAutomationId("RfiDetail_ResponseTextLabel"),
                Style = (Style)GetResource("MainTextStyle")
            };
            responseTextLabel.SetBinding(Label.TextProperty, new Binding("ResponseHtmlText"));
            responseLayout.Children.Add(responseTextLabel);

            var responseDateTimeLabel = new Label
            {
                AutomationId = GetAutomationId("RfiDetail_ResponseDateTimeLabel")
            };
            // The converter receives the fixed parameter "DTG" along with the ResponseTime value.
            responseDateTimeLabel.SetBinding(Label.TextProperty,
                new Binding("ResponseTime",
                    converter: (IValueConverter)GetResource("LowerCaseDateTimeConverter"),
                    converterParameter: "DTG"));
            // Bound to IsPendingSend through BooleanNegatedConverter, the reverse of the pending
            // label's direct binding, so the timestamp and the pending marker depend on the same
            // flag.
            responseDateTimeLabel.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("IsPendingSend", converter: (IValueConverter)GetResource("BooleanNegatedConverter")));
            responseDateTimeLabel.VerticalOptions = LayoutOptions.CenterAndExpand;
            responseDateTimeLabel.Style = (Style)GetResource("SecondaryTextStyle");
            // GetResource returns null when the key is missing, and unboxing null to Color throws,
            // while the Style and string casts just give null.
            responseDateTimeLabel.TextColor = (Color)GetResource("BritetecGravelLight");
            responseDateTimeLabel.Margin = new Thickness(0, -3, 0, 0);
            responseLayout.Children.Add(responseDateTimeLabel);

            var pendingSyncLabel = new Label
            {
                AutomationId = GetAutomationId("RfiDetail_ResponseIsPendingSyncLabel"),
                Style = (Style)GetResource("PendingSync")
            };
            pendingSyncLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsPendingSend"));
            responseLayout.Children.Add(pendingSyncLabel);

            return responseLayout;
        }

        private static string GetAutomationId(string key)
        {
            var extension = new RfiAutomationIdExtension { Text = key };
            // The extension is asked for its value with a null service provider, so this only
            // works while the extension does not use one.
            return (string)((IMarkupExtension)extension).ProvideValue(null);
        }

        private object GetResource(string key)
        {
            // A key found in this view's resources shadows the same key in the application
            // resources.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            return null;
        }
    }
}
