/*
 * Code-behind for a XAML-compiled content view; constructing it loads the layout declared in the
 * paired markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Field.Mobile.Common.Helpers;
using Field.Mobile.Common.Views.Controls;
using Xamarin.CommunityToolkit.UI.Views;
using Field.Strings.XamlMarkupExtensions;

namespace Field.Mobile.ChangeMgmtModule.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PCOComments : ContentView
    {
        public PCOComments()
        {
            // Elements named in the XAML stay null until this generated call runs, so any setup
            // touching them must follow it.
            InitializeComponent();
        }
    }
}
