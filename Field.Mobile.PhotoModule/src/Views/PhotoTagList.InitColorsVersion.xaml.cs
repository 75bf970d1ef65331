/*
 * Builds the tag list page from its compiled XAML, hides the back-button caption, then applies its
 * colors.
 */
using Field.Mobile.Common.Views;
using Xamarin.Forms.Xaml;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Essentials;
using Prism.Services;
using Field.Strings;
using Field.Mobile.Common.Helpers;
using DralaRix.Telemetry;
using Field.Mobile.Common.Views.Controls;
using Field.Mobile.Common;
using Xamarin.CommunityToolkit.Effects;
using Field.Mobile.Common.Converters;

namespace Field.Mobile.PhotoModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PhotoTagList : TelemetryMenuContainerPage
    {
        public PhotoTagList()
        {
            // Runs first, so the XAML-declared controls exist before the later steps.
            InitializeComponent();

            // An empty title leaves the back button on pages pushed over this one without a text
            // label.
            NavigationPage.SetBackButtonTitle(this, string.Empty);

            InitColors();
        }
    }
}
