/*
 * Code-behind for a page that hides its navigation bar and routes the back button to the bound
 * view model.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.PlatformConfiguration;

using Prism.Mvvm;

using Field.Mobile.DocControlModule.ViewModels;

namespace Field.Mobile.DocControlModule.Views {
    public partial class PdfPreview : ContentPage {
        public PdfPreview () {
            InitializeComponent ();
            NavigationPage.SetHasNavigationBar (this, false);
            if (Device.Idiom == TargetIdiom.Desktop)
                NavigationPage.SetHasBackButton (this, false);
        }

        protected override bool OnBackButtonPressed () {
            (BindingContext as PdfPreviewViewModel)?.BackCommand.Execute (null);

            // True suppresses the default pop, so the page is left only through BackCommand.
            return true;
        }
    }
}
