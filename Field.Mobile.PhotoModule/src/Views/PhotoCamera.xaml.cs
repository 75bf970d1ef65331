using Field.Mobile.Common.Views;
using Field.Mobile.PhotoModule.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.PhotoModule.Views
{
    /// <summary>
    /// The camera: each shot is kept until SAVE hands them all to the tagging page.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PhotoCamera : TelemetryMenuContainerPage
    {
        public PhotoCamera()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetHasBackButton(this, false);
        }

        protected override bool OnBackButtonPressed()
        {
            (BindingContext as PhotoCameraViewModel)?.BackCommand.Execute(null);
            return true;
        }
    }
}
