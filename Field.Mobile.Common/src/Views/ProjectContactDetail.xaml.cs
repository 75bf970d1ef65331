/*
 * Sets up a XAML-compiled page that hides its navigation bar on every device and its back button
 * only on tablets.
 */
namespace Field.Mobile.Common.Views
{
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class ProjectContactDetail : global::Xamarin.Forms.ContentPage
    {
        public ProjectContactDetail()
        {
            this.InitializeComponent();
            global::Xamarin.Forms.NavigationPage.SetHasNavigationBar(this, false);
            // On phones and other idioms, the back button setting is left at its default.
            if (Xamarin.Forms.Device.Idiom == Xamarin.Forms.TargetIdiom.Tablet) {
                Xamarin.Forms.NavigationPage.SetHasBackButton(this, false);
            }
        }
    }
}
