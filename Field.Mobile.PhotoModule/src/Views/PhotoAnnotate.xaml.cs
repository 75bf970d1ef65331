using Field.Mobile.Common.Views;
using Field.Mobile.PhotoModule.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.PhotoModule.Views
{
    /// <summary>
    /// Draws shapes, arrows and text over a photo; saving stores the result as a new photo.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PhotoAnnotate : TelemetryMenuContainerPage
    {
        public PhotoAnnotate()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetHasBackButton(this, false);
        }

        protected override bool OnBackButtonPressed()
        {
            (BindingContext as PhotoAnnotateViewModel)?.BackCommand.Execute(null);
            return true;
        }
    }
}
