using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DailyLogModule.Views
{   
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CreateEditWeatherObservation : ContentPage
    {
        public CreateEditWeatherObservation()
        {
            // Creates the NavigationBar field from the XAML; it stays null until this runs.
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            // Refreshes right bar actions on every appearance, not only at construction.
            NavigationBar.ForceUpdateRightBarItems();
        }
    }
}
