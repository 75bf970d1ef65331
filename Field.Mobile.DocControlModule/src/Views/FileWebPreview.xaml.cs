using Field.Mobile.Common;
using Field.Mobile.DocControlModule.Events;
using Field.Mobile.DocControlModule.ViewModels;
using DralaRix.DocumentCache;
using Prism.Events;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Field.Mobile.Common.Events;
using Field.Models;

namespace Field.Mobile.DocControlModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FileWebPreview : ContentPage
    {
        /// <summary>
        /// The navigation bar is always hidden, but the back button is hidden only on desktop.
        /// </summary>
        public FileWebPreview()
        {
            InitializeComponent();
            // https://stackoverflow.com/a/34176282
            NavigationPage.SetHasNavigationBar(this, false);

            // We don't want to setting back button to nil on iOS (it goes back from 2 screens back)
            if (Device.Idiom == TargetIdiom.Desktop)
                NavigationPage.SetHasBackButton(this, false);
        }

        protected override bool OnBackButtonPressed()
        {
            (this.BindingContext as FileWebPreviewViewModel)?.BackCommand.Execute(null);
            // Returning true stops the platform from popping the page itself, so only BackCommand
            // navigates back. If no FileWebPreviewViewModel is bound, the press is swallowed and
            // nothing happens.
            return true; //stop bubbling
        }

    }
}
