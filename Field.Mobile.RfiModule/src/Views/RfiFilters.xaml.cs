using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.RfiModule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RfiFilters : ContentPage
    {
        public RfiFilters()
        {
            InitializeComponent();

            // The XAML draws its own navigation bar with the close and apply buttons.
            NavigationPage.SetHasNavigationBar(this, false);
        }

        protected override bool OnBackButtonPressed()
        {
            // Back goes through the view model, which asks about unapplied changes first.
            (BindingContext as ViewModels.RfiFiltersViewModel)?.CloseCommand.Execute(null);
            return true;
        }
    }
}
