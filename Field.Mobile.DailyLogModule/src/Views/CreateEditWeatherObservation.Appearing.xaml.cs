/*
 * Calls NavigationBar.ForceUpdateRightBarItems each time this page appears, as part of the partial
 * CreateEditWeatherObservation page.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.DailyLogModule.Views
{   
    public partial class CreateEditWeatherObservation : ContentPage
    {
        protected override void OnAppearing()
        {
            NavigationBar.ForceUpdateRightBarItems();
        }
    }
}
