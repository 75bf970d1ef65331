/*
 * Code-behind for a XAML page compiled ahead of time, whose constructor loads the markup and then
 * hides the navigation bar.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.PlatformConfiguration;

using Prism.Mvvm;

using Field.Mobile.DocControlModule.ViewModels;


namespace Field.Mobile.DocControlModule.Views {
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class OfficePdfPreview : ContentPage {
        public OfficePdfPreview () {
            InitializeComponent ();
            NavigationPage.SetHasNavigationBar (this, false);
        }        
    }
}
