/*
 * Hides this page's navigation bar and sends the hardware back button to the bound view model's
 * close command.
 */
namespace Field.Mobile.SubmittalModule.Views {
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    
    
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SubmittalFilters : ContentPage {
        
        public SubmittalFilters() {
            this.InitializeComponent();
            global::Xamarin.Forms.NavigationPage.SetHasNavigationBar(this, false);
            global::Xamarin.Forms.NavigationPage.SetHasBackButton(this, false);
        }

        protected override bool OnBackButtonPressed()
        {
            (BindingContext as ViewModels.SubmittalFiltersViewModel)?.CloseCommand.Execute(null);
            // Returning true marks the press as handled even when no matching view model is bound,
            // so in that case back does nothing.
            return true;
        }
    }
}
