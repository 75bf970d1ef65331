/*
 * Code-behind that hides the page's navigation bar, and also the back button on desktop, and
 * passes back presses to the view model.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.PlatformConfiguration;

using Prism.Mvvm;

using Field.Mobile.DocControlModule.ViewModels;

namespace Field.Mobile.DocControlModule.Views
{
    public partial class UnsupportedDocument : ContentPage {
        public UnsupportedDocument () {
            InitializeComponent ();
            NavigationPage.SetHasNavigationBar (this, false);
            if (Device.Idiom == TargetIdiom.Desktop)
                NavigationPage.SetHasBackButton (this, false);
        }

        protected override bool OnBackButtonPressed () {
            (BindingContext as UnsupportedDocumentViewModel)?.BackCommand.Execute (null);

            // True always consumes the press, even when no UnsupportedDocumentViewModel is bound
            // and nothing runs.
            return true;
        }
    }
}
