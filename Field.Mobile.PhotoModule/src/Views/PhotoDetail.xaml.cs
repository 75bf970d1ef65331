using Field.Mobile.Common.Views;
using Field.Mobile.PhotoModule.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.PhotoModule.Views
{
    /// <summary>
    /// A photo's properties: when and where it was taken, uploaded by whom, into which album.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PhotoDetail : TelemetryMenuContainerPage
    {
        public PhotoDetail()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetHasBackButton(this, false);
        }

        protected override bool OnBackButtonPressed()
        {
            (BindingContext as PhotoDetailViewModel)?.CloseCommand.Execute(null);
            return true;
        }
    }
}
